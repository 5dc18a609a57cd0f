/*
 * Room entry for a selection list carrying nullable location, building and floor IDs, each paired
 * with the display text of the same level.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;

public class RoomSelectListItem
{
    public int RoomID { get; set; }
    public string? RoomName { get; set; }
    public string? Description { get; set; }
    public int? LocationID { get; set; }
    public int? BuildingID { get; set; }
    public int? FloorID { get; set; }
    public string? Location { get; set; }
    public string? Building { get; set; }
    public string? Floor { get; set; }
}
