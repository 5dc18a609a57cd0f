/*
 * Location entry for a selection list: an ID and an optional name.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class LocationSelectListItem
{
    public int LocationID { get; set; }
    public string? LocationName { get; set; }
}
