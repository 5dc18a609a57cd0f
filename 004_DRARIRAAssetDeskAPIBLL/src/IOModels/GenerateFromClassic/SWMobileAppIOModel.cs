/*
 * Holds one app found on a mobile device, with its name, version, optional install and update
 * dates, a bool? manual-input flag defaulting to false, and update audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWMobileAppIOModel
{
    public int SWMobileAppID { get; set; }
    public int DeviceID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public string ProdVersion { get; set; } = string.Empty;
    public DateTime? InstallDate { get; set; }
    public DateTime? UpdateDate { get; set; }
    public bool? IsManualInput { get; set; } = false;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
