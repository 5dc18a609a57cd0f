/*
 * Loads one asset's KPI record for a detail view, and turns KPI state numbers into icon paths and
 * localized tooltip texts. Each component type uses its own name in the LstNotReload list of the
 * shared DetailDataInfo as a "loaded" marker. OnInitializedAsync clears that marker, and
 * OnParametersSetAsync sets it again before fetching. This way the request runs once per fresh
 * component, not on every parameter update. A successful response fills assetkpiInfo, a 401 sends
 * the user to login, and any other result shows an error popup.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.KPI;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle.KPI.Resources;
using DRARIRA.AssetDesk.Printing;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.CommonFunct.Classes;
using global::AntDesign;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;
using Microsoft.JSInterop;
using System.Globalization;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Resources;

namespace DRARIRA.AssetDesk.Lifecycle.KPI;

public partial class KPI_Detail
{
    #region Properties

    /// <summary>
    /// Stays null until a load succeeds. A failed or unauthorized response leaves the earlier value
    /// as it was.
    /// </summary>
    private RtAssetKPIIOModel? assetkpiInfo = null;

    #endregion

    #region Constructors and Destructors

    public KPI_Detail()
    {
    }

    #endregion

    #region Parameters

    [Parameter]
    public FormDetailBaseData? DetailDataInfo { get; set; }

    [CascadingParameter]
    DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

    #endregion

    #region Methods

    protected override Task OnInitializedAsync()
    {
        if (this.DetailDataInfo is not null)
        {
            // Clearing the marker here lets a newly created instance fetch again, even when an
            // earlier instance already marked the same DetailDataInfo.
            if (this.DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == true)
            {
                this.DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
        }

        return base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        //**Load the data, if it's not already loaded
        if (this.DetailDataInfo is null || this.DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == true)
            return;

        //**Mark DetailDataInfo as already loaded
        this.DetailDataInfo.LstNotReload.Add(this.GetType().Name);

        System.Net.Http.HttpClient client = await this.apiHttpClient.GetAuthenticatedClient(false);

        // The request is started without awaiting. GetFromJsonAsync receives the task, and the
        // same task is passed to ShowError when the call fails.
        Task<System.Net.Http.HttpResponseMessage> responseMessage =
            client.GetAsync($"kpi/GetAssetKPI/{this.DetailDataInfo.PKID}");

        JsonResponse<RtAssetKPIIOModel?>? jsonResponse =
            await this.apiHttpClient.GetFromJsonAsync<JsonResponse<RtAssetKPIIOModel?>>(responseMessage);
        if (jsonResponse?.IsSuccess == true)
        {
                this.assetkpiInfo = jsonResponse.Data;
            }
            else if (jsonResponse?.ErrorCode == StatusCodes.Status401Unauthorized)
            {
                // On 401 the stored token is removed and forceLoad makes a full page reload to the
                // login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(responseMessage, jsonResponse?.Message);
            }    

    }

    /// <summary>
    /// Returns an empty string for null. For a value outside the five handled states it returns
    /// only the folder path, with no file name.
    /// </summary>
    private string getIcon(int? assetKPIProperty)
    {
        if (assetKPIProperty is null)
            return string.Empty;

        string icon = "./Images/Icons/KPIStateImage/";

        switch((TypeOfKPIDataState)assetKPIProperty.Value)
        {
            case TypeOfKPIDataState.NoData:
                icon += "Question.png";
                break;
            case TypeOfKPIDataState.NoSetting:
                icon += "Cancel.png";
                break;
            case TypeOfKPIDataState.Expired:
                icon += "Exclamation.png";
                break;
            case TypeOfKPIDataState.Ok:
                icon += "Ok.png";
                break;
            case TypeOfKPIDataState.None:
                icon += "Ok_red.png";
                break;
        }
        return icon;
    }

    /// <summary>
    /// Builds the resource key as kpi_state, then an underscore, then the helper's result for the
    /// state's enum name. Existing keys have forms such as KPI_StateAudit_Expired, and the lookup
    /// ignores case.
    /// </summary>
    private string getTooltipText(string kpi_state, int? assetKPIProperty)
    {

        if (assetKPIProperty is null)
            return string.Empty;

        string? strReturn = string.Empty;

        // An exception here is swallowed, so the method returns the empty string it started with.
        try
        {
            // Uses the current UI culture, creating the set if needed and falling back to parent
            // cultures. If the set is null, the method returns null instead of an empty string.
            ResourceSet? rs = KPIRESX.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
            strReturn = rs?.GetString(
                kpi_state + "_" +
                STRFunctCommonFunct.GetStringByCharFROMLeft(
                    ((TypeOfKPIDataState)assetKPIProperty.Value).ToString(), "_"), true);
        }
        catch
        {
        }

      return strReturn;
    }

    #endregion

    [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject] NavigationManager Navigation { get; set; }

    [Inject] IJSRuntime JsRuntime { get; set; }

    [Inject] HttpClient httpClient { get; set; }

    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; }
}
