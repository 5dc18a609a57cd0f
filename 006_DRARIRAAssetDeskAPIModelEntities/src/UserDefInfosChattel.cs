/*
 * Holds user-defined values for one Device, reached through DeviceID. The ID is nullable, so a row
 * may have no device.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosChattel:IEntity
    {
        public UserDefInfosChattel()
        {
        }

        [Key]
        public int UserDefInfosChattelID { get; set; }
        public Nullable<int> DeviceID { get; set; }

        public virtual Device Device { get; set; }
    }
}
