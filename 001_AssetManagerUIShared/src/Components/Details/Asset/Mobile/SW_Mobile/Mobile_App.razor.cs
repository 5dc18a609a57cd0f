/*
 * Shows the installed mobile apps of one asset as a report grid. On the first parameter set of
 * each component instance, it adds its type name to the shared DetailDataInfo.LstNotReload list.
 * It then builds a GridSetting whose request path carries the asset's PKID and whose columns come
 * from CreateColumnSetting. Later parameter sets skip the build while that name stays listed.
 * BuildRenderTree renders nothing until the setting exists, then hands it to the grid control.
 */
using AssetManagerUI.Logging;
using AssetManagerUI.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.SW_Mobile
{
    public class Mobile_App : ComponentBase
    {
        #region Property
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Supplies PKID for the request path and the LstNotReload list, which is keyed by
        /// component type name and is also used by Nw_Access_Tree.
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Null until OnParametersSetAsync builds it, and BuildRenderTree checks for null to render
        /// nothing before then.
        /// </summary>
        private GridSetting? gridSetting;

        #endregion
        protected override Task OnInitializedAsync()
        {
            //Open Tab Firstly , Not Reload the data, 打开tab第一次，不重新刷新数据要求， 
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // OnParametersSetAsync runs after this method, so removing the name here means a
                // new instance always passes its check and loads once, even if an earlier instance
                // left the name in the list.
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null) return;
            // A listed name means this instance already built its grid, so parameters the parent
            // sends again do not rebuild it.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }

            // The name is added before the build, so a parameter set that arrives during the await
            // below sees it and returns.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            try
            {
                // The build runs on a thread-pool thread, and Blazor re-renders the component when
                // this method's task completes, so the grid appears without an explicit
                // StateHasChanged.
                await Task.Run(() =>
                {
                    if (DetailDataInfo == null) return;

                    gridSetting = new GridSetting()
                    {
                        Name = "SWMobileAppReport",
                        Caption = LocalizationRESX.TabSoftwareInstalledApps,
                        GridUISettingID = 140,
                        RequestUri = $"SWMobileApp/GetSWByAssetId/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        AllowPrintAndExport = false,
                        ShowCounterInHeader = true,
                        DxGridDivStyleContainer = "overflow: overlay !important;", // Grid will show scrollbar when necessary otherwise will not show scrollbar
                    
                    };
                });


            }
            catch (Exception e)
            {
                // Errors are only logged. gridSetting stays null, so nothing renders, and the name
                // stays in LstNotReload, so this instance does not retry.
                AssetManagerUI.Logging.LogToFileManager.LOGFILE._LogToFile(e);
            }
        }

        /// <summary>
        /// This is the column callback given to the grid through OnCreateColumnSetting, and the
        /// local gridSetting shadows the field of the same name. It adds four visible columns in
        /// the order ProdName, ProdVersion, InstallDate and UpdateDate, each with a 150px minimum
        /// width, and returns the collected list.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            var gridSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            gridSetting.Add(
                fieldName: "ProdName",
                Resources.LocalizationDetailRESX.Name,
                isVisible: true, minWidth: "150px");

            gridSetting.Add(
                fieldName: "ProdVersion",
                Resources.LocalizationDetailRESX.Version,
                isVisible: true,
                minWidth: "150px");

            gridSetting.Add(
                fieldName: "InstallDate",
                Resources.LocalizationDetailRESX.InstalledAt,
                isVisible: true,
                minWidth: "150px");

            gridSetting.Add(
                fieldName: "UpdateDate",
                Resources.LocalizationDetailRESX.UpdatedAt,
                isVisible: true, minWidth: "150px");
            return gridSetting.LstGridColumnSetting;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                // AddComponentParameter sets GridSet by its string name, so the name must match
                // the grid control's property.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }
    }
}
