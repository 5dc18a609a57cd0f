/*
 * Holds user-defined values for one Building, reached through BuildingID. The ID is nullable, so a
 * row may have no building.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosBuilding:IEntity
    {
        public UserDefInfosBuilding()
        {
        }

        [Key]
        public int UserDefInfosBuildingID { get; set; }
        public Nullable<int> BuildingID { get; set; }

        public virtual Building Building { get; set; }
    }
}
