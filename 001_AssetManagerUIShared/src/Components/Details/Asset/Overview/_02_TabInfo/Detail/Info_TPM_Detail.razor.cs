/*
 * Fetches the TPM record for the asset given by DetailDataInfo.PKID into TpmInfo, using the same
 * per-type reload flag as the sibling detail components. Initialization removes this type's name
 * from the shared LstNotReload list. The next parameter set then adds the name and sends the
 * request, and further parameter sets do nothing while the name stays listed. Success stores the
 * data, a 401 drops the access token and reloads to the login redirect, and other outcomes raise
 * an error popup.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail;

public partial class Info_TPM_Detail : ComponentBase
{
    #region Parameter

    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; } = null!;

    /// <summary>
    /// Not initialized, so it stays null until a successful response assigns it, and code reading
    /// it sees null before then.
    /// </summary>
    private HWTPMIOModel TpmInfo { get; set; }

    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

    #endregion

    #region Inject

    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;
    [Inject] private DictionaryHelper DBDictionary { get; set; } = null!;
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
    [Inject] private ILocalStorageService LocalStorage { get; set; } = null!;
    [Inject] private HttpClient httpClient { get; set; } = null!;
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; } = null!;
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; } = null!;

    #endregion

    protected override async Task OnInitializedAsync()
    {
        // Remove from the list, in order for the component to reload.

        if (DetailDataInfo is not null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            // Without this removal, a name left by an earlier instance would make
            // OnParametersSetAsync skip the fetch and leave TpmInfo unset.
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Only fetch data if the parameter is not in the list and add it.
        if (DetailDataInfo is not null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            // The name is marked before any await, so repeated parameter sets return without a
            // second request, even while this one is still pending.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            {
                HttpClient client = await apiHttpClient.GetAuthenticatedClient();
                string url = $"HWTPM/GetByAssetId/{DetailDataInfo.PKID}";
                Task <HttpResponseMessage> sit = client.GetAsync(url);

                JsonResponse<HWTPMIOModel?>? response = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWTPMIOModel>>(sit);

                if (response is { IsSuccess: true })
                {
                    TpmInfo = response.Data;
                }
                else if (response is { ErrorCode.Value: 401 })
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    // The true argument forces a full page load rather than in-app routing.
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Reached for any failure other than 401, including a null response, whose
                    // message is then null.
                    await PopupMessageBox.ShowError(sit, response?.Message);
                }
            }
        }
    }
}
