/*
 * Displays a read-only grid of one asset's network IP addresses and their subnet masks. The
 * FormDetailBaseData parameter supplies the asset's PKID. OnParametersSetAsync turns it into a
 * GridSetting whose request URI carries that PKID and whose column callback is
 * CreateColumnSetting. BuildRenderTree passes that setting to the generic report grid. The setting
 * is built once per instance: the component's type name in DetailDataInfo.LstNotReload marks it as
 * done, OnInitializedAsync clears the mark for a new instance, and later parameter updates return
 * early.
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
    public class NW_IP_Detail : ComponentBase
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

            // Without the parameter object there is no PKID for the request URI, so nothing is
            // built and the grid receives a null setting.
            if (DetailDataInfo == null)
            {
                return;
            }

            // The mark is set on the first pass below, so every later parameter update skips the
            // rebuild and the grid keeps its current setting.
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                return;
            }

            // The mark is added before the try block. If building the setting throws, the
            // exception is only logged and later parameter sets still skip the rebuild.
            DetailDataInfo.LstNotReload.Add(GetType().Name);
             
            try
            {
                // Awaiting Task.Run means the method does not complete synchronously. Blazor
                // therefore renders once before gridSetting is assigned and again after the task
                // finishes.
                await Task.Run(() =>
                {
                    // For example, a PKID of 42 gives the request URI
                    // NWAccessIPAddress/GetByAssetId/42. The column callback and display flags
                    // reach the grid through the GridSet parameter.
                    gridSetting = new()
                    {
                        Name = "NW_IP_Detail",
                        RequestUri = $"NWAccessIPAddress/GetByAssetId/{DetailDataInfo.PKID}",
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
            // Builds a container that holds a localized header above a bordered, scrollable box
            // with the grid. The sequence numbers 0 to 10 are fixed literals because Blazor's
            // diffing needs stable values per call site.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, AssetManagerUI.Resources.LocalizationRESX.InfoNetworkIPAddresses);
            builder.CloseElement();

            builder.AddMarkupContent(5, "\r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", " p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(8, "style", "overflow:auto");

            // The grid's type argument is NWAccessIPAddressIOModel. Its only parameter is the
            // GridSetting from OnParametersSetAsync, which can still be null on the first render.
            builder.OpenComponent<DRARIRADxReportGridTValue<NWAccessIPAddressIOModel>>(9);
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
            // Called through OnCreateColumnSetting with the grid's row dictionaries and optional
            // per-column type codes; the third argument is not read. The two columns split the
            // width at 50% each.
            GridColumnSettingList lscol = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            #region NW_IP_Detail

            lscol.Add("IPAddress", LocalizationDetailRESX.IPAddress, true, null, "50%", true);
            lscol.Add("SubnetMask", LocalizationDetailRESX.SubnetMask, true, null, "50%", true); 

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
