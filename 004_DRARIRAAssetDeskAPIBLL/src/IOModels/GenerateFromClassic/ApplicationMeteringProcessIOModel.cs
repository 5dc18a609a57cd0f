/*
 * Describes a process by file name, manufacturer, product name and major version, all strings that
 * start empty. It also holds an active flag that starts true and audit fields.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ApplicationMeteringProcessIOModel
{
    public int ApplicationMeteringProcessID { get; set; }
    public string ProcessFileName { get; set; } = string.Empty;
    public string Manufacturer { get; set; } = string.Empty;
    public string Productname { get; set; } = string.Empty;
    public string ProductVersionMajor { get; set; } = string.Empty;
    public bool IsActive { get; set; } = true;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
