/*
 * Plain data holder for one allocation record tied to a software catalog entry and a license
 * metric. It carries group name, guid and domain strings plus update audit fields, and has no
 * behavior of its own.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class SWCatalogAllocationByADIOModel
{
    public int SWCatalogAllocationByADID { get; set; }
    public int SWCatalogID { get; set; }
    public int SWLicenseMetricID { get; set; }
    public int LicRequirement { get; set; }
    public int ADTypeOfDetermination { get; set; }
    public DateTime? ADLastAllocationOfReq { get; set; }
    public string ADAllocationGroupName { get; set; } = string.Empty;
    public string ADAllocationguid { get; set; } = string.Empty;
    public string ADAllocationDomain { get; set; } = string.Empty;
    public bool IsRefreshAllocation { get; set; }
    /// <summary>
    /// New instances start active, so an inactive record needs IsActive set to false explicitly.
    /// </summary>
    public bool IsActive { get; set; } = true;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
