/*
 * Persistable record of a share on one Device, with name, path, caption, status and type all
 * optional strings, and a required navigation back to the Device.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class NWShare : IEntity
{
    public NWShare()
    {
    }

    [Key]
    public int NWShareID { get; set; }
    public int DeviceID { get; set; }
    public string? ShareName { get; set; }
    public string? Path { get; set; }
    public string? Caption { get; set; }
    public string? Status { get; set; }
    public string? Type { get; set; }

    public virtual Device Device { get; set; } = null!;
}
