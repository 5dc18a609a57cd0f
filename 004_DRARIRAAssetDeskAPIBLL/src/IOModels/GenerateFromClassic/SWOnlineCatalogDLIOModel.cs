namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

/// <summary>
/// Downloaded online catalog entry; DownloadDate is always present, the DRARIRA ID is optional.
/// </summary>
public class SWOnlineCatalogDLIOModel
{
    public int SWOnlineCatalogDLID { get; set; }
    public string ProdName { get; set; } = string.Empty;
    public string ProdVersion { get; set; } = string.Empty;
    public string ProdLanguage { get; set; } = string.Empty;
    public string ProdVendor { get; set; } = string.Empty;
    public string CategoryName { get; set; } = string.Empty;
    public int? FCSSWCatalogID { get; set; }
    public DateTime DownloadDate { get; set; }
}
