/*
 * Links a software catalog entry to a product catalog entry and can name a SWMappingFilterIOModel
 * row by ID. It also carries a connection type, a bool? exclusion flag and audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWMappingIOModel
{
    public int SWMappingID { get; set; }
    public int SWCatalogID { get; set; }
    public int SWProductCatalogID { get; set; }
    public int? SWMappingFilterID { get; set; }
    public int? ConnectionType { get; set; }
    public bool? IsExcluded { get; set; } = false;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
