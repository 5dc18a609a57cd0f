/*
 * Holds user-defined values for one Location, reached through LocationID. The ID is nullable, so a
 * row may have no location.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosLocation:IEntity
    {
        public UserDefInfosLocation()
        {
        }

        [Key]
        public int UserDefInfosLocationID { get; set; }
        public Nullable<int> LocationID { get; set; }

        public virtual Location Location { get; set; }
    }
}
