/*
 * Loads the hardware product record for one asset from the API and shows it as a heading over a
 * two-column grid of five read-only labelled text boxes. `DetailDataInfo.LstNotReload` is a shared
 * list keyed by this component's type name. Initialization clears that marker, and each parameter
 * set loads data only while the marker is absent, adding it first. A 401 result clears the stored
 * token and sends the browser to the login route. Other failures show a popup. Each field is
 * rendered by `AddReadOnlyField` inside its own region.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.UserDefFields;
using DRARIRA.CommonFunct;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
    public class Product_Detail : ComponentBase
    {
        // ---------------------- Properties -------------------------------
        #region Properties
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        #endregion

        // -------------------- Initialization -----------------------------
        #region Initialization
        public HWSystemInfoIOModel ProductData { get; set; } = new HWSystemInfoIOModel();
        protected override Task OnInitializedAsync()
        {
            // Removing the marker on initialization makes a newly created instance load once, even
            // if an earlier instance left its name in the shared list.
            if ((DetailDataInfo != null) && (DetailDataInfo.LstNotReload.Contains(GetType().Name)))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            // When `DetailDataInfo` is null, no request is made and `ProductData` stays the empty
            // model. Once the marker is present, later parameter updates skip the request.
            if ((DetailDataInfo != null) && (!DetailDataInfo.LstNotReload.Contains(GetType().Name)))
            {
                // The marker is added before the first await, so a parameter set arriving during
                // the request finds it and does not start a second call. It also stays in place
                // when the request fails.
                DetailDataInfo.LstNotReload.Add(GetType().Name);
                var client = await apiHttpClient.GetAuthenticatedClient();
                // The request task is handed, unawaited, to the helper that reads the JSON body.
                // The same task is passed to `ShowError` if the call fails.
                Task<HttpResponseMessage> responseProduct = client.GetAsync($"HWSystemInfo/GetByAssetId/{DetailDataInfo.PKID}");
                var res = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<HWSystemInfoIOModel>>(responseProduct);

                // A null `res` fails both this test and the 401 test, so it reaches the error
                // popup.
                if (res?.IsSuccess == true)
                {
                    // `res.Data` may be null here. `BuildRenderTree` then substitutes an empty
                    // model.
                    ProductData = res.Data;
                }
                else if (res?.ErrorCode == 401)
                {
                    // The token is removed through JS interop from the browser's localStorage. The
                    // `true` argument forces a full page load of the login route instead of
                    // client-side routing.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(responseProduct, res?.Message);
                }
            }
        }
        #endregion

        // ---------------------- Rendering --------------------------------
        #region Rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The null check keeps the field accessors below from throwing when a successful
            // response carried no data.
            if (ProductData == null)
            {
                ProductData = new HWSystemInfoIOModel();
            }

            // Sequence numbers are fixed literals so the renderer can match elements between
            // renders. The five fields use 8 to 12 as their region numbers.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, LocalizationDetailRESX.Product);
            builder.CloseElement();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(7, "style", "overflow:auto");

            AddReadOnlyField(builder, 8, "product_SystemManufacturer", LocalizationDetailRESX.SystemManufacturer,
                ProductData.SystemManufacturer, value => ProductData.SystemManufacturer = value, () => ProductData.SystemManufacturer);
            AddReadOnlyField(builder, 9, "product_ProductName", LocalizationDetailRESX.ProductName,
                ProductData.ProductName, value => ProductData.ProductName = value, () => ProductData.ProductName);
            AddReadOnlyField(builder, 10, "product_Version", LocalizationDetailRESX.Version,
                ProductData.Version, value => ProductData.Version = value, () => ProductData.Version);
            AddReadOnlyField(builder, 11, "product_SerialNo", LocalizationDetailRESX.SerialNumber,
                ProductData.SerialNo, value => ProductData.SerialNo = value, () => ProductData.SerialNo);
            // This caption is a literal string, unlike the localized captions above.
            AddReadOnlyField(builder, 12, "product_UUID", "UUID",
                ProductData.UUID, value => ProductData.UUID = value, () => ProductData.UUID);

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The region gives each call its own sequence space, so the 0–10 numbers inside it don't
        /// clash across the five fields. `setText` writes back into `ProductData`, and
        /// `textExpression` identifies the bound property, so the text box gets the full bind
        /// parameter set although it is read-only.
        /// </summary>
        private void AddReadOnlyField(RenderTreeBuilder builder, int sequence, string id, string caption,
            string text, Action<string> setText, Expression<Func<string>> textExpression)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, caption);
            // The colon is added as separate content after the caption.
            builder.AddContent(4, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(5);
            builder.AddComponentParameter(6, "Id", id);
            builder.AddComponentParameter(7, "ReadOnly", true);
            builder.AddComponentParameter(8, "Text", text);
            // Creating the callback with `this` as receiver means invoking it re-renders this
            // component after `setText` runs.
            builder.AddComponentParameter(9, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
            builder.AddComponentParameter(10, "TextExpression", textExpression);
            builder.CloseComponent();

            builder.CloseRegion();
        }
        #endregion
    }
}
