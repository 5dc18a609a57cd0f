/*
 * Asset group entry for a selection list, with a nullable ObjectRight beside its ID, name and
 * description.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class AsseGroupSelectListItem
{
    public int AssetGroupID { get; set; }
    public string? AssetGroupName { get; set; }
    public string? AssetGroupDescription { get; set; }
    public int? ObjectRight { get; set; }
}
