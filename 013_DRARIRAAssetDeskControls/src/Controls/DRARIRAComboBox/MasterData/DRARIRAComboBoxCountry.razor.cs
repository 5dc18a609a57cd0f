namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxCountry
    /// </summary>
    public class DRARIRAComboBoxCountry : DRARIRAComboBoxSelectList<CountryIOModel, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("CountryKey", ADControlsRESX.ShortName),
                new KeyValuePair<string, string>("CountryName", ADControlsRESX.Name),
            };
            this.NullText ??= ADControlsRESX.Country;
            this.APITargetSite = "Country";
            this.TextFieldName = "CountryKey";
            this.ValueFieldName = "CountryID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
