/*
 * Holds one product catalog entry by name, version, language and vendor, optionally linked to a
 * software catalog entry through a nullable SWCatalogID. Device-side models such as
 * SWProductIOModel and SWHistorieIOModel refer to it by SWProductCatalogID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWProductCatalogIOModel
{
    public int SWProductCatalogID { get; set; }
    public int? SWCatalogID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public string ProdVersion { get; set; } = string.Empty;
    public string ProdLanguage { get; set; } = string.Empty;
    public string ProdVendor { get; set; } = string.Empty;
    public int? CategoryNo { get; set; }
    public string Descr { get; set; } = string.Empty;
    /// <summary>
    /// CreateDate is nullable here, while LastUpdate must always hold a value.
    /// </summary>
    public DateTime? CreateDate { get; set; }
    public bool IsExcluded { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
    public bool FOCUploaded { get; set; }
}
