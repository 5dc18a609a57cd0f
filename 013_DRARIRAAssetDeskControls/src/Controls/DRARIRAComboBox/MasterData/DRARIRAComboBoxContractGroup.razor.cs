namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxContractGroup
    /// </summary>
    public class DRARIRAComboBoxContractGroup : DRARIRAComboBoxSelectList<ContractGroupSelectListItem, int>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ShortName", ADControlsRESX.ShortName),
                new KeyValuePair<string, string>("Description", ADControlsRESX.Description),
            };
            this.NullText ??= ADControlsRESX.ContractGroup;
            this.APITargetSite = "ContractGroup";
            this.TextFieldName = "ShortName";
            this.ValueFieldName = "ContractGroupID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
