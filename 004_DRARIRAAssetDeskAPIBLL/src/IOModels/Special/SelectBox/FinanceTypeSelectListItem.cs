/*
 * Finance type entry for a selection list, with an ID and an optional name and description.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class FinanceTypeSelectListItem
{
    public int FinanceTypeID { get; set; }
    public string? FinanceTypeName { get; set; }
    public string? Description { get; set; }
}
