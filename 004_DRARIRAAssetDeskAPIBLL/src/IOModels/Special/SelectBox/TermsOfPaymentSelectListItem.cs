/*
 * Terms of payment entry for a selection list; name and text default to empty strings.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class TermsOfPaymentSelectListItem
{
    public int TermsOfPaymentID { get; set; }
    public string TermsName { get; set; } = string.Empty;
    public string TermsText { get; set; } = string.Empty;
}
