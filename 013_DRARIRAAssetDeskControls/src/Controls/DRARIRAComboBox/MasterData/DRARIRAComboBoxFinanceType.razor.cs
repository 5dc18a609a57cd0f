namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxFinanceType
    /// </summary>
    public class DRARIRAComboBoxFinanceType : DRARIRAComboBoxSelectList<FinanceTypeSelectListItem, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("FinanceTypeName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("Description", ADControlsRESX.Description),
            };
            this.NullText ??= ADControlsRESX.FinanceType;
            this.APITargetSite = "FinanceType";
            this.TextFieldName = "FinanceTypeName";
            this.ValueFieldName = "FinanceTypeID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
