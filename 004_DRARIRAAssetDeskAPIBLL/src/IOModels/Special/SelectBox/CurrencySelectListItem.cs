/*
 * Currency entry for a selection list; key and name default to empty strings.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
public class CurrencySelectListItem
{
    public int CurrencyID { get; set; }
    public string CurrencyKey { get; set; } = string.Empty;
    public string CurrencyName { get; set; } = string.Empty;
}
