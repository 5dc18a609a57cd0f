/*
 * Cost center entry for a selection list that also carries its company code's ID and names, so one
 * item can show both levels.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class CostCenterSelectListItem
{
    public int CostCenterID { get; set; }
    public string? CostCenterName { get; set; }
    public string? CostCenterDescription { get; set; }
    /// <summary>
    /// Nullable, so a missing rate stays null instead of reading as zero.
    /// </summary>
    public double? VATExemptionRate { get; set; }
    public string? CostCenterFullName { get; set; }
    public int CompanyCodeID { get; set; }
    public string? CompanyCodeCode { get; set; }
    public string? CompanyCodeName { get; set; }
    public string? CompanyCodeFullName { get; set; }
}
