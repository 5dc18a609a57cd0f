/*
 * Blazor detail form that loads one company code record from the API, lets the user edit it and
 * saves it back. OnParametersSetAsync loads data once per form, using the shared LstNotReload list
 * as a guard. It checks rights, then either fetches the next free code for a new entry or loads
 * the existing record by PKID. A deep clone of the loaded or saved record serves as the baseline
 * that Cancel and Store compare against to detect edits. An expired security token clears the
 * stored access token and forces a reload to the login redirect.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;

namespace DRARIRA.AssetDesk.MasterData.Detail;

public partial class DetailCompanyCode : DRARIRAEditFormTemplateAPI, IFormDetail
{
    #region Parameters

    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    [CascadingParameter]
    List<int> IFormDetail.RightsList { get; set; }

    bool IFormDetail.Right_Readable { get; set; }

    bool IFormDetail.Right_Editable { get; set; }

    #endregion

    #region injections

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }


    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }
    #endregion injections

    #region Properties

    /// <summary>
    /// Record bound to the form and edited by the user.
    /// </summary>
    private CompanyCodeIOModel CompanyCodeInfo { get; set; } = new();

    /// <summary>
    /// Baseline copy; it is refreshed only after a successful load or save.
    /// </summary>
    private CompanyCodeIOModel CompanyCodeOriginalInfo { get; set; } = new();

    /// <summary>
    /// Starts read-only, so nothing is editable until rights have been checked.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }


    /// <summary>
    /// Cleared before each save request and set only when the server reports a duplicate company
    /// code.
    /// </summary>
    protected string errorMessage;

    #endregion

    #region lifecycles methods
    protected override Task OnInitializedAsync()
    {
        // A new instance of this form removes its type name from the shared list, so
        // OnParametersSetAsync loads data again even if an earlier instance left the name there.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }
        return base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {

        // Nothing loads until the rights list has cascaded in. The type name is added before any
        // await, so later parameter updates skip the load instead of overwriting the user's edits.
        if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            await CheckRights();
            // Demo mode forces read-only even when the edit right is granted.
            IsReadOnly = !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode;
            //Load current record
            if (DetailDataInfo.PKID == null)
            {
                //create new entry
                await FillNextCompanyCodeCode();
            }
            else
            {
                //load current record
                HttpClient httpClient = await GetAuthenticatedClient(apiHttpClient);
                // The request task is not awaited here. It is handed to the factory's
                // GetFromJsonAsync and is also passed to ShowError on failure.
                Task<HttpResponseMessage> result = httpClient.GetAsync("CompanyCode/" + DetailDataInfo.PKID);
                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<CompanyCodeIOModel>>(result);
                if (response?.IsSuccess == true)
                {
                    CompanyCodeInfo = response.Data;
                    if (CompanyCodeInfo != null)
                    {
                        // A missing or empty currency is set to "EUR" before the baseline clone is
                        // taken, so this default does not count as a user change.
                        if (CompanyCodeInfo?.CurrencyCode == null || CompanyCodeInfo?.CurrencyCode == string.Empty)
                        {
                            if (CompanyCodeInfo != null)
                            {
                                CompanyCodeInfo.CurrencyCode = "EUR";
                            }
                        }
                    }
                    // The null fallback keeps the baseline non-null for the later change
                    // comparisons.
                    CompanyCodeOriginalInfo = CompanyCodeInfo.DeepClone() ?? new();
                }
                else
                {
                    if (response?.ErrorCode == AssetDeskServiceErrorCode.SecurityTokenExpiredError)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                    {
                        // On any other load failure the form is locked and the server message is
                        // shown.
                        IsReadOnly = true;
                        await PopupMessageBox.ShowError(result, response?.Message);
                    }
                }
            }
        }
    }

    #endregion

    #region Helper 

    private async Task FillNextCompanyCodeCode()
    {
        // Used only for new entries, where DetailDataInfo.PKID is null.
        HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient(false);
        Task<HttpResponseMessage> result = httpClient.GetAsync("CompanyCode/GetNextNumber");
        var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<string>>(result);
        if (response?.IsSuccess == true)
        {
            if (CompanyCodeInfo != null)
            {
                // The server's next number, or "1" when it returns null data, goes through PreFill
                // with length 3 and fill "0". If the call fails, the code field stays empty.
                CompanyCodeInfo.CompanyCodeCode = STRFunctCommonFunct.PreFill(response.Data == null ? "1" : response.Data, 3, "0");
            }
        }
    }

    /// <summary>
    /// Check Readonly rights
    /// </summary>
    public async Task CheckRights()
    {
        // Without a rights list, both flags keep their previous values.
        if (((IFormDetail)this).RightsList == null)
        {
            return;
        }
        ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains((int)EnumADCRMenu.ADC_ANLSTM_Mandant_Edieren);
        ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains((int)EnumADCRMenu.ADC_ANLSTM_Mandant_Lesen);
    }

    #endregion

    #region Button Cancel

    [CascadingParameter]
    DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    /// <summary>
    /// The cascaded warning component compares the edited record with the baseline and decides the
    /// cancel result.
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel()
    {
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(CompanyCodeInfo, CompanyCodeOriginalInfo);
    }


    #endregion

    #region Button Store

    [CascadingParameter]
    EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// The baseline is checked first, so an unedited form skips validation and the request and
    /// returns NONE.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        if (!DataIsChangedHelper.HasPropItemChanged(CompanyCodeInfo, CompanyCodeOriginalInfo))
        {
            return TypeOfStoreResult.NONE;
        }
        // Each ValidateField call below appends a message to this builder when its condition is
        // true and updates the matching css field by ref.
        StringBuilder error = new StringBuilder();

        //validate fields
        ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(CompanyCodeInfo?.CompanyCodeCode), ADMasterDataRESX.CompanyCodeCode, ref css_CompanyCodeCode, error);
        ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(CompanyCodeInfo?.CompanyCodeName), ADMasterDataRESX.CompanyCodeName, ref css_CompanyCodeName, error);
        // A CountryID of 0 counts as no country selected, the same as null.
        ValidateFieldHelper.ValidateField(CompanyCodeInfo?.CountryID == null || CompanyCodeInfo?.CountryID == 0, ADMasterDataRESX.Country, ref css_Country, error);

        // All validation messages are shown together in one popup, and no request is sent.
        if (error.Length > 0)
        {
            await PopupMessageBox.Show("Asset.Desk WEB", error.ToString(), DRARIRAPopupMessageBox.ButtonOk);
            return TypeOfStoreResult.ERROR;
        }
        errorMessage = string.Empty;
        //Store whole Data
        HttpClient httpClient = await GetAuthenticatedClient(apiHttpClient);
        // The same PUT endpoint stores both new and existing records.
        Task<HttpResponseMessage> result = httpClient.PutAsJsonAsync("CompanyCode/StoreFullInfo", CompanyCodeInfo);


        var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(result);
        if (response?.IsSuccess == true)
        {
            if (DetailDataInfo != null && response.Data != null && response.Data is long)
            {
                // PKID is replaced only when the response data is a long. For a new record this
                // keeps the id the server assigned, so the next save targets that record.
                DetailDataInfo.PKID = Convert.ToInt64(response.Data);
            }
            // Resetting the baseline means a second Store without further edits returns NONE.
            CompanyCodeOriginalInfo = CompanyCodeInfo.DeepClone() ?? new();
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
            // Editability is restored from the edit right alone, which lifts a lock set by an
            // earlier failure.
            IsReadOnly = !((IFormDetail)this).Right_Editable;
            return TypeOfStoreResult.SAVED;

        }
        if (response?.ErrorCode == AssetDeskServiceErrorCode.DuplicateCompanyCode)
        {
            // A duplicate code sets only errorMessage, with no popup, and still falls through to
            // return ERROR.
            errorMessage = ADMasterDataRESX.DuplicateCompanyCode;
        }
        else

        if (response?.ErrorCode == AssetDeskServiceErrorCode.SecurityTokenExpiredError)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
        }
        else
        {
            // Any other failure locks the form and shows the server message.
            IsReadOnly = true;
            await PopupMessageBox.ShowError(result, response?.Message);
        }


        return TypeOfStoreResult.ERROR;
    }


    /// <summary>
    /// CSS classes for the three validated fields; they start as "text-black" and ValidateField
    /// changes them by ref.
    /// </summary>
    private string css_CompanyCodeCode = "text-black";
    private string css_CompanyCodeName = "text-black";
    private string css_Country = "text-black";

    #endregion
}
