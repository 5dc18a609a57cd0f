namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxCurrency
    /// </summary>
    public class DRARIRAComboBoxCurrency : DRARIRAComboBoxSelectList<CurrencySelectListItem, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("CurrencyKey", ADControlsRESX.ShortName),
                new KeyValuePair<string, string>("CurrencyName", ADControlsRESX.Name),
            };
            this.NullText ??= ADControlsRESX.Currency;
            this.APITargetSite = "Currency";
            this.TextFieldName = "CurrencyKey";
            this.ValueFieldName = "CurrencyID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
