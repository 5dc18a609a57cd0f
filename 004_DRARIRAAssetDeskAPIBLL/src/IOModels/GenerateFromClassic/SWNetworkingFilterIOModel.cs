/*
 * Defines one filter by product name for a networking type. It carries an alternative product name
 * with its own flag, system and active flags as bool? with defaults of false and true, and update
 * audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWNetworkingFilterIOModel
{
    public int SWNetworkingFilterID { get; set; }
    public int SWNetworkingTypeID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public bool? IsSystem { get; set; } = false;
    public bool? IsActive { get; set; } = true;
    public bool? IsAlternativeProdName { get; set; } = false;
    public string AlternativeProdName { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
