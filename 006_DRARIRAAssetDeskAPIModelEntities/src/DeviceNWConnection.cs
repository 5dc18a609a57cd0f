/*
 * DeviceNWConnection links two network configurations by their long IDs and adds cabling,
 * bandwidth, remark and audit text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceNWConnection : IEntity
    {
        public DeviceNWConnection()
        {
        }

        [Key]
        public long DeviceNWConnectionID { get; set; }
        /// <summary>
        /// Only raw IDs are held, with no navigations, so each end is found by looking up a
        /// DeviceNWConfigID. Nothing here stops From and To from holding the same value.
        /// </summary>
        public long FromDeviceNWConfigID { get; set; }
        public long ToDeviceNWConfigID { get; set; }
        public string? Cabling { get; set; }
        public string? Bandwidth { get; set; }
        public string? Remark { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }
    }
}
