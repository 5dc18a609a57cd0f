/*
 * Persistable address row with an optional IP address and subnet mask, linked both to its parent
 * NWAccess and directly to the Device through separate foreign key IDs.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class NWAccessIPAddress : IEntity
{
    public NWAccessIPAddress()
    {
    }

    [Key]
    public int NWAccessIPAddressID { get; set; }
    public int NWAccessID { get; set; }
    public int DeviceID { get; set; }
    public string? IPAddress { get; set; }
    public string? SubnetMask { get; set; }

    public virtual Device Device { get; set; } = null!;
    public virtual NWAccess NWAccess { get; set; } = null!;
}
