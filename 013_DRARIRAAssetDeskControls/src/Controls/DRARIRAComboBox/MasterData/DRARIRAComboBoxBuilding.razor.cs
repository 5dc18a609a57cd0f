namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// Represents a DRARIRAComboBoxBuilding, narrowed by LocationID where set
    /// </summary>
    public class DRARIRAComboBoxBuilding : DRARIRAComboBoxSelectList<BuildingSelectListItem, int?>
    {
        private int? _LocationID;

        [Parameter]
        public int? LocationID { set { _LocationID = value; SetLstDataToDisplay(); } }

        private void SetLstDataToDisplay()
        {
            if (LstDataOriginal != null)
                LstDataToDisplay = LstDataOriginal.Where(x => (_LocationID == null || x.LocationID == _LocationID)).ToList();
        }

        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("BuildingName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("Description", ADControlsRESX.Description),
                new KeyValuePair<string, string>("Location", ADControlsRESX.Location),
            };
            this.NullText ??= ADControlsRESX.Building;
            this.APITargetSite = "Building";
            this.TextFieldName = "BuildingName";
            this.ValueFieldName = "BuildingID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;
            this.OnDoFilterLstData += SetLstDataToDisplay;

            await base.OnInitializedAsync();
        }
    }
}
