/*
 * Shows the cost center list as a single grid component driven by one GridSetting object.
 * OnInitializedAsync builds that setting once. It hands the grid CreateColumnSetting as a callback
 * and the detail-form settings from CreateFormTemplateSetting. BuildRenderTree emits the grid only
 * after the setting exists, so the page stays empty until initialization succeeds.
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
    public class ListCostCenter : ComponentBase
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
        /// Stays null until OnInitializedAsync assigns it, and stays null for good if that step
        /// throws.
        /// </summary>
        GridSetting gridSetting;
        #endregion

        #region Initialize
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The initializer runs on a thread-pool thread. Because an incomplete task is
                // awaited, Blazor may render once before the field is set, and the null check in
                // BuildRenderTree covers that first pass.
                await Task.Run(() =>
                {
                    gridSetting = new GridSetting()
                    {
                        Name = "ListCostCenter",
                        Caption = ADMasterDataRESX.Title_ListCostCenter,
                        GridUISettingID = 407,
                        RequestUri = $"CostCenter/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false,
                        NewButtonRight = { 40 },
                        DeleteButtonRight = 41
                    };
                });
            }
            catch (Exception ex)
            {
                // An exception inside the object initializer means the assignment never happens,
                // so after logging, gridSetting stays null and nothing renders.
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
                // The sequence numbers 0 and 1 are constants tied to these source positions, which
                // Blazor's render-tree diffing relies on.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }
        #endregion

        #region GridColumnSetting
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // dicColumnTypeCode defaults to null when the grid calls without type codes; it is
            // passed on unchanged.
            GridColumnSettingList lstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            // Columns are added in this fixed order. CostCenterName and CompanyCodeCode use the
            // short overload, and the others also pass a flag, a null format and a width.
            lstGridColumnSetting.Add("CostCenterName", ADMasterDataRESX.CostCenterNameFull);
            lstGridColumnSetting.Add("CostCenterDescription", ADMasterDataRESX.Description, false, null, "250");
            lstGridColumnSetting.Add("CompanyCodeCode", ADMasterDataRESX.CompanyCodeCode);
            lstGridColumnSetting.Add("CompanyCodeName", ADMasterDataRESX.CompanyCodeName, true, null, "250");
            lstGridColumnSetting.Add("CompanyCodeDescription", ADMasterDataRESX.CompanyCodeDescription, false, null, "250");
            lstGridColumnSetting.Add("Leader", ADMasterDataRESX.Leader, true, null, "250");
            lstGridColumnSetting.Add("VATExemptionRate", ADMasterDataRESX.VATExempt, false, null, "250");
            lstGridColumnSetting.Add("UpdatedAt", ADMasterDataRESX.UpdatedAt, false, null, "150px");
            // User-defined fields are appended after the fixed columns only when the object is a
            // List of UserDefInfosSettingIOModel; null or any other type leaves just the fixed
            // columns.
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)
            {
                lstGridColumnSetting.AddUserDefInfoFields((List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel);
            }
            // Returns the inner list the wrapper has accumulated, not the GridColumnSettingList
            // itself.
            return lstGridColumnSetting.LstGridColumnSetting;
        }
        #endregion

        #region FormTemplateSetting
        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Opens DetailCostCenter for both new and edit, with CostCenterID as the key field and
            // "CostCenter" as the delete route.
            return new FormDetailSetting()
            {   
                RequestDeleteUri = "CostCenter",
                PKName = "CostCenterID",
                FormDetailType = typeof(DetailCostCenter),
                FormDetailCaptionNew = ADMasterDataRESX.New_CostCenter,
                FormDetailCaptionEdit = ADMasterDataRESX.Edit_CostCenter,
            };
        }
        #endregion
    }
}
