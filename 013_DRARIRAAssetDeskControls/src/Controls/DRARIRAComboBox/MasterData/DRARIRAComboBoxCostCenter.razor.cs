namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxCostCenter
    /// </summary>
    public class DRARIRAComboBoxCostCenter : DRARIRAComboBoxSelectList<CostCenterSelectListItem, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("CostCenterName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("CostCenterDescription", ADControlsRESX.Description),
                new KeyValuePair<string, string>("CompanyCodeFullName", ADControlsRESX.CompanyCode),
            };
            this.NullText ??= ADControlsRESX.CostCenter;
            this.APITargetSite = "CostCenter";
            this.TextFieldName = "CostCenterFullName";
            this.ValueFieldName = "CostCenterID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
