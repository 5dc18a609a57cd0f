/*
 * Stores one license number with a description for a license, which it references through
 * SWLicensesID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWLicensesLicenseNoIOModel
{
    public int SWLicensesLicenseNoID { get; set; }
    public int SWLicensesID { get; set; }
    public string LicenseNo { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
}
