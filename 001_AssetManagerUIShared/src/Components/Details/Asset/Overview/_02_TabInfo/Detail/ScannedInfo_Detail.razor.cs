/*
 * Loads the scan record of one asset and shows it as a read-only form. When parameters are set,
 * the component checks `DetailDataInfo.LstNotReload` for its own type name. If the name is absent,
 * it adds it, fetches `AssetScanned/GetByAssetId/{PKID}` with an authenticated client, and stores
 * the data and a formatted uptime. Initialization removes that name, so each new instance fetches
 * once while later parameter updates on the same instance skip the request. A 401 clears the
 * stored token and forces a reload to the login route; other failures go to the cascading popup.
 */
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
    public class ScannedInfo_Detail : ComponentBase
    {
        [Inject]
        private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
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
        /// Supplies the record key `PKID` and the `LstNotReload` list, which here serves as a
        /// marker keyed by this component's type name.
        /// </summary>
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Reset to empty before each fetch; stays empty if the request fails or `CalcUpTime`
        /// throws.
        /// </summary>
        private string? Uptime { get; set; }
        private bool DisplayNetworkkShareAndDrives { get; set; } = true;





        /// <summary>
        /// Null until a successful fetch, and still null if the response carries no data;
        /// `BuildRenderTree` replaces null with an empty model.
        /// </summary>
        private AssetScannedDataIOModel ScannedData { get; set; }


        /// <summary>
        /// Removing the marker here makes the guard in `OnParametersSetAsync` pass for a freshly
        /// created instance, even if an earlier instance left the name in the list.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // The marker is added before the first await, so a parameter update arriving
                // during the fetch does not start a second request.
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                Uptime = string.Empty;

                HttpClient client = await apiHttpClient.GetAuthenticatedClient(false);

                // The request is started without awaiting. The task is handed to
                // `GetFromJsonAsync` for deserialization and, on failure, to `ShowError`.
                var response = client.GetAsync($"AssetScanned/GetByAssetId/{DetailDataInfo!.PKID}");
                var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<AssetScannedDataIOModel>>(response);

                if (jsonResponse?.IsSuccess == true)
                {
                    ScannedData = jsonResponse?.Data;

                    try
                    {
                        // Any exception from formatting is swallowed, leaving `Uptime` empty while
                        // the other fields still render.
                        Uptime = UIDataHelper.CalcUpTime(ScannedData?.UpTime);
                    }

                    catch { }

                }
                else
                {
                    // A null response makes this comparison false, so it falls through to the
                    // error popup.
                    if ((int?)jsonResponse?.ErrorCode == 401)
                    {
                        // The token is cleared before navigating, so the forced full page load
                        // does not find the rejected token.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(response, jsonResponse?.Message);
                    }
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Rendering can happen before the fetch completes. The empty model gives the bindings
            // and expressions below a non-null target.
            if (ScannedData == null)
            {
                ScannedData = new AssetScannedDataIOModel();
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, LocalizationRESX.InfoScanInformation);
            builder.CloseElement();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(7, "style", "overflow:auto");

            // Sequence numbers are fixed literals so the diffing stays stable. `AddLabel` takes
            // one slot and numbers its contents inside its own region.
            AddLabel(builder, 8, "scanned_ScannedBy", LocalizationDetailRESX.ScanInfoScannedBy);
            builder.OpenComponent<DRARIRATextBox>(9);
            builder.AddComponentParameter(10, "Id", "scanned_ScannedBy");
            builder.AddComponentParameter(11, "ReadOnly", true);
            builder.AddComponentParameter(12, "Text", ScannedData.ScannedBy);
            // The fields are read-only, but each one still gets a value, a change callback and an
            // expression, the usual bound-parameter set for these inputs.
            builder.AddComponentParameter(13, "TextChanged", EventCallback.Factory.Create<string>(this, value => ScannedData.ScannedBy = value));
            builder.AddComponentParameter(14, "TextExpression", (Expression<Func<string>>)(() => ScannedData.ScannedBy));
            builder.CloseComponent();

            AddLabel(builder, 15, "scanned_ProductName", LocalizationDetailRESX.ScanInfoScanTime);
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(16);
            // `G` is the general date/time pattern: the current culture's short date plus long
            // time.
            builder.AddComponentParameter(17, "DisplayFormat", "G");
            builder.AddComponentParameter(18, "Id", "scanned_ProductName");
            builder.AddComponentParameter(19, "ReadOnly", true);
            builder.AddComponentParameter(20, "Date", ScannedData.ScannedAt);
            builder.AddComponentParameter(21, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => ScannedData.ScannedAt = value));
            builder.AddComponentParameter(22, "DateExpression", (Expression<Func<DateTime?>>)(() => ScannedData.ScannedAt));
            builder.CloseComponent();

            AddLabel(builder, 23, "scanned_Uptime", LocalizationDetailRESX.ScanInfoUpTime);
            builder.OpenComponent<DRARIRATextBox>(24);
            builder.AddComponentParameter(25, "Id", "scanned_Uptime");
            builder.AddComponentParameter(26, "ReadOnly", true);
            builder.AddComponentParameter(27, "Text", Uptime);
            builder.AddComponentParameter(28, "TextChanged", EventCallback.Factory.Create<string>(this, value => Uptime = value));
            builder.AddComponentParameter(29, "TextExpression", (Expression<Func<string>>)(() => Uptime));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Wrapping the label in a region lets its internal sequence numbers 0 to 4 repeat across
        /// calls without clashing with the caller's numbers. The `for` attribute ties the label to
        /// the control with the matching `Id`.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", forId);
            builder.AddContent(3, text);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
