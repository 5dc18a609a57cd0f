/*
 * Edits one Active Directory domain connection setting in a Blazor form: it loads the record by
 * key, lets the user test the connection, validates and saves changes, and warns on cancel when
 * data differ. Loading fills a working model and a deep-cloned original, and Store and Cancel
 * compare the two to detect edits. Loading and saving handle an unauthorized API response the same
 * way: the access token is removed from local storage and the browser is sent to the login
 * redirect with a full reload.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Options.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;
using DevExpress.Blazor;
using DRARIRA.ActiveDirectory;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.ActiveDirectory;

public partial class ConnectionDetail : DRARIRAEditFormTemplateAPI, IFormDetailBase
{

    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; } = default!;

    ///
    /// ActiveDirectory connection parameters Start
    ///
    private ADLoaderSettingsDomainIOModel ADLoaderSettingsDomain = new ADLoaderSettingsDomainIOModel();
    /// <summary>
    /// Snapshot taken right after loading, and the baseline for change detection in Store and
    /// Cancel, so it must be reset whenever the working model is replaced.
    /// </summary>
    private ADLoaderSettingsDomainIOModel ADLoaderSettingsDomainOriginal = new ADLoaderSettingsDomainIOModel();
    /// <summary>
    /// Masked text built from the stored password's length so the form need not show the real
    /// password.
    /// </summary>
    private string Password_Secured = string.Empty;
    private string ErrorTestConnection = "";

    //DataIsChanged
    private string css_ADDomain = "text-black";
    /// <summary>
    /// These css values are updated through ref by ValidateFieldHelper in Store to mark invalid
    /// fields; user and password go back to "text-black" when impersonation applies.
    /// </summary>
    private string css_ADUser = "text-black";
    private string css_ADPassword = "text-black";


    //Info Popup
    private bool IsConnectionOk = false;
    private bool ShowInfoModal = false;  // controls whether info modal is visible


    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
    protected override async Task OnParametersSetAsync()
    {
        // The type name is recorded before anything else, so later parameter updates never fetch
        // again; with a null PKID the name is still recorded and the form keeps its empty new
        // model.
        if (DetailDataInfo is not null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Add(GetType().Name);
            if (DetailDataInfo.PKID is null)
            {
                return;
            }
            var httpClient = await GetAuthenticatedClient(apiHttpClient);
            // The request task is passed unawaited to GetFromJsonAsync and is also handed to
            // ShowError when the load fails.
            var response = httpClient.GetAsync($"ADLoaderSettingsDomain/{DetailDataInfo.PKID}");
            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADLoaderSettingsDomainIOModel>>(response);
            if (jsonResponse?.Data is not null && jsonResponse?.IsSuccess == true)
            {
                ADLoaderSettingsDomain = jsonResponse.Data;
                ADLoaderSettingsDomainOriginal = ADLoaderSettingsDomain.DeepClone() ?? new ADLoaderSettingsDomainIOModel();
                // The length passed to PreFill is 0 for an empty password, the password length
                // otherwise, and null when the password itself is null.
                Password_Secured = STRFunctCommonFunct.PreFill(Password_Secured, ADLoaderSettingsDomain.ADPassword == string.Empty ? 0 : ADLoaderSettingsDomain?.ADPassword?.Length, "*");
            }
            else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
            {
                // Clearing the token before the forced navigation means the login page starts
                // without a stored session.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);
            }
        }
    }
    private async Task TestConnection_Click() {
        if (ADLoaderSettingsDomain is not null)
        {
            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments
            {
                Visible = true,
            });
            // The test runs synchronously on the current model; a null IsImpersonation counts as
            // false and null text fields are sent as empty strings.
            IsConnectionOk = ModActiveDirectory.TestConnection(ADLoaderSettingsDomain.ADDomain ?? string.Empty,
                                                   ADLoaderSettingsDomain.ADServer ?? string.Empty,
                                                   ADLoaderSettingsDomain.IsImpersonation.GetValueOrDefault(),
                                                   ADLoaderSettingsDomain.ADUserName ?? string.Empty,
                                                   ADLoaderSettingsDomain.ADPassword ?? string.Empty,
                                                   out ErrorTestConnection);

            // Whatever the test result, the message becomes the resource failure text, a newline,
            // then the text returned through the out parameter.
            ErrorTestConnection = ADOptionsRESX.ADConnectionFailed + Environment.NewLine + ErrorTestConnection;
            // Sent with default values after the test, unlike the Visible = true arguments sent
            // before it.
            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
        }
        // The info modal opens even when the model is null and no test ran.
        ShowInfoModal = true;
    }

    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    public async Task<TypeOfStoreResult> Store()
    {

        // With no property changed, no validation, message or request happens.
        if (!DataHelper.HasPropItemChanged(ADLoaderSettingsDomain, ADLoaderSettingsDomainOriginal))
        {
            return TypeOfStoreResult.NoChangeToSave;
        }
        var ErrorMSG = new StringBuilder();
        ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(ADLoaderSettingsDomain.ADDomain), ADOptionsRESX.Domain, ref css_ADDomain, ErrorMSG);
        // A null IsImpersonation does not match "is false", so here null skips user and password
        // checks, while TestConnection treats null as false.
        if (ADLoaderSettingsDomain.IsImpersonation is false)
        {
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(ADLoaderSettingsDomain.ADUserName), ADOptionsRESX.User, ref css_ADUser, ErrorMSG);
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(ADLoaderSettingsDomain.ADPassword), ADOptionsRESX.ADPassword, ref css_ADPassword, ErrorMSG);
        }
        else
        {
            css_ADUser = "text-black";
            css_ADPassword = "text-black";
        }

        // Each failed field has added its text to ErrorMSG, so all problems are shown in one
        // message box.
        if (ErrorMSG.Length > 0)
        {
            await PopupMessageBox.Show("Asset.Desk WEB", ErrorMSG.ToString(), DRARIRAPopupMessageBox.ButtonOk);
            return TypeOfStoreResult.Fail;
        }

        var httpClient = await GetAuthenticatedClient(apiHttpClient);

        // The whole working model is sent with PUT; the key travels inside the body rather than in
        // the route.
        var response = httpClient.PutAsJsonAsync("ADLoaderSettingsDomain", ADLoaderSettingsDomain);
        var jsonResponse = await this.apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

        if (jsonResponse?.IsSuccess == true)
        {
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
            {
                ShowSavedDataSuccess = true
            });
            return TypeOfStoreResult.Succeeded;
        }
        else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            await this.PopupMessageBox.ShowError(response, jsonResponse?.Message);
        }

        // Unauthorized and other errors both end here as Fail after their handling.
        return TypeOfStoreResult.Fail;
    }

    [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    public async Task<TypeOfCancelResult> Cancel()
    {
        // The cascading warning component compares the working model with the original and decides
        // the cancel result.
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(ADLoaderSettingsDomain, ADLoaderSettingsDomainOriginal);

    }

    private DxPopup InfoPopup { get; set; } = null!;

    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    [Inject] private HttpClient httpClient { get; set; } = null!;
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
    
    /// <summary>
    /// Only hides the modal; the test result and message stay for the next display.
    /// </summary>
    private void ButtonCloseClick()
    {
        ShowInfoModal = false;
    }
}
