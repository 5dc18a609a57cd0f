/*
 * Shows the employees assigned to a contract in a grid tab and saves additions and removals. When
 * the contract already has a key, the grid loads its assignments from the API, and each Add or
 * Remove click sends one PUT right away and then reloads the grid. When there is no key yet, picks
 * are kept in an in-memory list, and Store later sends them as additions. currentEmployeeList
 * holds a copy of the grid rows. Add uses it to skip duplicates, and Remove uses it to turn
 * employee IDs into assignment IDs.
 */
using System.Net.Http.Json;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;


namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab;

public partial class Contract_Assignment_ListEmployee : ComponentBase
{
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;
    [Inject] private SaleTaxHelper SaleTaxClassic { get; set; } = null!;

    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    [Inject] private HttpClient httpClient { get; set; } = null!;
    /// <summary>
    /// Supplies the authenticated client that StoreInternal uses for the PUT request.
    /// </summary>
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

    /// <summary>
    /// PKID decides whether changes go to the server at once or wait in memory. LstNotReload is
    /// shared with the parent and marks tabs whose grid settings are already built.
    /// </summary>
    [Parameter] public FormDetailBaseData? DetailDataInfo { get; set; }
    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    [CascadingParameter] private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

    [Parameter] public Action<int>? CountChanged { get; set; }

    /// <summary>
    /// While this is null, OnParametersSetAsync stops early and builds no grid settings. Only an
    /// explicit false enables the Add button and the right to enable Remove.
    /// </summary>
    [Parameter] public bool? IsReadOnly { get; set; }

    private DRARIRADxReportGridTValue<ContractAssignEmployeeSelectListItem>? DxReportGridEmployee { get; set; }
    /// <summary>
    /// Popup whose ShowPopup returns the picked employees; while it is null, Add does nothing.
    /// </summary>
    private SearchEmployee? RE_PopUp;
    /// <summary>
    /// Holds the pending assignments only when the contract has no key; it is reset to null on each
    /// rebuild otherwise, which makes Store return NotExecuted.
    /// </summary>
    private List<ContractAssignEmployeeSelectListItem> LstContractEmployeeInfo { get; set; } = null!;

    /// <summary>
    /// Copy of the grid rows, used to skip duplicates on add and to find assignment IDs on remove.
    /// </summary>
    private List<ContractAssignEmployeeSelectListItem> currentEmployeeList = new List<ContractAssignEmployeeSelectListItem>();

    /// <summary>
    /// Set to true only when the contract has no key; this selects the deferred in-memory mode.
    /// </summary>
    private bool LoadListInMemory { get; set; }
    private GridSetting gridSetting = null!;

    protected override async Task OnInitializedAsync()
    {
        // Clears this tab's mark so the first parameter pass of a new instance rebuilds the grid
        // settings.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        if (DetailDataInfo == null) return;
        if (IsReadOnly == null) return;

        // The copy is refreshed on every parameter pass, before the reload guard, but only when
        // the grid has rows. An empty grid leaves the previous copy in place.
        if (DxReportGridEmployee != null && DxReportGridEmployee.CurrentDataList != null &&
            DxReportGridEmployee.CurrentDataList.Count > 0)
        {
            currentEmployeeList?.Clear();
            foreach (var item in DxReportGridEmployee.CurrentDataList)
            {
                currentEmployeeList?.Add(item);
            }
        }

        // Settings are built once per mark; a later pass with the name already present stops here.
        if (DetailDataInfo.LstNotReload.Contains(GetType().Name)) return;

        DetailDataInfo.LstNotReload.Add(GetType().Name);

        try
        {
            // Cleared first so that, with a key present, Store sees null and does not resend rows
            // that the server already holds.
            LstContractEmployeeInfo = null!;

            if (!DetailDataInfo.PKID.HasValue)
            {
                LoadListInMemory = true;
                LstContractEmployeeInfo = new List<ContractAssignEmployeeSelectListItem>();
            }


            await Task.Run(() =>
            {
                gridSetting = new GridSetting()
                {
                    Name = "ListContractEmployee",
                    SetHeaderInControl = false,
                    GridUISettingID = 1012,
                    RequestUri =
                        $"ContractAssignment/GetByAssignRefTypeAndContractID/5/{DetailDataInfo.PKID}",
                    OnCreateColumnSetting = CreateColumnSetting,
                    OpenTreeBtn = false,
                    ShowGroupPanel = false,
                    ShowSearchBox = false,
                    PageSizeSelectorVisible = false,
                    AllowPrintAndExport = false,
                    DxGridDivClass = "grid-class",
                    DxGridDivStyle = "height:100%;width: 399%;overflow: overlay;",
                    PKNameForSelection = nameof(ContractAssignEmployeeSelectListItem.ContractAssignmentID),

                    ToolbarSet = new ToolbarSetting()
                    {
                        Items = new List<ToolbarItemSetting>()
                        {
                            new ToolbarItemSetting
                            {
                                // Add is enabled only for explicit non-read-only mode. Remove
                                // below is enabled by selection, subject to the same right.
                                Text = ADContractRESX.Add,
                                Enabled = IsReadOnly == false,
                                BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,
                                    async (e) =>
                                    {
                                        await ButtonAddClick();
                                    }),
                            },
                            new ToolbarItemSetting
                            {
                                Text = ADContractRESX.Remove,
                                AutoEnableBySelectionChanged = true,
                                HasRightToAutoEnable = IsReadOnly == false,
                                BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,
                                    async (e) =>
                                    {
                                        await ButtonRemoveClick();
                                    }),
                            },
                        }
                    }
                };
            }).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Callback the grid calls to build its columns from the loaded data. It adds six visible
    /// employee columns, each at least 150px wide.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(
        List<Dictionary<string, object>> lstgridData,
        Dictionary<string, System.TypeCode> dicColumnTypeCode = null,
        object lstUserDefInfosSettingIOModel = null)
    {
        GridColumnSettingList gridSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

        gridSetting.Add(nameof(ContractAssignEmployeeSelectListItem.Name),
            ADContractRESX.Name,
            isVisible: true,
            minWidth: "150px");
        gridSetting.Add(nameof(ContractAssignEmployeeSelectListItem.Prename),
            ADContractRESX.Prename,
            isVisible: true,
            minWidth: "150px");
        gridSetting.Add(nameof(ContractAssignEmployeeSelectListItem.Department),
            ADContractRESX.Department,
            isVisible: true,
            minWidth: "150px");
        gridSetting.Add(nameof(ContractAssignEmployeeSelectListItem.Phone),
            ADContractRESX.Phone,
            isVisible: true,
            minWidth: "150px");
        gridSetting.Add(nameof(ContractAssignEmployeeSelectListItem.Mobile),
            ADContractRESX.Mobile,
            isVisible: true,
            minWidth: "150px");
        gridSetting.Add(nameof(ContractAssignEmployeeSelectListItem.EMail),
            ADContractRESX.EMail,
            isVisible: true,
            minWidth: "150px");

        return gridSetting.LstGridColumnSetting;
    }

    /// <summary>
    /// Saves the deferred assignments once the parent has a key. For example, pending employees 7
    /// and 9 with PKID 42 become two models with AssignRefID 7 and 9, type 5 and ContractID 42. In
    /// persisted mode it returns NotExecuted, because those changes were already sent.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        if (LoadListInMemory && LstContractEmployeeInfo != null)
        {
            if (DetailDataInfo?.PKID is null) return TypeOfStoreResult.NoSave;

            var tmpcontractEmployeeAssignList = LstContractEmployeeInfo
                .Select(item => new ContractAssignmentIOModel()
                {
                    AssignRefID = item.EmployeeID,
                    AssignRefType = 5,
                    LastUpdate = DateTime.Now,
                })
                .ToList();

            foreach (var x in tmpcontractEmployeeAssignList)
            {
                // The key is copied into each model after the projection; the null check above
                // guarantees it has a value here.
                x.ContractID = Convert.ToInt32(DetailDataInfo?.PKID);
            }

            return await StoreInternal(tmpcontractEmployeeAssignList);
        }

        return TypeOfStoreResult.NotExecuted;
    }

    /// <summary>
    /// Sends additions and deletions together in one PUT. When both lists are null, nothing is sent
    /// and the result is Saved.
    /// </summary>
    private async Task<TypeOfStoreResult> StoreInternal(
        List<ContractAssignmentIOModel>? addedEmployeeList = null,
        List<int>? deletedEmployeeList = null)
    {
        if (addedEmployeeList != null || deletedEmployeeList != null)
        {
            ContractAssignmentUpdateModel contractAssignmentUpdateModel = new ContractAssignmentUpdateModel();
            contractAssignmentUpdateModel.contractAssignmentList_Add = addedEmployeeList;
            contractAssignmentUpdateModel.contractAssignmentList_Delete = deletedEmployeeList;

            var client = await apiHttpClient.GetAuthenticatedClient(false);
            // The task is not awaited here; GetFromJsonAsync awaits it and reads the JsonResponse
            // body.
            var putTask = client.PutAsJsonAsync("ContractAssignment/PutAsList", contractAssignmentUpdateModel);


            JsonResponse? dataResult = (await apiHttpClient.GetFromJsonAsync<JsonResponse>(putTask!))!;

            if (dataResult?.IsSuccess == true)
            {
                // Clears the caller's list on success, so a repeated call with the same list sends
                // nothing new.
                addedEmployeeList?.Clear();
                return TypeOfStoreResult.Saved;
            }

            // An unauthorized response removes the stored token and forces a full reload to the
            // login redirect.
            if (dataResult != null && dataResult.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Any other failure shows the response message together with the request task in
                // an error popup.
                await PopupMessageBox.ShowError(putTask, dataResult?.Message);
            }

            return TypeOfStoreResult.NoSave;
        }

        return TypeOfStoreResult.Saved;
    }

    /// <summary>
    /// Adds the employees picked in the popup. In persisted mode it saves them at once; in memory
    /// mode it only appends them to the pending list.
    /// </summary>
    private async Task ButtonAddClick()
    {
        if (DxReportGridEmployee == null) return;

        if (DxReportGridEmployee.CurrentDataList != null && RE_PopUp != null)
        {
            List<ContractAssignEmployeeSelectListItem> selectedEmployees = await RE_PopUp.ShowPopup();

            if (selectedEmployees != null && selectedEmployees.Count > 0)
            {
                List<ContractAssignmentIOModel>? addedEmployeeList = new List<ContractAssignmentIOModel>();

                foreach (var item in selectedEmployees)
                {
                    // Employees already in the grid copy are skipped. In memory mode the copy also
                    // reflects grid rows, so both checks apply there.
                    if (currentEmployeeList != null && !currentEmployeeList.Where(x => x.EmployeeID == item.EmployeeID)
                            .Any())
                    {
                        addedEmployeeList?.Add(new ContractAssignmentIOModel()
                        {
                            AssignRefID = item.EmployeeID,
                            AssignRefType = 5,
                            ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                            LastUpdate = DateTime.Now,
                        });
                    }

                    // Keeps the pending list free of duplicate EmployeeIDs.
                    if (LoadListInMemory && LstContractEmployeeInfo != null &&
                        !LstContractEmployeeInfo.Where(x => x.EmployeeID == item.EmployeeID).Any())
                    {
                        LstContractEmployeeInfo?.Add(item);
                    }
                }

                // The add list is never null here, so a PUT goes out even when every pick was a
                // duplicate and the list is empty.
                if (!LoadListInMemory)
                {
                    switch (await StoreInternal(addedEmployeeList))
                    {
                        case TypeOfStoreResult.Saved:
                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                                { ShowSavedDataSuccess = true });
                            // After a successful save the grid is reloaded and the copy is rebuilt
                            // from it, so the new assignment IDs become available to Remove.
                            await DxReportGridEmployee.LoadDataFromAPI(false, false);
                            if (DxReportGridEmployee.CurrentDataList != null)
                                currentEmployeeList = DxReportGridEmployee.CurrentDataList.ToList();
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the selected employees. In persisted mode it sends their assignment IDs for
    /// deletion; in memory mode it drops them from the pending list.
    /// </summary>
    private async Task ButtonRemoveClick()
    {
        if (DxReportGridEmployee == null) return;

        // A single SelectedDataItem must exist, but the full SelectedDataItems set is what gets
        // processed.
        if (DxReportGridEmployee.SelectedDataItem != null && currentEmployeeList != null)
        {
            List<ContractAssignEmployeeSelectListItem>? selectedEmployees = DxReportGridEmployee.SelectedDataItems
                ?.OfType<ContractAssignEmployeeSelectListItem>()
                .ToList();

            if (selectedEmployees != null && selectedEmployees.Count > 0)
            {
                List<int>? deletedEmployeeList = new List<int>();

                List<int> selectedItemId =
                    selectedEmployees?.Select(x => x.EmployeeID)?.ToList()!;
                // Maps each selected EmployeeID to its ContractAssignmentID through the copy.
                // Employees missing from the copy produce no deletion.
                foreach (var item in currentEmployeeList)
                {
                    if (selectedItemId.Contains(item.EmployeeID))
                    {
                        deletedEmployeeList?.Add(item.ContractAssignmentID);
                    }
                }

                // The copy is trimmed before the server answers. If the save fails, the rows stay
                // out of the copy until a later parameter pass copies the grid again.
                currentEmployeeList.RemoveAll(x => selectedItemId.Contains(x.EmployeeID));

                if (!LoadListInMemory)
                {
                    switch (await StoreInternal(null, deletedEmployeeList))
                    {
                        case TypeOfStoreResult.Saved:
                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                                { ShowSavedDataSuccess = true });
                            await DxReportGridEmployee.LoadDataFromAPI(false, false);
                            break;
                    }
                }
                else if (LoadListInMemory)
                {
                    // Rebuilds the pending list without the selected employees as a deep-cloned
                    // new list.
                    LstContractEmployeeInfo = LstContractEmployeeInfo
                        .Where(x => !selectedItemId.Contains(x.EmployeeID)).ToList().DeepClone();
                    // Raises the grid's selection-changed event with no item after the list
                    // changes.
                    DxReportGridEmployee.DoSelectedDataItemChanged_RaiseEvent(null, true);
                }
            }
        }
    }
}
