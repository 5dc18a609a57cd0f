namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// Represents a DRARIRAComboBoxFloor, narrowed by LocationID, BuildingID where set
    /// </summary>
    public class DRARIRAComboBoxFloor : DRARIRAComboBoxSelectList<FloorSelectListItem, int?>
    {
        private int? _LocationID;

        [Parameter]
        public int? LocationID { set { _LocationID = value; SetLstDataToDisplay(); } }

        private int? _BuildingID;

        [Parameter]
        public int? BuildingID { set { _BuildingID = value; SetLstDataToDisplay(); } }

        private void SetLstDataToDisplay()
        {
            if (LstDataOriginal != null)
                LstDataToDisplay = LstDataOriginal.Where(x => (_LocationID == null || x.LocationID == _LocationID) && (_BuildingID == null || x.BuildingID == _BuildingID)).ToList();
        }

        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("FloorName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("Description", ADControlsRESX.Description),
                new KeyValuePair<string, string>("Building", ADControlsRESX.Building),
            };
            this.NullText ??= ADControlsRESX.Floor;
            this.APITargetSite = "Floor";
            this.TextFieldName = "FloorName";
            this.ValueFieldName = "FloorID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;
            this.OnDoFilterLstData += SetLstDataToDisplay;

            await base.OnInitializedAsync();
        }
    }
}
