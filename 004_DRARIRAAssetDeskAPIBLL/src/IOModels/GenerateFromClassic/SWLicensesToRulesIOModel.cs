/*
 * Attaches one rule type code to a license by SWLicensesID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWLicensesToRulesIOModel
{
    public int SWLicensesToRulesID { get; set; }
    public int SWLicensesID { get; set; }
    public int SWLicenseRuleType { get; set; }
}
