/*
 * Shows a contract's appointments in a grid inside a detail tab and saves them in one batch when
 * the contract is new. OnParametersSetAsync builds the grid settings once per reload cycle,
 * guarded by the shared LstNotReload list on DetailDataInfo, from which OnInitializedAsync removes
 * this component's type name. For a contract without a PKID, appointments are kept in an in-memory
 * list that is handed to the grid as its data source; otherwise the grid loads them from the
 * GetByContractId request URI. Store later writes the in-memory list with the contract key once
 * the parent has one.
 */
#region
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;

#endregion

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab;

public class Contract_Overview_ListAppointment: ComponentBase
{
    #region Attributes

    /// <summary>
    /// Stays null until OnParametersSetAsync has built it, so BuildRenderTree renders nothing
    /// before then.
    /// </summary>
    GridSetting? gridSetting = null;
    [Parameter]
    public FormDetailBaseData? DetailDataInfo { get; set; }
    [Parameter]
    public bool? IsReadOnly { get; set; } = null;
    [Parameter]
    public Action<int>? CountChanged { get; set; } = null;
    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;
    /// <summary>
    /// Null when the grid loads from the server; an empty list for a new contract, which the grid
    /// fills and Store sends.
    /// </summary>
    private List<ContractAppointmentIOModel>? LstContractAppointmentInfo { get; set; } = null;
    /// <summary>
    /// Set only when the contract has no PKID; Store writes the list only while it is true.
    /// </summary>
    private bool LoadListInMemory { get; set; } = false;
    [Inject]
    private ADManagerSetHelper? ADManagerSetClassic { get; set; }
    [Inject]
    private LocalizationDataHelper? DBLocalizationData { get; set; }
    [Inject]
    private DRARIRA.AssetDesk.Controls.SaleTaxHelper? SaleTaxClassic { get; set; }
    [Inject]
    private NavigationManager? Navigation { get; set; }
    [Inject]
    private IJSRuntime? JsRuntime { get; set; }
    [Inject]
    private HttpClient? httpClient { get; set; }
    [Inject]
    private ApiHttpClientFactory? apiHttpClient { get; set; }
    #endregion

    #region Life Cycle

    /// <summary>
    /// Prepares for being initialized.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Removing the type name lets the next OnParametersSetAsync rebuild the grid when this
        // component is created again.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }
        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Handles the update if a parameter changed
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (DetailDataInfo is null) { return; }
        // Waits until IsReadOnly has been supplied, because its value is copied into the grid
        // setting.
        if (IsReadOnly is null) { return; }
        if (DetailDataInfo.LstNotReload.Contains(GetType().Name)) { return; }
        // The name is added before building, so later parameter updates skip the rebuild until the
        // entry is removed again.
        DetailDataInfo.LstNotReload.Add(GetType().Name);
        try
        {
            // Cleared on each rebuild so a server-loaded grid does not keep a list from an earlier
            // new-contract state.
            LstContractAppointmentInfo = null;
            // add new entry
            if (DetailDataInfo.PKID == null)
            {
                LoadListInMemory = true;
                LstContractAppointmentInfo = new List<ContractAppointmentIOModel>();
            }
            await Task.Run(() =>
            {
                // With a null PKID, string concatenation turns the key into an empty string, so
                // the URI ends in "GetByContractId/".
                gridSetting = new GridSetting
                {
                    Name = "ListContractAppointment",
                    SetHeaderInControl = false,
                    GridUISettingID = 1003,
                    RequestUri = "ContractAppointment/GetByContractId/" + DetailDataInfo.PKID,
                    OnCreateColumnSetting = CreateColumnSetting,
                    FormDetailSet = CreateFormTemplateSetting(),
                    OpenTreeBtn = false,
                    NewButtonRight = { 102 },
                    DeleteButtonRight = 103,
                    IsReadOnly = IsReadOnly ?? false,
                    ShowGroupPanel = false,
                    ShowSearchBox = false,
                    PageSizeSelectorVisible = false,
                    AllowPrintAndExport = false,
                    PopupEditFormCssClass = "variableTab",
                    DxGridDivStyleContainer = "overflow: overlay !important;"
                };
            }).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            // On failure the exception is only logged; gridSetting keeps whatever value it had,
            // possibly null.
            LogToFileAssetDeskContract.LOGFILE._LogToFile(e);
        }
    }

    #endregion

    #region Rendering

    /// <summary>
    /// The wrapper divs and grid are emitted only once gridSetting exists; with
    /// UseMyDataSourceOnlyIfSet the grid uses LstContractAppointmentInfo when it is set.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (gridSetting != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid grid-rows-2 gap-2 p-2 ronded-xl text-xl align-content-start h-indexDetailTab");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "p-8 overflow-hidden");
            builder.OpenComponent<DRARIRADxReportGridTValue<ContractAppointmentIOModel>>(4);
            builder.AddAttribute(5, "UseMyDataSourceOnlyIfSet", true);
            builder.AddAttribute(6, "MyDataSource", LstContractAppointmentInfo);
            builder.AddAttribute(7, "GridSet", gridSetting);
            // Wraps the Action in an EventCallback bound to this component, so the grid can report
            // its row count to the parent.
            builder.AddAttribute(9, "CountChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, CountChanged));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    #endregion

    #region Hilfsmethoden

    /// <summary>
    /// Passed to the grid as OnCreateColumnSetting; defines five columns, each 150px wide, with
    /// captions from the contract resources.
    /// </summary>
    private List<GridColumnSetting>? CreateColumnSetting(List<Dictionary<string, object?>> lstgridData,
        Dictionary<string, TypeCode> dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
    {
        GridColumnSettingList gridColumnSettingList = new(lstgridData, dicColumnTypeCode);
        gridColumnSettingList.Add("Title", ADContractRESX.Title, true, null, "150px");
        gridColumnSettingList.Add("Description", ADContractRESX.Description, true, null, "150px");
        gridColumnSettingList.Add("RemindDate", ADContractRESX.RemindDate, true, null, "150px");
        gridColumnSettingList.Add("AutoExtend", ADContractRESX.IsExtended, true, null, "150px");
        gridColumnSettingList.Add("Personalized", ADContractRESX.IsPersonalized, true, null, "150px");
        return gridColumnSettingList.LstGridColumnSetting;
    }

    /// <summary>
    /// Tells the grid which detail component edits a row, which key field identifies it and where
    /// deletes are sent.
    /// </summary>
    private FormDetailSetting CreateFormTemplateSetting()
    {
        FormDetailSetting formDetailSetting = new()
        {
            RequestDeleteUri = "ContractAppointment",
            PKName = "ContractAppointmentID",
            FormDetailType = typeof(DetailContractAppointment),
            FormDetailCaptionNew = ADContractRESX.NewContractAppointment,
            FormDetailCaptionEdit = ADContractRESX.EditContractAppointment
        };

        return formDetailSetting;
    }

    /// <summary>
    /// Store
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        // Only a new contract's in-memory list needs saving; any other case returns
        // NotNeccessarySave.
        if (LoadListInMemory && LstContractAppointmentInfo != null)
        {
            foreach (var vARI in LstContractAppointmentInfo)
            {
                // Each appointment gets the parent key, e.g. PKID 42 sets every ContractID to 42;
                // a null PKID is converted to 0 before the check below.
                vARI.ContractID = Convert.ToInt32(DetailDataInfo?.PKID);
            }
            // A missing id or an id of 0 means the contract has no usable key yet, so nothing is
            // sent and the caller gets NotSaved.
            if (DetailDataInfo?.PKID == null || DetailDataInfo.PKID == 0)
            {
                return TypeOfStoreResult.NotSaved;
            }

            HttpClient authenticatedClient = await apiHttpClient.GetAuthenticatedClient();
            // The PUT task is passed unawaited to GetFromJsonAsync, which produces the
            // JsonResponse for the whole list.
            Task<HttpResponseMessage> responsePutAsListAsync = authenticatedClient.PutAsJsonAsync(
                requestUri: "ContractAppointment/PutAsList", value: LstContractAppointmentInfo);
            JsonResponse jsonResponsePutAsListAsync =
                await apiHttpClient.GetFromJsonAsync<JsonResponse>(responsePutAsListAsync);
            if (jsonResponsePutAsListAsync?.IsSuccess == true)
            {
                return TypeOfStoreResult.SuccessSaved;
            }

            // On Unauthorized the stored token is removed and a full page load goes to the login
            // redirect route.
            if (jsonResponsePutAsListAsync?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Any other failure is shown to the user with the response and the server's
                // message.
                await PopupMessageBox.ShowError(
                    responsePutAsListAsync,
                    jsonResponsePutAsListAsync?.Message);
            }

            // Both failure branches end here, so the caller always sees NotSaved after an
            // unsuccessful PUT.
            return TypeOfStoreResult.NotSaved;
        }

        return TypeOfStoreResult.NotNeccessarySave;
    }

    #endregion
}
