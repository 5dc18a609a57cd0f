/*
 * Loads the operating-system record for one asset and renders it through one of two child views.
 * OnInitializedAsync removes this component's type name from the LstNotReload list carried by
 * NodeDetailInfo. OnParametersSetAsync then fetches only while that name is absent and adds it on
 * the first pass, so later parameter updates on the same instance reuse the loaded data. The
 * asset's unique type chooses between the Linux/Igel child and the classic child, and the fetched
 * model goes to whichever is rendered. An Unauthorized reply clears the stored access token and
 * forces a login redirect; any other failure is shown in the cascaded popup box.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Software
{
    /// <summary>
    /// Sw OS Detail
    /// </summary>
    public class SW_OS_Detail : ComponentBase
    {
        /// <summary>
        /// Node Detail Info
        /// </summary>
        [Parameter]
        public NodeDetailData? NodeDetailInfo { get; set; }

        /// <summary>
        /// Is LinuxOrIgel
        /// </summary>
        private bool IsLinuxOrIgel { get; set; } = false;

        /// <summary>
        /// SWProduct OS Info
        /// </summary>
        private SWProductOSIOModel? SWProductOSInfo = null;

        /// <summary>
        /// Popup Message Box
        /// </summary>
        [CascadingParameter]
        private DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        /// <summary>
        /// DB Localization Data
        /// </summary>
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        /// <summary>
        /// DB Dictionary
        /// </summary>
        [Inject]
        private DictionaryHelper DBDictionary { get; set; } = default!;

        /// <summary>
        /// AD Manager Set Classic
        /// </summary>
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        /// <summary>
        /// Navigation
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        /// <summary>
        /// Js Runtime
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Api Http Client
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

        /// <summary>
        /// Local Storage
        /// </summary>
        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; } = default!;

        /// <summary>
        /// Http Client
        /// </summary>
        [Inject]
        private HttpClient httpClient { get; set; } = default!;

        /// <summary>
        /// Protected Session Store
        /// </summary>
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;

        /// <summary>
        /// Protected Local Store
        /// </summary>
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;

        /// <summary>
        /// On Initialized Async
        /// </summary>
        /// <returns></returns>
        protected override Task OnInitializedAsync()
        {
            // A new instance removes its name from the shared list first, so it always loads once
            // even if an earlier instance left the name behind.
            if (this.NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        /// <summary>
        /// On Parameters Set Async
        /// </summary>
        /// <returns></returns>
        protected override async Task OnParametersSetAsync()
        {
            if (this.NodeDetailInfo == null)
                return;

            // The type name is a once-per-instance guard. The first call adds it; later calls
            // return at once and keep the previous SWProductOSInfo and IsLinuxOrIgel.
            if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
                return;
            else
                NodeDetailInfo.LstNotReload.Add(this.GetType().Name);

            // The flag is reset before evaluation, so a missing type value falls back to the
            // classic view.
            IsLinuxOrIgel = false;
            if (this.NodeDetailInfo.AssetType_AssetUniqueType.HasValue)
            {
                // The numeric type is cast to the enum. Only Igel and Linux set the flag; every
                // other value, including one not defined in the enum, leaves it false.
                AssetUniqueType? tValue = (AssetUniqueType?)NodeDetailInfo.AssetType_AssetUniqueType;
                switch (tValue)
                {
                    case AssetUniqueType.Igel:
                    case AssetUniqueType.Linux:
                        IsLinuxOrIgel = true;
                        break;
                }
            }

            HttpClient apiHttpClientClient = await apiHttpClient.GetAuthenticatedClient(false);
            // The request task is started here and passed unawaited to the factory, which awaits
            // and deserializes it. The same task is passed to ShowError if the call fails.
            Task<HttpResponseMessage> response = apiHttpClientClient.GetAsync($"swproduct/GetOSByAssetId/{this.NodeDetailInfo.PKID}");
            JsonResponse<SWProductOSIOModel>? repStation = await apiHttpClient.GetFromJsonAsync<JsonResponse<SWProductOSIOModel>>(response);
            // A null result skips both branches above and reaches the error popup, because
            // null?.ErrorCode is null and never equals Unauthorized.
            if (repStation?.IsSuccess == true)
            {
                this.SWProductOSInfo = repStation.Data;
            }
            else if (repStation?.ErrorCode == DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized)
            {
                // Token ungültig -> löschen und neu einloggen
                await this.JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                // forceLoad true makes the browser reload the page rather than route inside the
                // running app.
                this.Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Needs a cascaded PopupMessageBox; without one this line throws a
                // NullReferenceException.
                await PopupMessageBox!.ShowError(response, repStation?.Message);
            }
        }

        /// <summary>
        /// Build Render Tree
        /// </summary>
        /// <param name="builder"></param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // SWProductOSInfo can still be null on the first render, before the fetch finishes, so
            // the chosen child may first receive null. Each branch uses its own sequence numbers,
            // 0–1 and 2–3.
            if (!IsLinuxOrIgel)
            {
                builder.OpenComponent<SW_OS_Detail_Data_Classic>(0);
                builder.AddComponentParameter(1, nameof(SW_OS_Detail_Data_Classic.SWProductOSInfo), this.SWProductOSInfo);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<SW_OS_Detail_Data_LinuxIgel>(2);
                builder.AddComponentParameter(3, nameof(SW_OS_Detail_Data_LinuxIgel.SWProductOSInfo), this.SWProductOSInfo);
                builder.CloseComponent();
            }
        }
    }
}
