/*
 * Persistable network adapter record for one Device: a required MAC address, DNS, WINS, gateway
 * and DHCP settings kept as strings, and two child collections, one for addresses with subnet
 * masks and one for IPv6 addresses with prefix lengths.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class NWAccess : IEntity
{
    /// <summary>
    /// Both address collections are created here, so a new instance can take child addresses
    /// without a null check.
    /// </summary>
    public NWAccess()
    {
        NWAccessIPAddresss = new HashSet<NWAccessIPAddress>();
        NWAccessIPAddressV6s = new HashSet<NWAccessIPAddressV6>();
    }

    [Key]
    public int NWAccessID { get; set; }
    public int DeviceID { get; set; }
    public string MACAddress { get; set; } = null!;
    public string? DNSHost { get; set; }
    public string? DNSDomain { get; set; }
    public string? WINS1 { get; set; }
    public string? WINS2 { get; set; }
    public string? Gateway { get; set; }
    public string? Descr { get; set; }
    /// <summary>
    /// The DHCP flag and lease times are strings, not bool or DateTime, so any parsing is left to
    /// callers.
    /// </summary>
    public string? DHCPEnabled { get; set; }
    public string? DHCPLeaseExpires { get; set; }
    public string? DHCPLeaseObtained { get; set; }
    public string? DHCPServer { get; set; }
    public string? NodeType { get; set; }
    public string? DNSSuffixlist { get; set; }
    public string? DNSServerlist { get; set; }
    public string? DHCPClassID { get; set; }

    public virtual Device Device { get; set; } = null!;
    public virtual ICollection<NWAccessIPAddress> NWAccessIPAddresss { get; set; }
    public virtual ICollection<NWAccessIPAddressV6> NWAccessIPAddressV6s { get; set; }
}
