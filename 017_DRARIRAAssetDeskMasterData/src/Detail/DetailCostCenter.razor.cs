using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text;
using RESX = DRARIRA.AssetDesk.MasterData.Resources;

namespace DRARIRA.AssetDesk.MasterData.Detail;

public partial class DetailCostCenter : DRARIRAEditFormTemplateAPI, IFormDetail
{
    #region Inject

    [Inject]
    LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }

    #endregion  Inject

    #region Parameter

    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    #endregion  Parameter

    #region CascadingParameter
    [CascadingParameter]
    DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    [CascadingParameter]
    List<int> IFormDetail.RightsList { get; set; }

    bool IFormDetail.Right_Readable { get; set; } = false;

    bool IFormDetail.Right_Editable { get; set; } = false;
    #endregion CascadingParameter

    #region Properties
    protected string errorMessage;

    private CostCenterIOModel CostCenterInfo { get; set; } = new CostCenterIOModel();
    private CostCenterIOModel CostCenterOriginalInfo { get; set; } = new CostCenterIOModel();
    private bool SelectFirstEntryCompanyCode { get; set; } = false;

    /// <summary>
    /// Starts read-only until the rights have been checked.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;
    private string css_Name = "text-black";
    private string css_CompanyCode = "text-black";

    private DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData.DRARIRAComboBoxCompanyCode drariraComboBoxCompanyCode {get; set; }

    #endregion  Properties

    #region Overrides
    protected override async Task OnInitializedAsync()
    {
        // Wichtig! Es kann vorkommen, dass dieses Form ein zweites mal aufgeruft wird, obwohl es schon mal im aktuellem Browserfenster ein zweites mal aufgerufen wurde.
        // Normalerweise müsste es dann das cached sein. Es ist aber teilweise so, dass das Form bei der 2. Öffnung nochmal neu aufgerufen wird. Somit wird der komplette Code 2 mal abgearbeitet.
        // Wir haben die Rightslist, die Informationen werden 2x geholt und die Rights 2x geprüft.
        // Deshalb nun den 2-ten Lauf entfernen...
        if (DetailDataInfo != null)
        {
            // Removing the name here means the load in OnParametersSetAsync runs again for each
            // newly created instance of this form.
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);                               
            }
        }

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Does nothing until both DetailDataInfo and RightsList are set. The name is added before any
    /// await, so repeated parameter sets on the same instance skip the load and rights check.
    /// </summary>
    protected async override Task OnParametersSetAsync()
    {
        // Ausgeführt, wenn die Rights geladen sind.
        if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null)
        {
            // Wichtig! Es kann vorkommen, dass dieses Form ein zweites mal aufgeruft wird, obwohl es schon mal im aktuellem Browserfenster ein zweites mal aufgerufen wurde.
            // Normalerweise müsste es dann das cached sein. Es ist aber teilweise so, dass das Form bei der 2. Öffnung nochmal neu aufgerufen wird. Somit wird der komplette Code 2 mal abgearbeitet.
            // Wir haben die Rightslist, die Informationen werden 2x geholt und die Rights 2x geprüft.
            // Um dem entgegenzuwirken, haben wird ein Array im BLL, welches die Formnamen beinhaltet von denen der Code bereits einmal abgearbeitet wurde.
            // Nur wenn es noch nicht im Array drinnen steht, wird der Code ausgeführt und anschließenden der Name in das Array gelegt.
            // In dem Array, für jede Session, landen immer nur die Formnamen bis der Schreibvorgang beendet ist. Sobald ein weiterer Schreibvorgang abgeschlossen wird, wird das Array wieder gelöscht
            if (!DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                // Name des Forms hinterlegen
                DetailDataInfo.LstNotReload.Add(GetType().Name);

                await CheckRights();

                // Flag IsReadOnly im Detail setzen
                IsReadOnly = ((IFormDetail)this).Right_Editable == false || DetailDataInfo.DemoMode == true;               

                // A null PKID means a new record: nothing is loaded and the company code combo
                // selects its first entry.
                if (DetailDataInfo.PKID == null)
                {
                    // Es wird ein neuer Datensatz angelegt.

                    SelectFirstEntryCompanyCode = true;
                }
                else
                {
                    // Es wird ein bestehender Datensatz geladen

                    HttpClient httpClient = await GetAuthenticatedClient(apiHttpClient);

                    // The request task is passed unawaited to the helper, and the same task is
                    // handed to ShowError on failure.
                    Task<HttpResponseMessage> httpResponse = httpClient.GetAsync($"CostCenter/{DetailDataInfo.PKID}");
                    JsonResponse<CostCenterIOModel>? jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<CostCenterIOModel>>(httpResponse);

                    if (jsonResponse?.IsSuccess == true)
                    {
                        CostCenterInfo = jsonResponse.Data != null ? jsonResponse.Data : new CostCenterIOModel();
                        // This copy is the baseline that Store and Cancel compare against, so
                        // edits to CostCenterInfo must not reach it.
                        CostCenterOriginalInfo = CostCenterInfo.DeepClone() ?? new CostCenterIOModel();                        
                    }
                    else if (jsonResponse is not null && jsonResponse.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        // Token ungültig. Wir müssen den Anwender ausloggen und zur Loginseite navigieren.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        // Passing true forces a full browser reload instead of client-side
                        // routing.
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        // Any other failure locks the form so that data that failed to load cannot
                        // be edited.
                        IsReadOnly = true;
                        await PopupMessageBox.ShowError(httpResponse, jsonResponse?.Message);
                    }
                }
            }
        }
    }
    #endregion Overrides

    #region Methods

    /// <summary>
    /// Der ausgewählte Eintrag des CompanyCodes ändert dem barbeiteten Wert im CostCenterModel.
    /// </summary>
    private void OnValueCompanyCodeChanged(int? value)
    {
        // Keeps the model in sync alongside the binding.
        CostCenterInfo.CompanyCodeID = value;
    }

    [CascadingParameter]
    EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    public async Task<TypeOfStoreResult> Store()
    {
        // Returns before validation, so an untouched record with empty required fields reports no
        // errors.
        if (DataIsChangedHelper.HasPropItemChanged(CostCenterInfo, CostCenterOriginalInfo) == false)
        {
            // Es wurden keine Daten gespeichert, da keine Änderungen am Datensatz vorgenommen wurden.
            // Die Info ist so nicht ganz korrekt, da der Anwender gar nichts ändern konnte. Er konnte nur die Daten durchklicken.
            return TypeOfStoreResult.NotSavedUnchanged; // 2; 
        }

        // Clears an earlier duplicate message so it does not stay on screen after the next
        // attempt.
        errorMessage = string.Empty;

        // Das drariraComboBoxCompanyCode.Value wird der Variablen CompanyCodeID zugewiesen.
        // Wenn keine Selektion vorhanden ist, soll der Anwender benachrichtigt werden.
        if (CostCenterInfo.CompanyCodeID == null)
        {
            // Falls back to the combo box's current value, for example the first entry it selected
            // on its own for a new record.
            CostCenterInfo.CompanyCodeID = drariraComboBoxCompanyCode?.Value;
        }

        StringBuilder sb = new StringBuilder();

        // -----------------------------------------------------------------------------------------------------------------

        // Pflichtfeldprüfung

        ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(CostCenterInfo.CostCenterName), RESX.ADMasterDataRESX.CostCenterNameFull, ref css_Name,sb);
        // An ID of 0 counts as no company code, the same as null.
        ValidateFieldHelper.ValidateField(CostCenterInfo.CompanyCodeID == null || CostCenterInfo.CompanyCodeID == 0, RESX.ADMasterDataRESX.CompanyCode, ref css_CompanyCode, sb);


        // If any required field is missing, nothing is sent and the method ends with NotSaved.
        if (sb.Length > 0)
        {
            await PopupMessageBox.Show("Asset.Desk WEB", sb.ToString(), DRARIRAPopupMessageBox.ButtonOk);            
        }
        else
        {
            HttpClient httpClient = await GetAuthenticatedClient(apiHttpClient);

            Task<HttpResponseMessage> httpResponse = httpClient.PutAsJsonAsync("CostCenter/StoreFullInfo", CostCenterInfo);
            JsonResponse? jsonResponse = await  apiHttpClient.GetFromJsonAsync<JsonResponse>(httpResponse);

            if (jsonResponse?.IsSuccess == true)
            {
                // Only a boxed long is taken as the stored key. Any other Data type leaves PKID
                // unchanged.
                if(DetailDataInfo != null && jsonResponse.Data != null && jsonResponse.Data is long)
                {
                    DetailDataInfo.PKID = Convert.ToInt64(jsonResponse.Data);
                }
                CostCenterOriginalInfo = CostCenterInfo.DeepClone() ?? new CostCenterIOModel();

                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
                // After a successful save, read-only depends only on the edit right.
                IsReadOnly = !((IFormDetail)this).Right_Editable;

                return TypeOfStoreResult.SavedSuccessfully; // 1;
            }
            else
            {
                // A duplicate is shown in the inline error box instead of a popup, and the form
                // stays editable.
                if (jsonResponse is not null && jsonResponse.ErrorCode == 633) // Duplicate
                {
                    errorMessage = RESX.ADMasterDataRESX.DuplicateCostCenter;
                }
                else if (jsonResponse is not null && jsonResponse.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // Token ungültig. Wir müssen den Anwender ausloggen und zur Loginseite navigieren.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(httpResponse, jsonResponse?.Message);
                }
            }            
        }

        // Reached after a validation failure or a failed save.
        return TypeOfStoreResult.NotSaved; // 0;
    }

    [CascadingParameter]
    DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    /// <summary>
    /// Uses the same pair of values as Store, so unsaved changes are detected the same way.
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel() => await EditFormWarningDataChanged.CheckForDataChangedAsync(CostCenterInfo, CostCenterOriginalInfo);

    public Task CheckRights()
    {
        // With no rights list, both flags keep their previous values, which start as false.
        if (((IFormDetail)this).RightsList is null)
        {
            return Task.CompletedTask;
        }

        ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(40);
        ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(117);

        return Task.CompletedTask;
    }

    #endregion  Methods
}
