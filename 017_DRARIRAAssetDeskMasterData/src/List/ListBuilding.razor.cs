using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.MasterData.Classes;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.MasterData.Detail;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.MasterData.Logging;

namespace DRARIRA.AssetDesk.MasterData.List
{
    /// <summary>
    /// Code-only component: the markup comes from BuildRenderTree, which renders a
    /// DRARIRADxReportGridExpando configured by GridSetting.
    /// </summary>
    public class ListBuilding : ComponentBase
    {
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        NavigationManager Navigation { get; set; }
        [Inject]
        Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject]
        System.Net.Http.HttpClient httpClient { get; set; }
        [Inject]
        Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Null until OnInitializedAsync has built it; BuildRenderTree checks this before rendering
        /// the grid.
        /// </summary>
        private GridSetting gridSetting;

        /// <summary>
        /// Initialise the grid.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation.</returns>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The settings are built inside Task.Run, so the assignment happens on a
                // thread-pool thread and the first render usually sees gridSetting still null.
                await Task.Run(() =>
                {
                    //Set the component settings for the drarira grid.
                    gridSetting = new GridSetting()
                    {
                        Name = "ListBuilding",
                        Caption = ADMasterDataRESX.Title_ListBuilding,
                        GridUISettingID = (int)DRARIRA.Controls.EnumController.EGridUISettingID.GridListBuilding,
                        RequestUri = "Building/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtnCaption = ADMasterDataRESX.CaptionBranchToGroup,
                        NewButtonRight = { (int)EADRights.ADRight_MasterAsset_Building_New },
                        DeleteButtonRight = (int)EADRights.ADRight_MasterAsset_Building_Delete
                    };
                });

            }
            catch (Exception ex)

            {
                // Errors are only logged; gridSetting then stays null and the page renders empty
                // rather than failing.
                LogToFileAssetDeskMasterData.LOGFILE._LogToFile(ex);
            }
        }
        /// <summary>
        /// Creates the column setting.
        /// </summary>
        /// <param name="lstgridData">The lstgrid data.</param>
        /// <returns></returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
                                                                    Dictionary<string, TypeCode> dicColumnTypeCode = null,
                                                                    object lstUserDefInfosSettingIOModel = null)
        {
            // Stays null only if the block below throws before assignment; otherwise it holds the
            // column list built here.
            List<GridColumnSetting> ret = null;
            // The grid rows and optional column type codes are handed to the column list; the
            // fixed columns below are added in display order.
            GridColumnSettingList lstColMan = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            {
                // set the Location to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Location), ADMasterDataRESX.Location, true, null, "250");
                // set the Building Name to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.BuildingName), ADMasterDataRESX.Building, true, null, "250");
                // set the Description to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Description), ADMasterDataRESX.Description, true, null, "250");
                // set the space to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Space), ADMasterDataRESX.Space, true, null, "250");
                // set the Street to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Street), ADMasterDataRESX.Street, true, null, "250");
                // set the Country to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Country_CountryName), ADMasterDataRESX.Country, true, null, "150px");
                // set the ZipCode to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.ZipCode), ADMasterDataRESX.ZipCode, true, null, "150px");
                // set the City to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.City), ADMasterDataRESX.City, true, null, "150px");
                // set the PostBox to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Postbox), ADMasterDataRESX.PostBox, false, null, "150px");
                // set the Phone to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Phone), ADMasterDataRESX.Phone, false, null, "150px");
                // set the Fax to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.Fax), ADMasterDataRESX.Fax, false, null, "150px");
                // set the EMail to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.EMail), ADMasterDataRESX.Email, false, null, "150px");
                // set the Last Change to the grid column.
                lstColMan.Add(nameof(BuildingSimpleIOModel.LastUpdate), ADMasterDataRESX.LastChange, false, null, "150px");


                //get the user defined fields
                if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
                {
                    // User-defined fields are only appended when the grid passes a
                    // List<UserDefInfosSettingIOModel>; null or any other type adds no extra
                    // columns, and they are added after the fixed columns.
                    lstColMan.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, false);
                }

                // The returned list is the one accumulated by lstColMan, so columns appear in the
                // order they were added.
                ret = lstColMan.LstGridColumnSetting;
            }
            return ret;
        }

        /// <summary>
        /// Creates the form template setting. 
        /// This is the template for the detail page of the building.
        /// </summary>
        /// <returns></returns>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            FormDetailSetting ret;
            // PKName and RequestDeleteUri are passed to the grid together with DetailBuilding as
            // the form type; the key name must match the identifier property of the building rows.
            ret = new FormDetailSetting
            {
                RequestDeleteUri = "Building",
                PKName = "BuildingID",
                FormDetailType = typeof(DetailBuilding),
                FormDetailCaptionNew = ADMasterDataRESX.New_Building,
                FormDetailCaptionEdit = ADMasterDataRESX.Edit_Building
            };

            return ret;
        }

        /// <summary>
        /// Renders the grid once its settings are available.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // BuildRenderTree can run before OnInitializedAsync completes, so nothing is rendered
            // until gridSetting is assigned; once the task completes the component re-renders and
            // the grid appears.
            if (gridSetting != null)
            {
                // Sequence numbers 0 and 1 are fixed literals so the renderer can diff this
                // subtree between renders; keep them constant rather than computed.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }
    }
}
