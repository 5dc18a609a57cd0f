/*
 * Holds one installed product on a device and points to SWProductCatalogIOModel by
 * SWProductCatalogID. It carries key, build and serial strings, install data, OS fields, Linux
 * firmware and kernel fields, SQL instance fields, an optional file size and update audit fields.
 * SWFeatureIOModel's optional product link refers to its long SWProductID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWProductIOModel
{
    public long SWProductID { get; set; }
    public int DeviceID { get; set; }
    public string ProductKey { get; set; } = string.Empty;
    public int SWProductCatalogID { get; set; }
    public string BuildNo { get; set; } = string.Empty;
    public string SerialNo { get; set; } = string.Empty;
    public DateTime? InstDate { get; set; }
    public string IDNumber { get; set; } = string.Empty;
    public string InstDir { get; set; } = string.Empty;
    public string UninstallString { get; set; } = string.Empty;
    public string OSArchitecture { get; set; } = string.Empty;
    public bool? OSDataExecutionProtection { get; set; } = false;
    public string TimeZone { get; set; } = string.Empty;
    public string CountryName { get; set; } = string.Empty;
    public string CodeSet { get; set; } = string.Empty;
    public string Linux_Firmware { get; set; } = string.Empty;
    public string Linux_FirmwareVersion { get; set; } = string.Empty;
    public string Linux_FirmwareDescription { get; set; } = string.Empty;
    public string Linux_Kernel { get; set; } = string.Empty;
    public string Linux_KernelVersion { get; set; } = string.Empty;
    /// <summary>
    /// ProductID and OSReleaseID have no initializer, so a new instance holds null here while the
    /// other strings start empty.
    /// </summary>
    public string ProductID { get; set; }
    public string OSReleaseID { get; set; }
    public long? FileSize { get; set; }
    public string SQLCollation { get; set; } = string.Empty;
    public string SQLInstanceName { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
