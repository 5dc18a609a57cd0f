/*
 * Shows the location master-data list with the same pattern as the floor list. OnInitializedAsync
 * fills a GridSetting whose column factory, CreateColumnSetting, is stored as a delegate and
 * invoked later by the grid with the loaded rows, optional type codes and optional user-defined
 * field settings. CreateFormTemplateSetting describes the DetailLocation form and the delete path.
 * BuildRenderTree renders the grid only once gridSetting exists, so a failed or still-running
 * initialization leaves the component empty.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.MasterData.Classes;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.MasterData.Detail;
using DRARIRA.AssetDesk.MasterData.Logging;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;
using Microsoft.Extensions.Localization;

namespace DRARIRA.AssetDesk.MasterData.List
{
    public class ListLocation : ComponentBase
    {
        /// <summary>
        /// Written only by OnInitializedAsync and read by BuildRenderTree; it remains null if
        /// building the setting throws.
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
                // While this runs on the thread pool, Blazor may render once with gridSetting null
                // and then renders again after the await returns.
                await Task.Run(() =>
                {
                    // Name evaluates to "ListLocation". The braces after NewButtonRight add 42 to
                    // the collection the new GridSetting already exposes instead of assigning a
                    // new one, which needs that collection to be non-null.
                    gridSetting = new GridSetting
                    {
                        Name = $"List{nameof(Location)}",
                        Caption = ADMasterDataRESX.Title_ListLocation,
                        GridUISettingID = 401,
                        RequestUri = "Location/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtnCaption = ADMasterDataRESX.CaptionBranchToGroup,
                        NewButtonRight = { 42 },
                        DeleteButtonRight = 43
                    };
                });
            }
            catch (Exception Exception)
            {
                // Logging here swallows the exception, leaving the grid unrendered rather than
                // failing the page.
                LogToFileAssetDeskMasterData.LOGFILE._LogToFile(Exception);
            }
        }

        /// <summary>
        /// Creates the column setting.
        /// </summary>
        /// <returns>List&lt;GridColumnSetting&gt;.</returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
                    Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Columns are appended in the order of the Add calls below, built over the rows and
            // type codes the grid passed in.
            var gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // Only the first three columns pass an explicit "250"; the later ones omit the
            // trailing arguments and take Add's defaults.
            gridColumnSettingList.Add(nameof(Location.LocationName), ADMasterDataRESX.ShortName, true, null, "250");
            gridColumnSettingList.Add(nameof(Location.FullName), ADMasterDataRESX.Name, true, null, "250");
            gridColumnSettingList.Add(nameof(Location.Street), ADMasterDataRESX.Street, true, null, "250");
            // This key is a literal string rather than a nameof of a Location member, so renaming
            // properties on Location does not update it.
            gridColumnSettingList.Add("Country_CountryName", ADMasterDataRESX.Country, true, null);
            gridColumnSettingList.Add(nameof(Location.ZipCode), ADMasterDataRESX.ZipCode, true);
            gridColumnSettingList.Add(nameof(Location.City), ADMasterDataRESX.City, true);
            gridColumnSettingList.Add(nameof(Location.Postbox), ADMasterDataRESX.PostBox, true);
            gridColumnSettingList.Add(nameof(Location.Phone), ADMasterDataRESX.Phone, true);
            gridColumnSettingList.Add(nameof(Location.Fax), ADMasterDataRESX.Fax, true);
            gridColumnSettingList.Add(nameof(Location.EMail), ADMasterDataRESX.Email, true);
            // LastUpdate is the only fixed column here passed false as the third argument.
            gridColumnSettingList.Add(nameof(Location.LastUpdate), ADMasterDataRESX.LastChange, false);

            // Only a List<UserDefInfosSettingIOModel> adds user-defined fields; null or another
            // type leaves just the fixed columns. The second argument is true here, where the
            // floor list passes false.
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
            {
                gridColumnSettingList.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, true);
            }

            return gridColumnSettingList.LstGridColumnSetting;
        }

        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Pairs the list with the DetailLocation component type, the key name LocationID and
            // the delete request path "Location", plus separate new and edit captions.
            var formDetailSet = new FormDetailSetting()
            {
                RequestDeleteUri = "Location",
                PKName = "LocationID",
                FormDetailType = typeof(DetailLocation),
                FormDetailCaptionNew = ADMasterDataRESX.New_Location,
                FormDetailCaptionEdit = ADMasterDataRESX.Edit_Location
            };

            return formDetailSet;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                // The grid is given the complete setting as its GridSet parameter; literal
                // sequence numbers keep the render frames stable across renders.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }
    }
}
