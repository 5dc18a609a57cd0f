namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

/// <summary>
/// Product name excluded from a mapping filter; the DRARIRA ID is null when not linked.
/// </summary>
public class SWMappingFilterExclusionIOModel
{
    public int SWMappingFilterExclusionID { get; set; }
    public int SWMappingFilterID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
    public int? FCSSWMappingFilterExclusionID { get; set; }
}
