/*
 * Displays a read-only grid of one asset's IPv6 addresses and their prefix lengths. DetailDataInfo
 * is the only input. On the first parameter set, its PKID is placed into the request URI of a
 * GridSetting, and CreateColumnSetting is attached as the column builder. BuildRenderTree then
 * hands that setting to the report grid typed to NWAccessIPAddressV6IOModel. The component's type
 * name in DetailDataInfo.LstNotReload keeps the setting from being rebuilt: OnInitializedAsync
 * removes it when a new instance starts, and OnParametersSetAsync adds it and returns early once
 * it is present.
 */
using AssetManagerUI.Logging;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using AssetManagerUI.Logging;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System.Buffers;
using System.Text.Json;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using AssetManagerUI.Shared.Components.Details.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
    public class NW_IPv6_Detail : ComponentBase
    {

        private GridSetting gridSetting;

        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        protected override async Task OnInitializedAsync()
        {
            //wird für das OnParameterSet gebraucht
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            await base.OnInitializedAsync();
        }
         
        protected override async Task OnParametersSetAsync()
        {

            // A missing parameter object leaves gridSetting null, because no PKID is available for
            // the URI.
            if (DetailDataInfo == null)
            {
                return;
            }

            // After the first successful pass, the type name is in the list, so re-rendering from
            // a parent with new parameters does not reload the grid.
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                return;
            }

            // Because the entry is recorded ahead of the try, a failure while building the setting
            // is logged, and no later parameter set retries it.
            DetailDataInfo.LstNotReload.Add(GetType().Name);
             
            try
            {
                // The assignment runs on a thread-pool task and is awaited, so Blazor renders once
                // with gridSetting still null and renders again when the method completes.
                await Task.Run(() =>
                {
                    // For example, a PKID of 7 yields NWAccessIPAddressVSix/GetByAssetId/7. The
                    // Name, display-only flag and resize mode travel to the grid inside this
                    // object.
                    gridSetting = new()
                    {
                        Name = "NW_IPv6_Detail",
                        RequestUri = $"NWAccessIPAddressVSix/GetByAssetId/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        DisplayOnlyList = true,
                        ColumnResizeMode = GridColumnResizeMode.NextColumn,
                    };
                });
            }
            catch (Exception ex)
            {
                LogToFileManager.LOGFILE._LogToFile(ex);
            }

        }

        #region Render

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Produces a header div holding the localized IPv6 title, followed by a scrollable
            // bordered div that wraps the grid. The literal sequence numbers must stay unique and
            // stable for Blazor's render diffing.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, AssetManagerUI.Resources.LocalizationRESX.InfoNetworkIPAddressesV6);
            builder.CloseElement();

            builder.AddMarkupContent(5, "\r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", " p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(8, "style", "overflow:auto");

            // The only grid parameter is GridSet, which carries everything the grid needs,
            // including the request URI and the column callback.
            builder.OpenComponent<DRARIRADxReportGridTValue<NWAccessIPAddressV6IOModel>>(9);
            builder.AddComponentParameter(10, "GridSet", gridSetting);
            builder.CloseComponent();

            builder.CloseElement();

            builder.CloseElement();
        }

        #endregion

        #region Grid Event 

        /// <summary>
        /// Create GirdColumnList
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Runs as the OnCreateColumnSetting callback. It wraps the row dictionaries and
            // optional type codes in a GridColumnSettingList and leaves the third argument unused.
            // The IPAddress and PrefixLength columns each get half of the grid's width.
            GridColumnSettingList lscol = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            #region NW_IPv6_Detail

            lscol.Add("IPAddress", LocalizationDetailRESX.IPAddressV6, true, null, "50%", true);
            lscol.Add("PrefixLength", LocalizationDetailRESX.PrefixLength, true, null, "50%", true); 

            #endregion

            return lscol.LstGridColumnSetting;
        }
        #endregion

        #region Injektion

        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] DictionaryHelper DBDictionary { get; set; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }


        #endregion
    }
}
