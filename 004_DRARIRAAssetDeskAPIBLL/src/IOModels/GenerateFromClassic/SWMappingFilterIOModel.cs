/*
 * Defines one filter for a software catalog entry by product name, an optional main version with a
 * comparison type, a sub-version string and a connection type. It also carries an active flag that
 * defaults to true, update audit fields and an optional external filter ID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWMappingFilterIOModel
{
    public int SWMappingFilterID { get; set; }
    public int SWCatalogID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public int? MainProdVersion { get; set; }
    public int? ProdVersionCompareType { get; set; }
    public string SubProdVersion { get; set; } = string.Empty;
    public int? ConnectionType { get; set; }
    public bool IsActive { get; set; } = true;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
    public int? FCSSWMappingFilterID { get; set; }
}
