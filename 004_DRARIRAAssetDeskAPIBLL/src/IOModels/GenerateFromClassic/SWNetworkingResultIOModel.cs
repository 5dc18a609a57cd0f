/*
 * Links a networking filter and a networking type to one product catalog entry by their IDs, with
 * a bool? exclusion flag and update audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWNetworkingResultIOModel
{
    public int SWNetworkingResultID { get; set; }
    public int SWNetworkingFilterID { get; set; }
    public int SWNetworkingTypeID { get; set; }
    public int SWProductCatalogID { get; set; }
    public bool? IsExcluded { get; set; } = false;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
