/*
 * Records one hotfix installed on a device, pointing to SWHotfixCatalogIOModel by catalog ID. It
 * also holds an optional install date, the installer name and update audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWHotfixIOModel
{
    public long SWHotfixID { get; set; }
    public int DeviceID { get; set; }
    public int SWHotfixCatalogID { get; set; }
    public DateTime? InstallDate { get; set; }
    public string InstalledBy { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
