/*
 * Contract group entry for a selection list; unlike the texts, ContractGroupTypeID is not nullable
 * and defaults to 0.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class ContractGroupSelectListItem
{
    public int ContractGroupID { get; set; }
    public string? ShortName { get; set; }
    public string? Description { get; set; }
    public int ContractGroupTypeID { get; set; }
}
