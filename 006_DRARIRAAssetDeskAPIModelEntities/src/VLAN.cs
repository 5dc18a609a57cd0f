/*
 * Describes a VLAN by name, address and suffix, with a record of who last changed it and when. It
 * also holds links to device network configurations.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

public class VLAN : IEntity
{
    public VLAN()
    {
        // Starts the links as an empty set rather than null, so callers can add to it straight
        // away.
        DeviceNWConfigToVLANs = new HashSet<DeviceNWConfigToVLAN>();
    }

    [Key]
    public long VLANID { get; set; }
    /// <summary>
    /// A string field kept apart from the numeric VLANID key, which is the one marked [Key].
    /// </summary>
    public string ID { get; set; }
    public string Name { get; set; }
    public string IPAddress { get; set; }
    public string Suffix { get; set; }
    public System.DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; }
    public string LastUpdateLogOnUser { get; set; }

    public virtual ICollection<DeviceNWConfigToVLAN> DeviceNWConfigToVLANs { get; set; }
}
