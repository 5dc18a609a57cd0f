/*
 * Shows the department list as a single grid component configured through a GridSetting built in
 * OnInitializedAsync. That setting carries CreateColumnSetting as a callback the grid invokes with
 * its data. It also carries the detail-form settings for opening DetailDepartment. Rendering waits
 * for the setting, so a failed initialization leaves the page empty.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls;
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
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.MasterData.List
{
    public class ListDepartment : ComponentBase
    {
        #region Services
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
        #endregion

        #region View-Modell
        /// <summary>
        /// Null until OnInitializedAsync succeeds; BuildRenderTree checks it before emitting the
        /// grid.
        /// </summary>
        GridSetting gridSetting;
        #endregion

        #region Initialize
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // Awaiting Task.Run can let a first render happen before assignment, which the
                // null check in BuildRenderTree handles.
                await Task.Run(() =>
                {
                    gridSetting = new GridSetting()
                    {
                        Name = "ListDepartment",
                        Caption = ADMasterDataRESX.Title_ListDepartment,
                        GridUISettingID = 405,
                        RequestUri = $"Department/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtnCaption = ADMasterDataRESX.CaptionBranchToGroup,
                        NewButtonRight = { 50 },
                        DeleteButtonRight = 51
                    };
                });
            }
            catch (Exception ex)
            {
                // If construction throws, gridSetting is never assigned, so after logging the
                // component renders nothing.
                LogToFileAssetDeskMasterData.LOGFILE._LogToFile(ex);
                return;
            }
        }
        #endregion

        #region Render
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                // Constant sequence numbers 0 and 1 keep Blazor's diffing stable across renders.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }
        #endregion

        #region GridColumnSetting
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            // Leader comes first here and gets a "150px" width, while the other fixed columns use
            // "250".
            lstGridColumnSetting.Add("Leader", ADMasterDataRESX.Leader, true, null, "150px");
            lstGridColumnSetting.Add("DepartmentName", ADMasterDataRESX.Department, true, null, "250");
            lstGridColumnSetting.Add("Description", ADMasterDataRESX.Description, true, null, "250");
            lstGridColumnSetting.Add("CostCenterName", ADMasterDataRESX.CostCenterNameFull, true, null, "250");
            lstGridColumnSetting.Add("CostCenterDescription", ADMasterDataRESX.CostCenterDescription, false, null, "250");
            lstGridColumnSetting.Add("CompanyCodeCode", ADMasterDataRESX.CompanyCodeCode);
            lstGridColumnSetting.Add("CompanyCodeName", ADMasterDataRESX.CompanyCodeName, false, null, "250");
            lstGridColumnSetting.Add("CompanyCodeDescription", ADMasterDataRESX.CompanyCodeDescription, false, null, "250");
            // LastUpdate is the only column here given a format, "d", and is placed after the
            // fixed text columns.
            lstGridColumnSetting.Add("LastUpdate", ADMasterDataRESX.UpdatedAt, false, "d","150px");
            // Only a List of UserDefInfosSettingIOModel adds user-defined columns; null or another
            // type keeps the nine fixed ones.
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)
            {
                lstGridColumnSetting.AddUserDefInfoFields((List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel);
            }
            // Hands back the wrapper's accumulated column list.
            return lstGridColumnSetting.LstGridColumnSetting;
        }
        #endregion

        #region FormTemplateSetting
        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Links the grid to DetailDepartment for new and edit, keyed by DepartmentID, with
            // "Department" as the delete route.
            return new FormDetailSetting()
            {
                RequestDeleteUri = "Department",
                PKName = "DepartmentID",
                FormDetailType = typeof(DetailDepartment),
                FormDetailCaptionNew = ADMasterDataRESX.New_Department,
                FormDetailCaptionEdit = ADMasterDataRESX.Edit_Department,
            };
        }
        #endregion
    }
}
