namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
/// <summary>
/// Catalog entry record; string members start empty, and the nullable refresh flag starts false,
/// not null.
/// </summary>
public class SWCatalogIOModel
{
    public int SWCatalogID { get; set; }
    public int? VendorID { get; set; }
    public string CatalogNo { get; set; } = string.Empty;
    public string ProdName { get; set; } = string.Empty;
    public string ProdVersion { get; set; } = string.Empty;
    public string ProdLanguage { get; set; } = string.Empty;
    public string ProdVendor { get; set; } = string.Empty;
    public int SWCategoryID { get; set; }
    public bool IsGenCatalogNoByNumGen { get; set; }
    public int DefaultLicRequirement { get; set; }
    public DateTime? SupportTo { get; set; }
    public bool IsLicenseRequired { get; set; }
    /// <summary>
    /// Nullable: null means the entry has no link to an DRARIRA catalog entry, as opposed to a
    /// link to ID zero.
    /// </summary>
    public int? FCSSWCatalogID { get; set; }
    public DateTime? FCSSWCatalogLastUpdate { get; set; }
    /// <summary>
    /// Nullable bool initialized to false, so null only appears when a source explicitly sets it.
    /// </summary>
    public bool? IsRefreshSWMapping { get; set; } = false;
    public int? Threshold { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
