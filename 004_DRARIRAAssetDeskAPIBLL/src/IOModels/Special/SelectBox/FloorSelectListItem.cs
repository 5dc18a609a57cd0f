/*
 * Floor entry for a selection list carrying nullable LocationID and BuildingID together with the
 * matching location and building display texts.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class FloorSelectListItem
{
    public int FloorID { get; set; }
    public string? FloorName { get; set; }
    public string? Description { get; set; }
    public int? LocationID { get; set; }
    public int? BuildingID { get; set; }
    public string? Location { get; set; }
    public string? Building { get; set; }
}
