/*
 * Holds the operating system data of one mobile device: product name and version, codename, SDK,
 * kernel, the CBIABI strings, culture, bootloader, fingerprint and ChromeOS fields. It also
 * carries a Chromebook flag, a manual-input flag and update audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWMobileOSIOModel
{
    public int SWMobileOSID { get; set; }
    public int DeviceID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public string ProdVersion { get; set; } = string.Empty;
    public string Codename { get; set; } = string.Empty;
    /// <summary>
    /// OSID and BuildID have no initializer, unlike the other strings here, so they are null on a
    /// new instance and readers must check for that.
    /// </summary>
    public string OSID { get; set; }
    public string SDK { get; set; } = string.Empty;
    public string BuildID { get; set; }
    public string Kernel { get; set; } = string.Empty;
    public string KernelVersion { get; set; } = string.Empty;
    public string CBIABI { get; set; } = string.Empty;
    public string CBIABI2 { get; set; } = string.Empty;
    public string Culture { get; set; } = string.Empty;
    public bool? IsManualInput { get; set; } = false;
    public bool IsChromeBook { get; set; }
    public string Bootloader { get; set; } = string.Empty;
    public string Fingerprint { get; set; } = string.Empty;
    public string ChromeOSVersion { get; set; } = string.Empty;
    public string ChromePlatform { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
