/*
 * A group name with its own integer key and audit stamps. It has no navigation properties, so
 * nothing in this class links it to other entities.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class TextGroup:IEntity
    {
        public TextGroup()
        {
        }

        [Key]
        public int TextGroupID { get; set; }
        public string GroupName { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    }
}
