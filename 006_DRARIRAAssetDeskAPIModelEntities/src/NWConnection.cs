/*
 * Persistable record of a connection on one Device, with optional local and remote names,
 * provider, user and mount point, and a Status declared non-nullable though it stays null until
 * assigned.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class NWConnection : IEntity
{
    public NWConnection()
    {
    }

    [Key]
    public int NWConnectionID { get; set; }
    public int DeviceID { get; set; }
    public string? LocalName { get; set; }
    public string? RemoteName { get; set; }
    public string? ProviderName { get; set; }
    public string Status { get; set; } = null!;
    public string? UserName { get; set; }
    public string? MountPoint { get; set; }

    public virtual Device Device { get; set; } = null!;
}
