/*
 * Records one page file on a device with its name, optional base size, current and peak usage,
 * install date, a temp flag and an optional physical memory value.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWPageFileUsageIOModel
{
    public int SWPageFileUsageID { get; set; }
    public int DeviceID { get; set; }
    public string PageFileName { get; set; } = string.Empty;
    public int? AllocatedBaseSize { get; set; }
    public int? CurrentUsage { get; set; }
    public int? PeakUsage { get; set; }
    public DateTime? InstallDate { get; set; }
    public bool IsTempPageFile { get; set; }
    public int? PhysMem { get; set; }
}
