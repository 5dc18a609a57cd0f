/*
 * Shows, in a grid, the contracts assigned to the contract in DetailDataInfo, and lets the user
 * add or remove them. OnParametersSetAsync builds the grid settings only while this component's
 * type name is absent from the shared DetailDataInfo.LstNotReload list, then adds the name so
 * later parameter sets skip the rebuild. It also keeps currentContractList as a copy of the rows
 * the grid shows. When PKID is set, Add and Remove write assignment changes at once through
 * StoreInternal and reload the grid. When PKID is null, picked contracts stay in
 * LstContractContractInfo until Store is called with a PKID present.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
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
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public partial class Contract_Assignment_ListContract : ComponentBase
    {
        #region Init UI Setting
        /// <summary>
        /// Layout Info
        /// </summary>
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }

        /// <summary>
        /// GridSetting for the assigned contracts grid.
        /// </summary>
        private GridSetting gridSetting;

        /// <summary>
        /// Popup to search and select contracts.
        /// </summary>
        private SearchContract RE_PopUp;

        /// <summary>
        /// Show message to users when an action is successed or failed. 
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// count Changed
        /// </summary>
        [Parameter]
        public Action<int> CountChanged { get; set; }

        /// <summary>
        /// Define to use gridSetting with Read-Only or not
        /// </summary>
        [Parameter]
        public bool? IsReadOnly { get; set; }

        /// <summary>
        /// Popup to show error messages
        /// </summary>
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        #endregion

        /// <summary>
        /// Grid of the assigned contracts.
        /// </summary>
        private DRARIRADxReportGridTValue<ContractAssignContractSelectListItem> DxReportGridContract { get; set; }

        /// <summary>
        /// List data to show in Grid
        /// </summary>
        private List<ContractAssignContractSelectListItem>? LstContractContractInfo { get; set; }

        /// <summary>
        /// Keep the list in memory until the contract is saved
        /// </summary>
        private bool LoadListInMemory { get; set; } = false;

        /// <summary>
        /// OnInitializedAsync
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            //Cho lan set tham số đầu tiên sẽ vẽ UI và load data lần 1
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // Removing the name lets the first OnParametersSetAsync pass its LstNotReload
                // guard and build the grid, even if the shared list already held this type name.
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// OnParametersSetAsync
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Nothing is built until the parent supplies DetailDataInfo, because the request
            // address and the in-memory decision both depend on its PKID.
            if (DetailDataInfo == null)
                return;

            // A null IsReadOnly also defers setup, because the toolbar's enabled state is fixed
            // from this value when the settings are built. A later parameter set with a value
            // still builds the grid, since the name is not yet in LstNotReload.
            if (IsReadOnly == null)
                return;

            // The snapshot of grid rows is refreshed on every parameter set, before the reload
            // guard. It is refreshed only when the grid holds at least one row, so an empty grid
            // leaves the previous snapshot in place. Add uses the snapshot to skip duplicates, and
            // Remove uses it to find the assignment IDs it deletes.
            if (DxReportGridContract != null && DxReportGridContract.CurrentDataList != null && DxReportGridContract.CurrentDataList.Count > 0)
            {
                currentContractList?.Clear();
                foreach (var item in DxReportGridContract.CurrentDataList)
                {
                    currentContractList?.Add(item);
                }
            }

            // The name acts as a once-only flag. After the first successful pass, later parameter
            // sets keep the existing gridSetting and data.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;

            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            try
            {
                // With no PKID the contract has no stored assignments, so picks are collected in
                // memory. LoadListInMemory is only ever set to true here, and it stays true for
                // the component's lifetime.
                LstContractContractInfo = null;
                if (DetailDataInfo.PKID == null)
                {
                    LoadListInMemory = true;
                    LstContractContractInfo = new List<ContractAssignContractSelectListItem>();
                }   

                // The request address embeds the Contract ref type and the current PKID. When PKID
                // is null, the interpolated segment is empty.
                await Task.Run(() =>
                {
                    gridSetting = new GridSetting()
                    {
                        Name = "ListContractContract",
                        SetHeaderInControl = false, //DRARIRA-26862 Set Title
                        GridUISettingID = (int)AssetDeskGridUISettingEnum.ContractAssignmentContract,
                        RequestUri = $"ContractAssignment/GetByAssignRefTypeAndContractID/{(int)TypeOfContractAssignRefType.Contract}/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        ShowGroupPanel = false,
                        ShowSearchBox = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        AllowSort = false,
                        FilterMenuButtonDisplayModeGrid = GridFilterMenuButtonDisplayMode.Never,
                        DxGridDivClass = "grid-class",
                        DxGridDivStyle = "height:100%;width: 399%;overflow: overlay;",
                        PKNameForSelection = "ContractAssignmentID"
                    };

                    // Add is enabled only when IsReadOnly is exactly false. Remove is enabled by
                    // row selection, and only when the same condition grants the right to do so.
                    gridSetting.ToolbarSet = new ToolbarSetting()
                    {
                        Items = new List<ToolbarItemSetting>
                        {
                            new ToolbarItemSetting
                            {
                                Text = ADContractRESX.Add,
                                Enabled = IsReadOnly == false,
                                BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(
                                    this, async (ToolbarItemClickEventArgs e) =>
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
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(
                                    this, async (ToolbarItemClickEventArgs e) =>
                                    {
                                        await ButtonRemoveClick();
                                    }),
                            },
                        },
                    };
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Failures while building the settings are only written to the log file.
                // gridSetting then keeps any earlier value, and the name is already in
                // LstNotReload, so no retry happens on later parameter sets.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        #region Create Column
        /// <summary>
        /// Eleven columns are defined, each 150px wide. ContractValue and ContractValueWithTax are
        /// given TypeCode.Decimal, and the remaining columns pass no type code.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, dynamic>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lst = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            lst.Add("InventoryNo", ADContractRESX.InventoryNo, true, null, "150px", true);
            lst.Add("ContractNo", ADContractRESX.ContractNo, true, null, "150px", true);
            lst.Add("ContractGroupName", ADContractRESX.ContractGroup, true, null, "150px", true);
            lst.Add("Description", ADContractRESX.Description, true, null, "150px", true);
            lst.Add("ContractTypeName", ADContractRESX.ContractType, true, null, "150px", true);
            lst.Add("Partner", ADContractRESX.Partner, true, null, "150px", true);
            lst.Add("ContractRiskClassName", ADContractRESX.RiskClass, true, null, "150px", true);
            lst.Add("ContractStatusName", ADContractRESX.ContractStatus, true, null, "150px", true);
            lst.Add("ContractValue", ADContractRESX.ContractValue, true, null, "150px", true, TypeCode.Decimal);
            lst.Add("ContractValueWithTax", ADContractRESX.ContractValueWithTax, true, null, "150px", true, TypeCode.Decimal);
            lst.Add("TaxRate", ADContractRESX.TaxRate, true, null, "150px", true);
            return lst.LstGridColumnSetting;
        }

        #endregion

        #region Store Data

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }

        /// <summary>
        /// Lưu dữ liệu xuống database
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            //Xử lý 1 số trường dữ liệu trước khi lưu (nếu có)
            if (LoadListInMemory && LstContractContractInfo != null)
            {
                // In memory mode a missing PKID means the contract itself is not stored yet, so no
                // assignments can reference it and nothing is sent.
                if (DetailDataInfo == null || DetailDataInfo.PKID == null)
                {
                    return TypeOfStoreResult.NoChanged;
                }

                // Map ref
                List<ContractAssignmentIOModel>? addedContractsList = new();
                // Each in-memory contract becomes one assignment row, with the picked contract as
                // AssignRefID and this contract's PKID as ContractID. An empty list still yields
                // an empty, non-null add list, so StoreInternal sends the request.
                foreach (var item in LstContractContractInfo)
                {
                    addedContractsList.Add(new ContractAssignmentIOModel()
                    {
                        AssignRefID = item.ContractID,
                        AssignRefType = (int)TypeOfContractAssignRefType.Contract,
                        ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                        LastUpdate = DateTime.Now,
                    });
                }

                return await StoreInternal(addedContractsList);
            }

            // When the list was loaded from the API, each Add and Remove has already been written,
            // so Store has nothing to send and reports MissingData.
            return TypeOfStoreResult.MissingData;
        }

        /// <summary>
        /// Lưu dữ liệu xuống database
        /// </summary>
        /// <param name="addedContractsList"></param>
        /// <returns></returns>
        private async Task<TypeOfStoreResult> StoreInternal(List<ContractAssignmentIOModel>? addedContractsList = null, List<int>? deletedContractsList = null)
        {
            // A call with neither list skips the request and counts as success. An empty but
            // non-null list does not take this shortcut.
            if (addedContractsList == null
                && deletedContractsList == null)
            {
                return TypeOfStoreResult.Succeeded;
            }

            var ContractAssignmentUpdateModel = new ContractAssignmentUpdateModel();
            ContractAssignmentUpdateModel.contractAssignmentList_Add = addedContractsList;
            ContractAssignmentUpdateModel.contractAssignmentList_Delete = deletedContractsList;

            // The pending PUT task is handed to the factory's GetFromJsonAsync, which yields the
            // parsed JsonResponse, or null.
            var httpAdmin = await apiHttpClient.GetAuthenticatedClient(false);
            var response = httpAdmin.PutAsJsonAsync("ContractAssignment/PutAsList", ContractAssignmentUpdateModel);
            JsonResponse? rs = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
            if (rs?.IsSuccess == true)
            {
                // On success the caller's add list is emptied. In Store that list is a local copy,
                // so LstContractContractInfo keeps its items.
                addedContractsList?.Clear();
                return TypeOfStoreResult.Succeeded;
            }
            else if (rs != null && rs.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // An Unauthorized reply drops the stored access token and forces a full page load
                // of the login redirect, so the user has to sign in again.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo($"/redirectToLogin", true);
            }
            else
            {
                // A null response also lands here, so any failure other than Unauthorized is shown
                // in the popup together with the server message.
                await PopupMessageBox.ShowError(response, rs?.Message);
            }
            // Both failure paths report MissingData, which callers treat as not succeeded, so no
            // toast or grid reload follows.
            return TypeOfStoreResult.MissingData;
        }

        #endregion

        #region Event Click button

        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }

        /// <summary>
        /// This snapshot of the grid's rows is filled in OnParametersSetAsync and trimmed by
        /// Remove. Add does not extend it, so rows added after the last parameter set are not in
        /// it.
        /// </summary>
        private List<ContractAssignContractSelectListItem>? currentContractList = new();
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Select contracts to add into List
        /// </summary>
        private async Task ButtonAddClick()
        {
            if (DxReportGridContract == null)
            {
                return;
            }

            // Adding needs both the popup reference and grid data. Without them the click does
            // nothing.
            if (DxReportGridContract.CurrentDataList != null && RE_PopUp != null)
            {
                // The popup result is used only when it is non-null and holds at least one
                // contract. A cancelled or empty pick changes nothing.
                if (await RE_PopUp.ShowPopup() is { } result && result.Count > 0)
                {
                    List<ContractAssignmentIOModel> addedContractsList = new List<ContractAssignmentIOModel>();
                    foreach (var item in result)
                    {
                        // Contracts already in the snapshot are skipped. For example, with
                        // snapshot ContractIDs 5 and 7 and picks 7 and 9, only 9 gets a new
                        // assignment row.
                        if (currentContractList != null && !currentContractList.Where(x => x.ContractID == item.ContractID).Any())
                        {
                            addedContractsList?.Add(new ContractAssignmentIOModel()
                            {
                                AssignRefID = item.ContractID,
                                AssignRefType = (int)TypeOfContractAssignRefType.Contract,
                                ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                                LastUpdate = DateTime.Now,
                            });
                        }

                        // In memory mode the pick is also added to the grid list, with duplicates
                        // skipped by ContractID. The assignment rows built above are then not
                        // sent.
                        if (LoadListInMemory && LstContractContractInfo != null && !LstContractContractInfo.Where(x => x.ContractID == item.ContractID).Any())
                        {
                            LstContractContractInfo?.Add(item);
                        }
                    }

                    // When PKID exists the picks are written at once. On success a toast is shown
                    // and the grid reloads from the API so that new assignment IDs appear.
                    if (LoadListInMemory == false)
                    {
                        var storeResult = await StoreInternal(addedContractsList);
                        if (storeResult == TypeOfStoreResult.Succeeded)
                        {
                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                            {
                                ShowSavedDataSuccess = true
                            });

                            await DxReportGridContract.LoadDataFromAPI(false, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove selected contracts
        /// </summary>
        private async Task ButtonRemoveClick()
        {
            if (DxReportGridContract == null)
            {
                return;
            }

            // SelectedDataItem only acts as a guard. The rows to remove come from
            // SelectedDataItems, filtered to the list item type.
            if (DxReportGridContract.SelectedDataItem != null && currentContractList != null)
            {
                List<ContractAssignContractSelectListItem>? selectedItems = DxReportGridContract.SelectedDataItems?.OfType<ContractAssignContractSelectListItem>().ToList();
                if (selectedItems != null && selectedItems.Count > 0)
                {
                    // Rows are matched by ContractID, but the delete request carries
                    // ContractAssignmentID. For example, a selected row with ContractID 9 whose
                    // snapshot row has ContractAssignmentID 42 adds 42 to the delete list.
                    List<int> selectedItemId = selectedItems.Select(x => x.ContractID).ToList();
                    List<int> deleted = new();
                    foreach (var item in currentContractList)
                    {
                        if (selectedItemId.Contains(item.ContractID))
                        {
                            deleted?.Add(item.ContractAssignmentID);
                        }
                    }

                    // The snapshot is trimmed right away, so a second Remove before the next
                    // parameter set does not send the same IDs again.
                    currentContractList.RemoveAll(x => selectedItemId.Contains(x.ContractID));

                    // With a PKID the deletions are sent immediately. A successful write shows a
                    // toast and reloads the grid, and a failure leaves the grid unchanged.
                    if (LoadListInMemory == false)
                    {
                        var storeResult = await StoreInternal(deletedContractsList: deleted);
                        if (storeResult == TypeOfStoreResult.Succeeded)
                        {
                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                            {
                                ShowSavedDataSuccess = true
                            });

                            await DxReportGridContract.LoadDataFromAPI(false, false);
                        }
                    }
                    else
                    {
                        // The grid's list is rebuilt without the selected rows; the selection is
                        // then cleared.
                        LstContractContractInfo = LstContractContractInfo?.Where(x => !selectedItemId.Contains(x.ContractID)).ToList();
                        DxReportGridContract.DoSelectedDataItemChanged_RaiseEvent(null, true);
                    }
                }
            }
        }

        #endregion
    }
}
