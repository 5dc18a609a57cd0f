/*
 * Building entry for a selection list that carries both the LocationID and the location's display
 * text, either of which may be null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class BuildingSelectListItem
{
    public int BuildingID { get; set; }
    public string? BuildingName { get; set; }
    public string? Description { get; set; }
    public int? LocationID { get; set; }
    public string? Location { get; set; }
}
