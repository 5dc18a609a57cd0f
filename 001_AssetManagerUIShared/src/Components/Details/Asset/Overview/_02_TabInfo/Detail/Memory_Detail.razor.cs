/*
 * Loads and holds the page-file usage record for the asset identified by the cascaded detail data,
 * for this Blazor detail panel to show. The shared LstNotReload list on DetailDataInfo acts as a
 * once-only flag keyed by this component's type name. Initialization clears the flag, and the
 * first parameter set re-adds it and fetches. Later parameter sets skip the request until a new
 * instance is created. A failed request either forces a fresh login on 401 or shows the error in
 * the cascaded popup.
 */
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Localization;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using System.Net.Http.Json;
using System.Runtime.Intrinsics.X86;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
    public partial class Memory_Detail
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; } = null!;
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = null!;
        [Inject]
        private DictionaryHelper DBDictionary { get; set; } = null!;
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
        [Inject]
        private NavigationManager Navigation { get; set; } = null!;
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = null!;
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        [Inject]
        private ILocalStorageService LocalStorage { get; set; } = null!;
        [Inject]
        private HttpClient httpClient { get; set; } = null!;
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; } = null!;
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; } = null!;

        /// <summary>
        /// Stays null until a fetch succeeds, and keeps its last value when a later one fails.
        /// </summary>
        private SWPageFileUsageIOModel MemoryData { get; set; } = null!;

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        protected override async Task OnInitializedAsync()
        {
            // Clearing the type name here makes the first OnParametersSetAsync of every new
            // instance fetch, even if an earlier instance left the name in the list.
            if (DetailDataInfo != null)
                if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(GetType().Name);
                }
            await base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null)
                if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                {
                   
                }
                else
                {
                    // The name is added before the await, so a parameter set that runs while this
                    // request is pending finds it and does not start a second fetch.
                    DetailDataInfo.LstNotReload.Add(GetType().Name);
                    HttpClient client = await apiHttpClient.GetAuthenticatedClient(false);
                    // Not awaited here; the pending task is handed to the factory helper, which
                    // awaits and deserializes it.
                    var responseMessage = client.GetAsync($"SWPageFileUsage/GetByAssetId/{DetailDataInfo.PKID}");

                    var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<SWPageFileUsageIOModel>>(responseMessage);
                    if (response?.IsSuccess == true)
                    {
                        MemoryData = response.Data;
                    }
                    else
                    {
                        // A null response gives a null code, so it falls to the default branch
                        // along with every code other than 401.
                        switch ((int?)response?.ErrorCode)
                        {
                            case 401:
                                {
                                    // The stored token is removed before the forced reload, so the
                                    // login page starts without the rejected credential.
                                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                                    break;
                                }
                            default:
                                {
                                    await PopupMessageBox.ShowError(responseMessage, response?.Message);
                                    break;
                                }
                        }

                    }
                }

        }


    }
}
