namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// Represents a DRARIRAComboBoxRoom, narrowed by LocationID, BuildingID, FloorID where set
    /// </summary>
    public class DRARIRAComboBoxRoom : DRARIRAComboBoxSelectList<RoomSelectListItem, int?>
    {
        private int? _LocationID;

        [Parameter]
        public int? LocationID { set { _LocationID = value; SetLstDataToDisplay(); } }

        private int? _BuildingID;

        [Parameter]
        public int? BuildingID { set { _BuildingID = value; SetLstDataToDisplay(); } }

        private int? _FloorID;

        [Parameter]
        public int? FloorID { set { _FloorID = value; SetLstDataToDisplay(); } }

        private void SetLstDataToDisplay()
        {
            if (LstDataOriginal != null)
                LstDataToDisplay = LstDataOriginal.Where(x => (_LocationID == null || x.LocationID == _LocationID) && (_BuildingID == null || x.BuildingID == _BuildingID) && (_FloorID == null || x.FloorID == _FloorID)).ToList();
        }

        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("RoomName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("Description", ADControlsRESX.Description),
                new KeyValuePair<string, string>("Floor", ADControlsRESX.Floor),
            };
            this.NullText ??= ADControlsRESX.Room;
            this.APITargetSite = "Room";
            this.TextFieldName = "RoomName";
            this.ValueFieldName = "RoomID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;
            this.OnDoFilterLstData += SetLstDataToDisplay;

            await base.OnInitializedAsync();
        }
    }
}
