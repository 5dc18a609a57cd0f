/*
 * Department entry for a selection list that flattens its cost center and company code texts into
 * one item. The cost center texts may be null, while the company code texts default to empty
 * strings.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class DepartmentSelectListItem
{
    public int DepartmentID { get; set; }
    public string? DepartmentName { get; set; }
    public string? Description { get; set; }
    public string? CostCenterName { get; set; }
    public string? CostCenterDescription { get; set; }
    public string? CostCenterFullName { get; set; }
    public string CompanyCodeCode { get; set; } = string.Empty;
    public string CompanyCodeName { get; set; } = string.Empty;
    public string CompanyCodeFullName { get; set; } = string.Empty;
}
