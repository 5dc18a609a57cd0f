/*
 * Device entry for a selection list with its asset type, cost center and company code texts
 * flattened in. Only AssetName and CostCenterID are nullable; every other text defaults to an
 * empty string.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class DeviceSelectListItem
{
    public int AssetID { get; set; }
    public string? AssetName { get; set; }
    public string AssetTypeName { get; set; } = string.Empty;
    public int? CostCenterID { get; set; }
    public string CostCenterName { get; set; } = string.Empty;
    public string CostCenterDescription { get; set; } = string.Empty;
    public string CostCenterFullName { get; set; } = string.Empty;
    public string CompanyCodeCode { get; set; } = string.Empty;
    public string CompanyCodeName { get; set; } = string.Empty;
    public string CompanyCodeFullName { get; set; } = string.Empty;
}
