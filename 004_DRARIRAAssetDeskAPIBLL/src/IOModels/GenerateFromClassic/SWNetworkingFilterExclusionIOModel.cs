/*
 * Names one product excluded from a networking filter and points to SWNetworkingFilterIOModel by
 * filter ID, with update audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWNetworkingFilterExclusionIOModel
{
    public int SWNetworkingFilterExclusionID { get; set; }
    public int SWNetworkingFilterID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
