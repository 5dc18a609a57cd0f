/*
 * DeviceNWConfigToVLAN joins one network configuration to one VLAN and records whether that
 * membership is tagged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceNWConfigToVLAN : IEntity
    {
        public DeviceNWConfigToVLAN()
        {
        }

        [Key]
        public long DeviceNWConfigToVLANID { get; set; }
        /// <summary>
        /// DeviceNWConfigID is long? while VLANID is a required long. Both navigations start null
        /// because the constructor sets neither.
        /// </summary>
        public long? DeviceNWConfigID { get; set; }
        public long VLANID { get; set; }
        public bool IsTagged { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual DeviceNWConfig DeviceNWConfig { get; set; }
        public virtual VLAN VLAN { get; set; }
    }
}
