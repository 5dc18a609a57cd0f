/*
 * Holds user-defined values for one Floor, reached through FloorID. The ID is nullable, so a row
 * may have no floor.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosFloor:IEntity
    {
        public UserDefInfosFloor()
        {
        }

        [Key]
        public int UserDefInfosFloorID { get; set; }
        public Nullable<int> FloorID { get; set; }

        public virtual Floor Floor { get; set; }
    }
}
