/*
 * Catalog row that describes one hotfix by its number and by product name, version, language and
 * vendor, plus audit fields. SWHotfixIOModel refers to it by SWHotfixCatalogID to record installs
 * on devices.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWHotfixCatalogIOModel
{
    public int SWHotfixCatalogID { get; set; }
    public string HotfixNumber { get; set; } = string.Empty;
    public string ProdName { get; set; } = string.Empty;
    public string ProdVersion { get; set; } = string.Empty;
    public string ProdLanguage { get; set; } = string.Empty;
    public string ProdVendor { get; set; } = string.Empty;
    public string Descr { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
