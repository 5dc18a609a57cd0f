/*
 * Defines one license metric with a name, a description, a system-entry flag and audit fields. The
 * allocation, license and catalog-to-object models refer to it by SWLicenseMetricID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWLicenseMetricIOModel
{
    public int SWLicenseMetricID { get; set; }
    public string SWLicenseMetricName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public bool IsSystemEntry { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
