/*
 * Pairs two licenses through two SWLicensesID values, BaseLicenseSWLicensesID and SWLicensesID,
 * plus update audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWLicensesBaseLicensesIOModel
{
    public int SWLicensesBaseLicensesID { get; set; }
    public int BaseLicenseSWLicensesID { get; set; }
    public int SWLicensesID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
