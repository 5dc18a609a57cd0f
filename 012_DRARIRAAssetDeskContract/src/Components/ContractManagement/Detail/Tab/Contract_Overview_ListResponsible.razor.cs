/*
 * Manages the ordered list of employees assigned as responsibles of one contract in a detail tab,
 * shown in a report grid whose settings and toolbar are built in OnParametersSetAsync. It works in
 * two modes. For a saved contract (PKID set), each Add, Remove, Up and Down click sends a PUT with
 * added, updated or deleted assignment rows through StoreInternal and then reloads the grid from
 * the API. For a new contract (PKID null), LoadListInMemory is set and changes stay in
 * LstContractResponsibleInfo until the owning form calls Store, once the contract record exists.
 * The shared DetailDataInfo.LstNotReload, keyed by this type's name, decides whether grid setup
 * runs again, and 1-based SortNo values drive both the arrow swaps and CheckButtonsEnableability.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text.Json;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    /// <summary>
    /// Code behind file for a razor page for listing the responsibles of a contract.
    /// </summary>
    public partial class Contract_Overview_ListResponsible : ComponentBase
    {
        /// <summary>
        /// Copy of the grid rows ordered by SortNo; Add uses it to skip employees already assigned
        /// and to number new rows, while Remove and the arrow buttons change SortNo on its items.
        /// </summary>
        private List<ContractAssignEmployeeSelectListItem> currentResponsibleList = [];
        /// <summary>
        /// Built in OnParametersSetAsync and handed to the grid; it carries the request URI, column
        /// callback, selection callback and toolbar.
        /// </summary>
        private GridSetting gridSetting;
        /// <summary>
        /// Row that CheckButtonsEnableability tests; set by the grid's selection callback and by
        /// the arrow buttons, so the enabled state follows the moved row.
        /// </summary>
        private ContractAssignEmployeeSelectListItem selectedResponsibleItem;
        /// <summary>
        /// Up and Down items are kept as fields so CheckButtonsEnableability can change their
        /// Enabled flag after the toolbar was built.
        /// </summary>
        private ToolbarItemSetting toolbarItemSettingBtnUp;
        private ToolbarItemSetting toolbarItemSettingBtnDown;
        /// <summary>
        /// Initial Enabled and AutoEnableBySelectionChanged values for the arrow items when the
        /// toolbar is built; afterwards CheckButtonsEnableability sets Enabled directly.
        /// </summary>
        private bool UpEnable = false;
        private bool DownEnable = false;
        /// <summary>
        /// Employee search popup; ButtonAddClick awaits ShowPopup on it and does nothing while it
        /// is null.
        /// </summary>
        private SearchResponsibleEmployee RE_PopUp;

        /// <summary>
        /// Form data in which the list is displayed
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Sets the entire list to <see cref="GridSetting.IsReadOnly"/>
        /// </summary>
        [Parameter]
        public bool? IsReadOnly { get; set; }

        /// <summary>
        /// Shows a toast notification on top right 
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Callback method to trigger grid/list count
        /// </summary>
        [Parameter]
        public Action<int> CountChanged { get; set; }

        /// <summary>
        /// Handles messageboxes
        /// </summary>
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private SaleTaxHelper SaleTaxClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Used to remove the stored access token before redirecting to login when the API answers
        /// Unauthorized.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        /// <summary>
        /// Supplies the authenticated client and the JSON reading of the response used by
        /// StoreInternal.
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Grid instance whose CurrentDataList, SelectedDataItem(s) and LoadDataFromAPI supply the
        /// rows and refresh them after a save; every handler returns early while it is null.
        /// </summary>
        private DRARIRADxReportGridTValue<ContractAssignEmployeeSelectListItem> DxReportGridResponsible { get; set; }
        /// <summary>
        /// Pending responsibles of a new contract in memory mode; Store turns each entry into an
        /// insert row. Set to an empty list when PKID is null and to null after a successful Store.
        /// </summary>
        private List<ContractAssignEmployeeSelectListItem> LstContractResponsibleInfo { get; set; }
        /// <summary>
        /// True while the contract has no PKID; switches the handlers from immediate saves to
        /// editing LstContractResponsibleInfo, and is cleared by a successful Store.
        /// </summary>
        private bool LoadListInMemory { get; set; }

        /// <summary>
        /// Removes this type's name from the shared LstNotReload when present, so the first
        /// OnParametersSetAsync of this instance builds the grid settings.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Remove from DetailDataInfo.LstNotReload, if exists, to make first reload happen
            if (DetailDataInfo is not null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs on every parameter change; it refreshes currentResponsibleList and the arrow state
        /// each time, but builds grid settings only while this type's name is absent from
        /// LstNotReload.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Both parameters must be supplied; with IsReadOnly null nothing is built, since the
            // toolbar rights and the grid's read-only state are taken from it.
            if (DetailDataInfo is null)
            {
                return;
            }

            if (IsReadOnly is null)
            {
                return;
            }

            // Keeps currentResponsibleList in step with what the grid has loaded, sorted by
            // SortNo; an empty or missing grid list leaves the previous copy.
            if (DxReportGridResponsible is not null && DxReportGridResponsible.CurrentDataList is not null
                && DxReportGridResponsible.CurrentDataList.Count > 0)
            {
                currentResponsibleList = DxReportGridResponsible.CurrentDataList.OrderBy(x => x.SortNo).ToList();
            }

            // Recomputed before the reload check, so a changed IsReadOnly updates the arrows even
            // when setup is skipped.
            CheckButtonsEnableability();

            // Name present means setup already ran and has not been reset by Store or
            // OnInitializedAsync.
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                return;
            }

            // Marked before the setup runs, so later parameter sets skip it; an exception below
            // still leaves the name in place.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            try
            {
                // New contract, doesn't have unique key (yet, can't get inserted here)
                // but there is no need to load data inside of grid, too
                LstContractResponsibleInfo = null;
                // Without a PKID nothing can be stored on the server yet, so the component
                // switches to memory mode with an empty pending list; with a PKID,
                // LstContractResponsibleInfo stays null.
                if (DetailDataInfo.PKID is null)
                {
                    LoadListInMemory = true;
                    LstContractResponsibleInfo = [];
                }

                await Task.Run(() =>
                {
                    // RequestUri embeds PKID, and interpolating a null PKID yields an empty
                    // segment; the constant 6 in it is the same AssignRefType used in every
                    // assignment row this class sends. PKNameForSelection ties row selection to
                    // ContractAssignmentID.
                    gridSetting = new GridSetting
                    {
                        Name = "ListContractResponsible",
                        SetHeaderInControl = false,
                        GridUISettingID = 1010,
                        RequestUri = $"ContractAssignment/GetByAssignRefTypeAndContractID/{6}/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OnSelectedDataItemChanged = OnSelectedChange,
                        OpenTreeBtn = false,
                        IsReadOnly = IsReadOnly ?? false,
                        ShowGroupPanel = false,
                        ShowSearchBox = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        AllowSort = false,
                        FilterMenuButtonDisplayModeGrid = GridFilterMenuButtonDisplayMode.Always,
                        DxGridDivStyleContainer = "overflow: overlay !important;",
                        PKNameForSelection = "ContractAssignmentID"
                    };

                    // Add is enabled only when IsReadOnly is exactly false; Remove is enabled by
                    // the grid according to selection, and only if the same condition grants the
                    // right.
                    gridSetting.ToolbarSet = new ToolbarSetting
                    {
                        Items =
                        [
                            new ToolbarItemSetting
                            {
                                Text = ADContractRESX.Add,
                                Enabled = IsReadOnly == false,
                                BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(
                                    this, async (e) => await ButtonAddClick())
                            },
                            new ToolbarItemSetting
                            {
                                Text = ADContractRESX.Remove,
                                AutoEnableBySelectionChanged = true,
                                HasRightToAutoEnable = IsReadOnly == false,
                                BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(
                                    this, async (e) => await ButtonRemoveClick())
                            },
                        ]
                    };

                    // The arrow items are appended after Add and Remove, so the toolbar order is
                    // Add, Remove, Up, Down.
                    toolbarItemSettingBtnUp = new ToolbarItemSetting
                    {
                        IconUrl = "./Images/Icons/DetailTabs/Up.png",
                        CssClass = "w-fit Up-Button",
                        AutoEnableBySelectionChanged = UpEnable,
                        HasRightToAutoEnable = IsReadOnly == false,
                        BeginGroup = true,
                        Enabled = UpEnable,
                        Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(
                        this, async (e) => await ButtonUpClick())
                    };

                    gridSetting.ToolbarSet.Items.Add(toolbarItemSettingBtnUp);

                    toolbarItemSettingBtnDown = new ToolbarItemSetting
                    {
                        IconUrl = "./Images/Icons/DetailTabs/Down.png",
                        CssClass = "w-fit Down-Button",
                        AutoEnableBySelectionChanged = DownEnable,
                        HasRightToAutoEnable = IsReadOnly == false,
                        BeginGroup = true,
                        Enabled = DownEnable,
                        Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(
                        this, async (e) => await ButtonDownClick())
                    };

                    gridSetting.ToolbarSet.Items.Add(toolbarItemSettingBtnDown);
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown; the name added to LstNotReload stays, so
                // later parameter sets do not repeat the setup.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Creates all needed column settings for grid
        /// </summary>
        /// <param name="lstgridData">Used if a new DataGridSetting List will be generated here</param>
        /// <param name="dicColumnTypeCode">Used to recieve information which typecodes fields have to process the grid correctly</param>
        /// <param name="lstUserDefInfosSettingIOModel">UserDefinedInfos</param>
        /// <returns></returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Called by the grid through OnCreateColumnSetting. The wrapper is seeded with the
            // grid data and type codes and then gets seven columns in display order; SortNo is
            // pinned left and sorted ascending, so the visible order follows the values the arrow
            // buttons change.
            GridColumnSettingList lstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            
            // Sort number
            lstGridColumnSetting.Add("SortNo", ADContractRESX.SortNo, true, null, "40px", true, null, null,
                GridColumnFixedPosition.Left, GridFilterMenuButtonDisplayMode.Always, GridColumnSortOrder.Ascending);

            // Name
            lstGridColumnSetting.Add("Name", ADContractRESX.Name,true,null,"150px",true);
            // Prename
            lstGridColumnSetting.Add("Prename", ADContractRESX.Prename, true, null, "150px", true);
            // Department
            lstGridColumnSetting.Add("Department", ADContractRESX.Department,true,null, "150px", true);
            // Phone
            lstGridColumnSetting.Add("Phone", ADContractRESX.Phone,true, null, "150px", true);
            // Mobile
            lstGridColumnSetting.Add("Mobile", ADContractRESX.Mobile,true, null, "150px", true);
            // EMail
            lstGridColumnSetting.Add("EMail", ADContractRESX.EMail,true, null, "150px", true);

            // Returns the wrapper's underlying list, not the wrapper itself.
            return lstGridColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Save responsibilities in list format within <see cref="TypeOfStoreResult"/>
        /// </summary>
        /// <returns></returns>
        public async Task<TypeOfStoreResult> Store()
        {
            // Called by the owning form after it saved its own data. Only memory mode has anything
            // to write; for a saved contract each click already stored its change, so the result
            // is NoChangeToStore.
            if (LoadListInMemory)
            {
                // Should not occur, but validation here as an emergency stop
                if (LstContractResponsibleInfo is null || LstContractResponsibleInfo.Count == 0)
                {
                    return TypeOfStoreResult.NoChangeToStore;
                }

                // New contract, should be the first time here after the contract's record was made
                if (DetailDataInfo?.PKID is null)
                {
                    return TypeOfStoreResult.Failed;
                }

                // Each pending item becomes an insert row keeping its SortNo; ContractID comes
                // from the PKID that now exists, so a PKID of 42 makes every row carry ContractID
                // 42.
                List<ContractAssignmentIOModel> addedResponsibleList = [];
                foreach (ContractAssignEmployeeSelectListItem item in LstContractResponsibleInfo)
                {
                    addedResponsibleList.Add(new ContractAssignmentIOModel()
                    {
                        AssignRefID = item.EmployeeID,
                        AssignRefType = 6,
                        ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                        LastUpdate = DateTime.Now,
                        SortNo = item.SortNo
                    });
                }

                // On success the component leaves memory mode, drops the pending list and removes
                // its name from LstNotReload, so the next parameter set rebuilds the grid settings
                // with the real PKID in RequestUri.
                var storeResult = await StoreInternal(addedResponsibleList);
                if (storeResult == TypeOfStoreResult.Saved)
                {
                    LoadListInMemory = false;
                    LstContractResponsibleInfo = null;
                    DetailDataInfo.LstNotReload.Remove(GetType().Name);
                }
                return storeResult;
            }

            return TypeOfStoreResult.NoChangeToStore;
        }

        /// <summary>
        /// Method for storing list actions
        /// </summary>
        /// <param name="addedResponsibleList">List of new responsibilities</param>
        /// <param name="updatedResponsibleList">List of changed responsibilities</param>
        /// <param name="deletedResponsibleList">List of removed responsibilities</param>
        /// <returns></returns>
        private async Task<TypeOfStoreResult> StoreInternal(List<ContractAssignmentIOModel> addedResponsibleList = null,
            List<ContractAssignmentIOModel> updatedResponsibleList = null,
            List<int> deletedResponsibleList = null)
        {
            // All three lists null counts as nothing to send and is reported as Saved; empty but
            // non-null lists are still sent.
            if (addedResponsibleList == null && deletedResponsibleList == null && updatedResponsibleList == null)
            {
                return TypeOfStoreResult.Saved;
            }

            // Null lists pass into the update model unchanged, so callers supply only the parts
            // they changed.
            ContractAssignmentUpdateModel model = new ContractAssignmentUpdateModel();
            model.contractAssignmentList_Update = updatedResponsibleList;
            model.contractAssignmentList_Add = addedResponsibleList;
            model.contractAssignmentList_Delete = deletedResponsibleList;

            var client = await apiHttpClient.GetAuthenticatedClient();
            // The PUT task itself is passed on to GetFromJsonAsync, which reads the response, and
            // on failure to ShowError.
            var httpResponse = client.PutAsJsonAsync("ContractAssignment/PutAsList", model);
            var successResponse = await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse>(httpResponse);
            if (successResponse?.IsSuccess == true)
            {
                // Clearing empties the caller's list object as well; neither Store nor
                // ButtonAddClick reads that list after this call.
                addedResponsibleList?.Clear();
                return TypeOfStoreResult.Saved;
            }
            else if (successResponse is not null && successResponse.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // On Unauthorized the stored access token is removed and a full page load to the
                // login redirect is forced; no message box is shown in that case.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Other failures, including a null response, show an error box built from the
                // request task and the response message.
                await PopupMessageBox.ShowError(httpResponse, successResponse?.Message);
            }
            // Unauthorized and every other failure return Failed, so callers skip the toast and
            // the grid reload.
            return TypeOfStoreResult.Failed;
        }

        /// <summary>
        /// Method for add button
        /// </summary>
        /// <returns></returns>
        private async Task ButtonAddClick()
        {
            // Opens the employee search popup and adds the chosen employees that are not yet
            // assigned; without the grid, its current data list or the popup it returns silently.
            if (DxReportGridResponsible is null)
            {
                return;
            }

            if (DxReportGridResponsible.CurrentDataList is not null
                && RE_PopUp is not null)
            {
                // Selected employees
                var newResponsibleList = await RE_PopUp.ShowPopup();

                if (newResponsibleList is not null
                    && newResponsibleList.Count > 0)
                {
                    // Add to DB
                    List<ContractAssignmentIOModel> updateEntry = [];
                    // Each chosen employee is checked twice: against currentResponsibleList for
                    // the rows the grid shows and, in memory mode, against
                    // LstContractResponsibleInfo for the pending rows.
                    foreach (var item in newResponsibleList)
                    {
                        // Add only if selected employee doesn't exist
                        if (currentResponsibleList != null
                            && !currentResponsibleList.Where(x => x.EmployeeID == item.EmployeeID).Any())
                        {
                            // Update sort numbers to add new item at bottom of the list
                            item.SortNo = currentResponsibleList.Count + updateEntry?.Count + 1;

                            // New rows are numbered after the existing ones: with three current
                            // rows and one already queued, the next employee gets SortNo 3 + 1 + 1
                            // = 5.
                            updateEntry?.Add(new ContractAssignmentIOModel()
                            {
                                AssignRefID = item.EmployeeID,
                                AssignRefType = 6,
                                ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                                LastUpdate = DateTime.Now,
                                SortNo = item.SortNo
                            });
                        }

                        // Append to unencapsulated list that will be stored later along the main form's data storing
                        if (LoadListInMemory
                            && LstContractResponsibleInfo is not null
                            && !LstContractResponsibleInfo.Where(x => x.EmployeeID == item.EmployeeID).Any())
                        {
                            // Memory mode numbers pending rows by their own count, so adding two
                            // employees to an empty list gives SortNo 1 and 2; this overwrites the
                            // value set above on the same item.
                            item.SortNo = LstContractResponsibleInfo.Count + 1;
                            LstContractResponsibleInfo?.Add(item);
                        }
                    }

                    // Add employee responsible to contract if not in the encapsulated list
                    if (!LoadListInMemory)
                    {
                        // Saved contract: the queued inserts are sent now; on success a toast is
                        // shown, the grid reloads and currentResponsibleList is refreshed from it,
                        // keeping the old copy if the reload gives no list.
                        var resultResponsibility = await StoreInternal(updateEntry);
                        if (resultResponsibility == TypeOfStoreResult.Saved)
                        {
                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                            await DxReportGridResponsible.LoadDataFromAPI(false);
                            currentResponsibleList = DxReportGridResponsible.CurrentDataList?.OrderBy(x => x.SortNo).ToList() ?? currentResponsibleList;
                        }
                        // Nothing else to do since errors are already reported inside the store method
                    }
                }
            }
        }

        /// <summary>
        /// Remove from list
        /// </summary>
        /// <returns></returns>
        private async Task ButtonRemoveClick()
        {
            // Removes every selected row. Saved contracts get delete entries for removed
            // assignments plus update entries renumbering the remaining rows from 1; memory mode
            // renumbers the pending list locally.
            if (DxReportGridResponsible is null)
            {
                return;
            }

            // Remove employee/employees
            if (DxReportGridResponsible.SelectedDataItem is not null
                && currentResponsibleList is not null)
            {
                // SelectedDataItem must be set, but the rows acted on come from SelectedDataItems,
                // filtered to the row type.
                var selectedItemList = DxReportGridResponsible.SelectedDataItems?.OfType<ContractAssignEmployeeSelectListItem>().ToList();

                // Delete from list
                if (selectedItemList is not null
                    && selectedItemList.Count > 0)
                {
                    // To save in list
                    var selectedItemId = selectedItemList.Select(x => x.EmployeeID).ToList();

                    // To save in DB
                    List<int> deleteEntry = [];
                    List<ContractAssignmentIOModel> updateEntry = [];

                    // Get items with new sort number
                    currentResponsibleList = currentResponsibleList.OrderBy(x => x.SortNo).ToList();
                    // Walking the rows in SortNo order, removed ones go to the delete list by
                    // ContractAssignmentID and kept ones get sequential numbers: with rows 1 to 4
                    // and row 2 selected, row 3 becomes 2 and row 4 becomes 3.
                    var sortNumberStart = 1;
                    foreach (var item in currentResponsibleList)
                    {
                        if (selectedItemId.Contains(item.EmployeeID))
                        {
                            deleteEntry?.Add(item.ContractAssignmentID);
                        }
                        else
                        {
                            updateEntry?.Add(new ContractAssignmentIOModel()
                            {
                                ContractAssignmentID = item.ContractAssignmentID,
                                AssignRefID = item.EmployeeID,
                                AssignRefType = 6,
                                ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                                LastUpdate = DateTime.Now,
                                SortNo = sortNumberStart
                            });

                            sortNumberStart++;
                        }
                    }

                    // Remove selected employees from contract if not in the encapsulated list
                    currentResponsibleList.RemoveAll(x => selectedItemId.Contains(x.EmployeeID));

                    // Toast and grid reload follow only a successful save; currentResponsibleList
                    // has already lost the removed rows either way.
                    if (!LoadListInMemory)
                    {
                        var resultResponsibility = await StoreInternal(null, updateEntry, deleteEntry);
                        if (resultResponsibility == TypeOfStoreResult.Saved)
                        {
                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                            await DxReportGridResponsible.LoadDataFromAPI(false);
                        }
                        // Nothing else to do since errors are already reported inside the store method
                    }
                    else if (LoadListInMemory)
                    {
                        // In memory mode the in-memory list without the removed rows, renumbered,
                        // becomes the data that Store writes later.
                        currentResponsibleList = LstContractResponsibleInfo.Where(x => !selectedItemId.Contains(x.EmployeeID)).OrderBy(x => x.SortNo).ToList();
                        // Renumbering the kept items in place keeps SortNo 1-based without gaps,
                        // and Store later writes these numbers as they are.
                        for (int i = 0; i < currentResponsibleList.Count; i++)
                        {
                            currentResponsibleList[i].SortNo = i + 1;
                        }
                        // The renumbered list becomes the pending list, so both fields refer to
                        // the same list object.
                        LstContractResponsibleInfo = currentResponsibleList;
                    }
                }
            }
        }

        /// <summary>
        /// Move selected entry one up
        /// </summary>
        /// <returns></returns>
        private async Task ButtonUpClick()
        {
            // Swaps the selected row with the row directly above it by exchanging SortNo values,
            // then either saves both rows or keeps the change in memory.
            if (DxReportGridResponsible is null)
            {
                return;
            }
            
            List<ContractAssignmentIOModel> updateEntry = [];

            if (DxReportGridResponsible.SelectedDataItem is not null
                && currentResponsibleList is not null)
            {
                // The selected row is found in currentResponsibleList by EmployeeID and its
                // neighbour is the row whose SortNo is one less; selected SortNo 3 finds the row
                // with 2, and after the swap they hold 2 and 3.
                selectedResponsibleItem = (ContractAssignEmployeeSelectListItem)DxReportGridResponsible.SelectedDataItem;
                var responsibleUp = currentResponsibleList.Where(x => x.EmployeeID == selectedResponsibleItem?.EmployeeID).FirstOrDefault();
                var selectedItemSortNo = responsibleUp?.SortNo ?? 1;
                var responsibleSelected = currentResponsibleList.Where(x => x.SortNo == (selectedItemSortNo - 1)).FirstOrDefault();

                // Move selected up
                if (responsibleUp is not null)
                {
                    // Set to new sort number if it's behind first item (which has sort number 1)
                    responsibleUp.SortNo = (responsibleUp.SortNo > 1 ? responsibleUp.SortNo - 1 : responsibleUp.SortNo) ?? 1;

                    // Move the previous item one down
                    if (responsibleSelected is not null)
                    {
                        // The neighbour moves down one place; together with the decrement above
                        // this swaps the two SortNo values.
                        responsibleSelected.SortNo = responsibleSelected.SortNo + 1;

                        updateEntry?.Add(new ContractAssignmentIOModel()
                        {
                            ContractAssignmentID = responsibleSelected.ContractAssignmentID,
                            AssignRefID = responsibleSelected.EmployeeID,
                            AssignRefType = 6,
                            ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                            SortNo = responsibleSelected.SortNo
                        });
                    }

                    // Prepare new selected item (for arrow buttons)
                    selectedResponsibleItem = responsibleUp;

                    // The moved row is always queued; if it was already first, its SortNo stays 1,
                    // no row with 0 exists, and only that row is sent.
                    updateEntry?.Add(new ContractAssignmentIOModel()
                    {
                        ContractAssignmentID = responsibleUp.ContractAssignmentID,
                        AssignRefID = responsibleUp.EmployeeID,
                        AssignRefType = 6,
                        ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                        SortNo = responsibleUp.SortNo
                    });
                }

                // Saved contract: the queued rows are sent and the grid is reloaded on success, so
                // the displayed order comes back from the server.
                if (!LoadListInMemory)
                {
                    var result = await StoreInternal(null, updateEntry);
                    if (result == TypeOfStoreResult.Saved)
                    {
                        await DxReportGridResponsible.LoadDataFromAPI(false);
                    }
                }
                // Store event handled outside of this component and with other data
                else if (LoadListInMemory)
                {
                    // Memory mode: when the grid has rows, currentResponsibleList is replaced by
                    // them sorted by SortNo, and that list becomes the pending list before the
                    // arrow state is recomputed.
                    if (DxReportGridResponsible is not null
                        && DxReportGridResponsible.CurrentDataList is not null
                        && DxReportGridResponsible.CurrentDataList.Count > 0)
                    {
                        currentResponsibleList = DxReportGridResponsible.CurrentDataList.OrderBy(x => x.SortNo).ToList();
                    }
                    LstContractResponsibleInfo = currentResponsibleList;
                    CheckButtonsEnableability();
                }
            }
        }

        
        /// <summary>
        /// Move selected entry one down
        /// </summary>
        /// <returns></returns>
        private async Task ButtonDownClick()
        {
            // Mirror of ButtonUpClick, swapping the selected row with the row whose SortNo is one
            // higher.
            if (DxReportGridResponsible is null)
            {
                return;
            }

            List<ContractAssignmentIOModel> updateEntry = [];

            if (DxReportGridResponsible.SelectedDataItem is not null
                && currentResponsibleList is not null)
            {
                selectedResponsibleItem = (ContractAssignEmployeeSelectListItem)DxReportGridResponsible.SelectedDataItem;
                var responsibleDown = currentResponsibleList.Where(x => x.EmployeeID == selectedResponsibleItem?.EmployeeID).FirstOrDefault();
                var selectedItemSortNo = responsibleDown?.SortNo ?? 1;
                var responsibleSelected = currentResponsibleList.Where(x => x.SortNo == (selectedItemSortNo + 1)).FirstOrDefault();

                // Move selected down
                if (responsibleDown is not null)
                {
                    // Set to new sort number if it's before the last item (whose sort number is the number of elements in the list)
                    responsibleDown.SortNo = (responsibleDown.SortNo < currentResponsibleList.Count ? responsibleDown.SortNo + 1 : responsibleDown.SortNo) ?? 1;

                    // Move the next item one up
                    if (responsibleSelected is not null)
                    {
                        // The next row moves up one place, completing the swap of the two SortNo
                        // values.
                        responsibleSelected.SortNo = responsibleSelected.SortNo - 1;

                        updateEntry?.Add(new ContractAssignmentIOModel()
                        {
                            ContractAssignmentID = responsibleSelected.ContractAssignmentID,
                            AssignRefID = responsibleSelected.EmployeeID,
                            AssignRefType = 6,
                            ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                            SortNo = responsibleSelected.SortNo
                        });
                    }

                    // Prepare new selected item (for arrow buttons)
                    selectedResponsibleItem = responsibleDown;

                    // The moved row is always queued; with four rows, a row at SortNo 4 keeps 4
                    // and, with no row at 5, is sent alone.
                    updateEntry?.Add(new ContractAssignmentIOModel()
                    {
                        ContractAssignmentID = responsibleDown.ContractAssignmentID,
                        AssignRefID = responsibleDown.EmployeeID,
                        AssignRefType = 6,
                        ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                        SortNo = responsibleDown.SortNo
                    });
                }

                if (!LoadListInMemory)
                {
                    var result = await StoreInternal(null, updateEntry);
                    if (result == TypeOfStoreResult.Saved)
                    {
                        await DxReportGridResponsible.LoadDataFromAPI(false);
                    }
                }
                // Store event handled outside of this component and with other data
                else if (LoadListInMemory)
                {
                    // Memory mode: the pending list becomes a SortNo-ordered list holding the same
                    // item objects as currentResponsibleList, then the arrow state is recomputed.
                    LstContractResponsibleInfo = currentResponsibleList.OrderBy(x => x.SortNo).ToList();
                    CheckButtonsEnableability();
                }
            }
        }

        /// <summary>
        /// Enables/Disables the up- und down button depending on selected item
        /// </summary>
        /// <param name="selecteditem"></param>
        private void OnSelectedChange(object selecteditem)
        {
            // Called by the grid on selection change; a null selection disables both arrows in
            // CheckButtonsEnableability.
            selectedResponsibleItem = selecteditem != null ? (ContractAssignEmployeeSelectListItem)selecteditem : null;
            CheckButtonsEnableability();
        }

        /// <summary>
        /// Enable or disable top and down buttons depending on current selection position
        /// </summary>
        private void CheckButtonsEnableability()
        {
            // Null checks cover calls made before OnParametersSetAsync has built the toolbar
            // items.
            if (toolbarItemSettingBtnUp != null)
            {
                // Up needs an editable grid, with IsReadOnly exactly false so null counts as
                // read-only, and a selected row that is not first.
                toolbarItemSettingBtnUp.Enabled =
                    IsReadOnly == false
                    && selectedResponsibleItem is not null
                    && selectedResponsibleItem.SortNo > 1;
            }

            if (toolbarItemSettingBtnDown != null)
            {
                // Down needs SortNo below the grid's row count; with five rows, SortNo 5 gives
                // false, and a null grid or data list makes the comparison false, so Down stays
                // disabled.
                toolbarItemSettingBtnDown.Enabled =
                    IsReadOnly == false
                    && selectedResponsibleItem is not null
                    && selectedResponsibleItem.SortNo < DxReportGridResponsible?.CurrentDataList?.Count;
            }

            // Requests a re-render so the changed Enabled flags show up in the toolbar.
            StateHasChanged();
        }
    }
}
