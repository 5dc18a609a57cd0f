/*
 * Pairs one license with one software catalog entry by their IDs, and stamps the last update time,
 * user and logon user.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWLicensesDowngradeCatalogIOModel
{
    public int SWLicensesDowngradeCatalogID { get; set; }
    public int SWLicensesID { get; set; }
    public int SWCatalogID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
