/*
 * Loads the chassis record for the asset identified by DetailDataInfo.PKID and holds it in
 * ChassisData for the component's markup. When a new instance initializes, it clears its own type
 * name from the shared LstNotReload list, so the first parameter set afterwards fetches. That
 * fetch adds the name back, and later parameter sets skip the request while the name remains. A
 * successful response replaces ChassisData. A 401 clears the stored access token and forces a
 * full-page load of the login redirect. Any other result shows an error popup.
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
using HWChassisIOModel = DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.HWChassisIOModel;
using LocalizationRESX = AssetManagerUI.Resources.LocalizationRESX;
using LocalizationDetailRESX = AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail;

public partial class Chassis_Detail : ComponentBase
{
    #region Parameter

    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; } = null!;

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

    #region Data

    /// <summary>
    /// Starts as an empty model so the markup has an object to bind before the request completes.
    /// </summary>
    public HWChassisIOModel ChassisData { get; set; } = new();

    #endregion

    protected override async Task OnInitializedAsync()
    {
        // Remove from the list, in order for the component to reload.

        if (DetailDataInfo is not null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            // The flag is keyed by GetType().Name, so it is per component type and sibling detail
            // components sharing the same DetailDataInfo keep their own entries.
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Only fetch data if the parameter is not in the list and add it.

        if (DetailDataInfo is not null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            // The name is added before the request, so a failed or unauthorized fetch is not
            // retried until the component is initialized again.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            {
                HttpClient client = await apiHttpClient.GetAuthenticatedClient();
                string url = $"HWChassis/GetByAssetId/{DetailDataInfo.PKID}";
                // The request starts here without being awaited. The task itself goes to
                // GetFromJsonAsync and, on failure, to ShowError.
                Task <HttpResponseMessage> sit = client.GetAsync(url);

                JsonResponse<HWChassisIOModel?>? response = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWChassisIOModel>>(sit);

                if (response is { IsSuccess: true })
                {
                    ChassisData = response.Data;
                }
                else if (response is { ErrorCode.Value: 401 })
                {
                    // Removes the token from the browser's localStorage through JS interop before
                    // the forced redirect, so the login flow starts without it.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // A null response also lands here, and its null message is passed on.
                    await PopupMessageBox.ShowError(sit, response?.Message);
                }
            }
        }
    }
}
