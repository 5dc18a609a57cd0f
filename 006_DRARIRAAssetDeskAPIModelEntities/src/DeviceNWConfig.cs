/*
 * DeviceNWConfig is a port entry for a device with socket and port labels, audit fields and a
 * collection of VLAN assignments that starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceNWConfig : IEntity
    {
        public DeviceNWConfig()
        {
            DeviceNWConfigToVLANs = new HashSet<DeviceNWConfigToVLAN>();
        }

        [Key]
        public long DeviceNWConfigID { get; set; }
        public int DeviceID { get; set; }
        public string? PlugSocketNo { get; set; }
        public string? PortNo { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual Device Device { get; set; }
        public virtual ICollection<DeviceNWConfigToVLAN> DeviceNWConfigToVLANs { get; set; }
    }
}
