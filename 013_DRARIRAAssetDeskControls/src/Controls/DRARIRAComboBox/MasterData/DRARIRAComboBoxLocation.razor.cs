namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxLocation
    /// </summary>
    public class DRARIRAComboBoxLocation : DRARIRAComboBoxSelectList<LocationSelectListItem, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("LocationName", ADControlsRESX.Name),
            };
            this.NullText ??= ADControlsRESX.Location;
            this.APITargetSite = "Location";
            this.TextFieldName = "LocationName";
            this.ValueFieldName = "LocationID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
