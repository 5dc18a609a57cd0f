/*
 * Links one device, through DeviceID and the required Device navigation, to an optional second
 * device ID, with update stamps.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceVirtual : IEntity
    {
        public DeviceVirtual()
        {
        }

        [Key]
        public int DeviceVirtualID { get; set; }
        public int DeviceID { get; set; }
        /// <summary>
        /// Nullable and without a navigation property, so only the ID number is held.
        /// </summary>
        public int? ConnectedDeviceID { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual Device Device { get; set; } = null!;
    }
}
