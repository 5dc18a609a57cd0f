/*
 * Room type entry for a selection list, with an ID and an optional name and description.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class RoomTypeCategorySelectListItem
{
    public int RoomTypeID { get; set; }
    public string? RoomType_Name { get; set; }
    public string? RoomType_Description { get; set; }
}
