/*
 * Holds user-defined values linked to one Device through DeviceID. The ID is nullable, so a row
 * may have no device.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosGeneral:IEntity
    {
        public UserDefInfosGeneral()
        {
        }

        [Key]
        public int UserDefInfosGeneralID { get; set; }
        public Nullable<int> DeviceID { get; set; }

        public virtual Device Device { get; set; }
    }
}
