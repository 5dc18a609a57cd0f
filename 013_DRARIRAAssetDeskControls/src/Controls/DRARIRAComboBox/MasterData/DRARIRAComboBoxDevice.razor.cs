namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxDevice
    /// </summary>
    public class DRARIRAComboBoxDevice : DRARIRAComboBoxSelectList<DeviceSelectListItem, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("AssetName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("AssetTypeName", ADControlsRESX.AssetType),
                new KeyValuePair<string, string>("CostCenterFullName", ADControlsRESX.CostCenter),
            };
            this.NullText ??= ADControlsRESX.Device;
            this.APITargetSite = "Device";
            this.TextFieldName = "AssetName";
            this.ValueFieldName = "AssetID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
