/*
 * Shows the operating-system details of one mobile asset as read-only fields. The data is fetched
 * from the API once per DetailDataInfo and laid out as a two-column grid of captions and text
 * boxes. OnInitializedAsync removes this component's type name from the shared LstNotReload list,
 * so a fresh instance fetches again. OnParametersSetAsync adds the name before fetching, so later
 * parameter updates skip the request. BuildRenderTree builds the markup by hand, and
 * AddReadOnlyField emits each caption and text box pair.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using Blazored.LocalStorage;
using DRARIRA.Controls.Controls.Common;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.SW_Mobile.Mobile_OS
{
    public class Mobile_OS : ComponentBase
    {
        #region Parameters

        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Stays null until a fetch succeeds. BuildRenderTree swaps null for an empty model, so the
        /// first render shows blank fields instead of failing.
        /// </summary>
        private SWMobileOSIOModel MobileData { get; set; }

        #endregion

        #region Service injects

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion

        #region Cascading Parameter

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        #endregion

        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                // Clearing the marker on initialization means a newly created component always
                // loads its data, even if an earlier instance left its name in the shared list.
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                    DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null)
            {
                // The marker is added before any await. A parameter update that arrives while the
                // request is still pending therefore returns here too. The marker also stays after
                // a failed request, so no retry happens until the component is initialized again.
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                    return;
                else
                    DetailDataInfo.LstNotReload.Add(this.GetType().Name);

                var client = await apiHttpClient.GetAuthenticatedClient();

                // The request task is not awaited here. The helper awaits it and deserializes the
                // body, and the same task is handed to ShowError on failure.
                Task<HttpResponseMessage> response = client.GetAsync($"SWMobileOS/GetByAssetId/{DetailDataInfo.PKID}");

                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<SWMobileOSIOModel>>(response);

                // A null result also falls through to the error branch, where result?.Message
                // passes null to the popup.
                if (result?.IsSuccess == true)
                {
                    MobileData = result.Data;
                }
                else
                {
                    // On 401 the stored access token is removed from the browser's localStorage. A
                    // forced full-page navigation then sends the user to the login redirect.
                    if (result != null && (int)result.ErrorCode == 401)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(response, result?.Message);
                    }
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // This assignment happens during rendering, so fields bind to empty values until
            // OnParametersSetAsync replaces the model with fetched data.
            if (MobileData == null)
                MobileData = new SWMobileOSIOModel();

            // Sequence numbers are fixed literals so Blazor's diffing can match elements across
            // renders.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "grid h-full  content-start p-8");
            __builder.AddAttribute(2, "style", "overflow:auto;");

            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            __builder.AddAttribute(5, "style", "overflow:auto");

            // Each field gets its own outer sequence number (6 to 20) and its own region. The
            // setters write back into MobileData even though every text box is read-only.
            AddReadOnlyField(__builder, 6, "sw_ProdName", LocalizationDetailRESX.Name,
                MobileData.ProdName, value => MobileData.ProdName = value, () => MobileData.ProdName);
            AddReadOnlyField(__builder, 7, "sw_ProdVersion", LocalizationDetailRESX.Version,
                MobileData.ProdVersion, value => MobileData.ProdVersion = value, () => MobileData.ProdVersion);
            AddReadOnlyField(__builder, 8, "sw_Codename", "Codename",
                MobileData.Codename, value => MobileData.Codename = value, () => MobileData.Codename);
            AddReadOnlyField(__builder, 9, "sw_SDK", "SDK",
                MobileData.SDK, value => MobileData.SDK = value, () => MobileData.SDK);
            AddReadOnlyField(__builder, 10, "sw_Kernel", "Kernel",
                MobileData.Kernel, value => MobileData.Kernel = value, () => MobileData.Kernel);
            AddReadOnlyField(__builder, 11, "sw_KernelVersion", LocalizationDetailRESX.SWMobileOSKernelVersion,
                MobileData.KernelVersion, value => MobileData.KernelVersion = value, () => MobileData.KernelVersion);
            AddReadOnlyField(__builder, 12, "sw_CBIABI", "CPI ABI",
                MobileData.CBIABI, value => MobileData.CBIABI = value, () => MobileData.CBIABI);
            AddReadOnlyField(__builder, 13, "sw_CBIABI2", "CPI ABI2",
                MobileData.CBIABI2, value => MobileData.CBIABI2 = value, () => MobileData.CBIABI2);
            AddReadOnlyField(__builder, 14, "sw_OSID", "AndroidID",
                MobileData.OSID, value => MobileData.OSID = value, () => MobileData.OSID);
            AddReadOnlyField(__builder, 15, "sw_Culture", LocalizationDetailRESX.Language,
                MobileData.Culture, value => MobileData.Culture = value, () => MobileData.Culture);
            AddReadOnlyField(__builder, 16, "sw_Bootloader", "Bootloader",
                MobileData.Bootloader, value => MobileData.Bootloader = value, () => MobileData.Bootloader);
            AddReadOnlyField(__builder, 17, "sw_BuildID", "Build ID",
                MobileData.BuildID, value => MobileData.BuildID = value, () => MobileData.BuildID);

            // Sequences 18 to 20 are emitted only for Chromebooks. Because the numbers are fixed,
            // toggling this flag does not shift the sequences of the other fields.
            if (MobileData?.IsChromeBook ?? false)
            {
                AddReadOnlyField(__builder, 18, "sw_Fingerprint", "Fingerprint",
                    MobileData.Fingerprint, value => MobileData.Fingerprint = value, () => MobileData.Fingerprint);
                AddReadOnlyField(__builder, 19, "sw_ChromeOSVersion", LocalizationDetailRESX.SWMobileOSChromeOSVersion,
                    MobileData.ChromeOSVersion, value => MobileData.ChromeOSVersion = value, () => MobileData.ChromeOSVersion);
                AddReadOnlyField(__builder, 20, "sw_ChromePlatform", LocalizationDetailRESX.SWMobileOSChromePlatform,
                    MobileData.ChromePlatform, value => MobileData.ChromePlatform = value, () => MobileData.ChromePlatform);
            }

            // The first call closes the inner grid and the second closes the outer scrolling
            // container, matching the two OpenElement calls above.
            __builder.CloseElement();
            __builder.CloseElement();
        }

        private void AddReadOnlyField(RenderTreeBuilder builder, int sequence, string id, string caption,
            string value, Action<string> setValue, Expression<Func<string>> valueExpression)
        {
            // A region starts its own sequence scope, so the inner numbers 0 to 10 can repeat for
            // every field without clashing in the diff.
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            // The label's for attribute matches the Id given to the text box below, so it only
            // links correctly if the control renders that Id on its input.
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, caption);
            builder.AddContent(4, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(5);
            builder.AddAttribute(6, "Id", id);
            builder.AddAttribute(7, "ReadOnly", true);
            builder.AddAttribute(8, "Text", value);
            // The callback targets this component, so a change would also re-render it after the
            // value is written through setValue.
            builder.AddAttribute(9, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
            // The expression identifies the bound model property. Components that use it for field
            // identification or validation rely on the lambda pointing at the same property as
            // setValue.
            builder.AddAttribute(10, "TextExpression", valueExpression);
            builder.CloseComponent();

            builder.CloseRegion();
        }
    }
}
