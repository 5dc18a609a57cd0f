/*
 * Shows the floor master-data list by building one GridSetting during initialization and handing
 * it to a DRARIRADxReportGridExpando component when rendering. The setting carries the request
 * URI, captions, button rights, the detail-form description and a column factory. The grid calls
 * CreateColumnSetting back through the OnCreateColumnSetting delegate with the loaded rows, so
 * columns are declared here but built when the grid asks for them. The gridSetting field is the
 * only state shared between initialization and rendering, and nothing is rendered until it is set.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.MasterData.Classes;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.MasterData.Logging;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;
using Microsoft.Extensions.Localization;
using DRARIRA.AssetDesk.MasterData.Detail;

namespace DRARIRA.AssetDesk.MasterData.List
{
    public class ListFloor : ComponentBase
    {
        /// <summary>
        /// Stays null until OnInitializedAsync completes without an exception; BuildRenderTree
        /// checks it, so a failed setup renders an empty component instead of a grid.
        /// </summary>
        private GridSetting gridSetting;

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // Blazor may render once while this await is pending, with gridSetting still null,
                // and renders again after the task completes so the grid then appears.
                await Task.Run(() =>
                {
                    // Name evaluates to "ListFloor". NewButtonRight = { 46 } is a collection
                    // initializer: 46 is added to the collection GridSetting already holds rather
                    // than replacing it, and if that collection were null the exception is caught
                    // below.
                    gridSetting = new GridSetting
                    {
                        Name = $"List{nameof(Floor)}",
                        Caption = ADMasterDataRESX.Title_ListFloor,
                        GridUISettingID = 403,
                        RequestUri = "Floor/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtnCaption = ADMasterDataRESX.CaptionBranchToGroup,
                        NewButtonRight = { 46 },
                        DeleteButtonRight = 47
                    };
                });
            }
            catch (Exception Exception)
            {
                // The exception is logged and swallowed, so gridSetting keeps its null value and
                // the page shows no grid.
                LogToFileAssetDeskMasterData.LOGFILE._LogToFile(Exception);
            }
        }

        /// <summary>
        /// Creates the column setting.
        /// </summary>
        /// <returns>List&lt;GridColumnSetting&gt;.</returns>
        private List<GridColumnSetting> CreateColumnSetting(
            List<Dictionary<string, object>> lstgridData,
            Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Each Add below appends one column keyed by a Floor member name through nameof, so
            // renaming a model property keeps the key in step.
            var gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            gridColumnSettingList.Add(nameof(Floor.Location), ADMasterDataRESX.Location, true, null, "250");
            gridColumnSettingList.Add(nameof(Floor.Building), ADMasterDataRESX.Building, true, null, "250");
            gridColumnSettingList.Add(nameof(Floor.FloorName), ADMasterDataRESX.Floor, true, null, "250");
            gridColumnSettingList.Add(nameof(Floor.Description), ADMasterDataRESX.Description, true, null, "250");
            gridColumnSettingList.Add(nameof(Floor.Space), ADMasterDataRESX.Space, true, null, "250");
            // LastUpdate differs from the columns above only in its third argument, false.
            gridColumnSettingList.Add(nameof(Floor.LastUpdate), ADMasterDataRESX.UpdatedAt, false, null, "250");

            // User-defined fields are appended after the fixed columns only when the argument is a
            // List<UserDefInfosSettingIOModel>; null or any other type adds none.
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
            {
                gridColumnSettingList.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, false);
            }

            return gridColumnSettingList.LstGridColumnSetting;
        }

        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Links the list to the DetailFloor component type, names FloorID as the key and
            // "Floor" as the delete request path, and supplies one caption for a new record and
            // one for editing.
            var formDetailSet = new FormDetailSetting()
            {
                RequestDeleteUri = "Floor",
                PKName = "FloorID",
                FormDetailType = typeof(DetailFloor),
                FormDetailCaptionNew = ADMasterDataRESX.New_Floor,
                FormDetailCaptionEdit = ADMasterDataRESX.Edit_Floor
            };

            return formDetailSet;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                // Sequence numbers 0 and 1 are fixed literals, so Blazor's diff sees the same
                // frame layout on every render; the grid receives the whole setting as its GridSet
                // parameter.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }
    }
}
