/*
 * Asset usage entry for a selection list, with an ID and an optional group name and description.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class AssetUsageSelectListItem
{
    public int AssetUsageID { get; set; }
    public string? GroupName { get; set; }
    public string? Description { get; set; }
}
