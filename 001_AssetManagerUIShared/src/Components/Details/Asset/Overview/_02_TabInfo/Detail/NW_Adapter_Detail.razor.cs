/*
 * Renders the network adapter section of an asset's detail view as a heading above a grid of
 * hardware card rows for that asset. OnParametersSetAsync builds the grid settings once per shared
 * DetailDataInfo, using its LstNotReload list as a load-once marker keyed by this class's name.
 * OnInitializedAsync clears that marker, so a newly created instance builds its settings again.
 * CreateColumnSetting is passed inside the settings as a callback that defines the three visible
 * columns from the loaded rows, and BuildRenderTree hands the settings to the grid component.
 */
using DevExpress.Blazor;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
    public class NW_Adapter_Detail : ComponentBase
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        DictionaryHelper DBDictionary { get; set; }
        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        NavigationManager Navigation { get; set; }
        [Inject]
        IJSRuntime JsRuntime { get; set; }
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        ILocalStorageService LocalStorage { get; set; }
        [Inject]
        HttpClient httpClient { get; set; }
        [Inject]
        ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        ProtectedLocalStorage ProtectedLocalStore { get; set; }
        /// <summary>
        /// Assigned in OnParametersSetAsync and passed to the grid in BuildRenderTree; when the
        /// load-once check skips a later parameter update, the last value stays in place.
        /// </summary>
        private GridSetting gridSetting;
        protected override async Task OnInitializedAsync()
        {
            // Removing the marker on creation means an earlier instance that marked the same
            // DetailDataInfo as loaded does not stop this new instance from building its own grid
            // settings.
            if (this.DetailDataInfo != null && this.DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            // Without detail data there is no PKID to put into the request URI, so the settings
            // are left unchanged.
            if (this.DetailDataInfo == null)
            {
                return;
            }

            //Die Datei ist bereits geladen worden
            if (this.DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }

            // The marker is added before the settings are built, so later parameter updates on
            // this instance return early. If building fails, the marker remains until a new
            // instance initialises.
            this.DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            try
            {
                // Only the settings object is assigned here. The request URI carries the asset's
                // PKID, but no data is fetched in this method.
                await Task.Run(() =>
                {
                    this.gridSetting = new GridSetting()
                    {
                        Name = "NW_Adapter_Detail",
                        RequestUri = $"HWCard/GetAdapterTypeNETByAssetId/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        DisplayOnlyList = true,
                        ColumnResizeMode = GridColumnResizeMode.NextColumn,
                    };

                });
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so gridSetting keeps its previous
                // value.
                AssetManagerUI.Logging.LogToFileManager.LOGFILE._LogToFile(ex);
            }
        }


        /// <summary>
        /// Erstelle das Grid beim erstellen des Detail
        /// </summary>
        /// <param name="lstgridData"></param>
        /// <param name="dicColumnTypeCode"></param>
        /// <returns></returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
            Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // The list wraps the loaded rows and their column type codes. The third callback
            // parameter is accepted but not used here.
            GridColumnSettingList gridColumnSettingList = new(lstgridData, dicColumnTypeCode);

            // Column keys come from HWCardIOModel property names through nameof, and the widths
            // 40%, 40% and 20% add up to the full grid width.
            gridColumnSettingList.Add(nameof(HWCardIOModel.Model), AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Model, true, width: "40%");
            gridColumnSettingList.Add(nameof(HWCardIOModel.Manufacturer), AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Manufacturer, true, width: "40%");
            gridColumnSettingList.Add(nameof(HWCardIOModel.SpeedWithMBit), AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Speed, true, width: "20%");

            return gridColumnSettingList.LstGridColumnSetting;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers 0 to 10 are fixed constants for Blazor's diffing, so any added
            // element or attribute needs its own unused number.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, AssetManagerUI.Resources.LocalizationRESX.InfoNetworkAdapter);
            builder.CloseElement();

            builder.AddMarkupContent(5, "\r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", " p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(8, "style", "overflow:auto");
            // The grid is typed to HWCardIOModel, the same model whose property names key the
            // columns in CreateColumnSetting.
            builder.OpenComponent<DRARIRADxReportGridTValue<HWCardIOModel>>(9);
            builder.AddComponentParameter(10, "GridSet", this.gridSetting);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
