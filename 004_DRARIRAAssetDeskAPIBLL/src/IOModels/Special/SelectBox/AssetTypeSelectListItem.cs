/*
 * Asset type entry for a selection list; AssetGroupID is nullable, so a type need not name a
 * group.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class AssetTypeSelectListItem
{
    public int AssetTypeID { get; set; }
    public int? AssetGroupID { get; set; }
    public string? AssetTypeName { get; set; }
}
