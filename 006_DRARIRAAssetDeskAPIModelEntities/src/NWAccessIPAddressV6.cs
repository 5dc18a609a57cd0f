/*
 * Persistable IPv6 address row with an optional prefix length in place of a subnet mask, linked
 * both to its parent NWAccess and directly to the Device.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class NWAccessIPAddressV6 : IEntity
{
    public NWAccessIPAddressV6()
    {
    }

    [Key]
    public int NWAccessIPAddressV6ID { get; set; }
    public int NWAccessID { get; set; }
    public int DeviceID { get; set; }
    public string? IPAddress { get; set; }
    public int? PrefixLength { get; set; }

    public virtual Device Device { get; set; } = null!;
    public virtual NWAccess NWAccess { get; set; } = null!;
}
