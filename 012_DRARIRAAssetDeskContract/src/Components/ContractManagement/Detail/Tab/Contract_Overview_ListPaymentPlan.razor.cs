/*
 * Displays a contract's payment plan rows in a grid, computes each row's gross value with tax,
 * lets the user reorder rows with up and down toolbar buttons, and saves the changes.
 * OnParametersSetAsync builds the grid settings once per detail load and hands the grid callbacks
 * for columns, summaries, localization, selection, edit and delete. When the contract has no PKID
 * yet, changes are kept in LstContractPaymentPlanInfo and written later by Store. Otherwise each
 * reorder or delete immediately PUTs the rows it renumbered. The handlers share
 * currentPaymentPlanList, selectedPaymentPlanItem and the two toolbar item settings.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public partial class Contract_Overview_ListPaymentPlan
    {
        /// <summary>
        /// Supplies PKID, which decides in-memory or API mode, and LstNotReload, the list of
        /// component type names whose grid setup must not be rebuilt.
        /// </summary>
        [Parameter] public required FormDetailBaseData DetailDataInfo { get; set; } = null!;

        /// <summary>
        /// Null means the parameters are not ready yet: OnParametersSetAsync returns early until a
        /// value arrives. The toolbar buttons can be enabled only when this is explicitly false.
        /// </summary>
        [Parameter] public bool? IsReadOnly { get; set; }

        [Parameter] public Action<int>? CountChanged { get; set; }

        /// <summary>
        /// Gives the country for the tax lookup, the cost center VAT exemption rate, the contract's
        /// ValidFrom fallback date and the cash flow refresh flag. It is also passed to the detail
        /// form as parent data.
        /// </summary>
        [Parameter] public required ContractPaymentPlan_ContractData ContractPaymentPlan_ContractDataInfo { get; set; }

        protected GridSetting gridSetting = null!;

        /// <summary>
        /// Backing field, so the setter below can react only to real changes.
        /// </summary>
        private double? _taxRate;

        [Parameter]
        public double? TaxRate
        {
            get => _taxRate;
            set
            {
                // Recalculates only when the value differs. The new rate itself is not passed on:
                // rows use their own rate or a country lookup, so the change only triggers
                // recomputation.
                if (_taxRate != value)
                {
                    _taxRate = value;
                    // The task is discarded. Exceptions are logged inside the called method. A
                    // null grid or row list makes the call return at once.
                    _ = SetContractPaymentPlanValueWithTax(DxReportGridPaymentPlan?.CurrentDataList?.OfType<ContractPaymentPlanIOModel>().ToList());
                }
            }
        }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;

        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; } = null!;

        #region Navigationmanager

        [Inject] private NavigationManager Navigation { get; set; } = null!;

        #endregion

        #region Local JS-Functions (IJSRuntime)

        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;

        #endregion

        #region HTTP-Client / API

        [Inject] private HttpClient httpClient { get; set; } = null!;

        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        #endregion

        [CascadingParameter] public LicenseDataManagerAssetDesk? LicenseData { get; set; }

        #region "Fields"

        /// <summary>
        /// Grid instance. Its CurrentDataList is read for tax recalculation, reordering and
        /// enabling the buttons. Every use checks it for null first.
        /// </summary>
        private DRARIRADxReportGridTValue<ContractPaymentPlanIOModel>? DxReportGridPaymentPlan { get; set; } = null;

        /// <summary>
        /// List that Store writes in in-memory mode. It starts empty for a new contract and is
        /// replaced with the reordered or reduced row list after deletes and moves.
        /// </summary>
        private List<ContractPaymentPlanIOModel>? LstContractPaymentPlanInfo { get; set; }

        /// <summary>
        /// True when the contract had no PKID at load time. Delete, up and down then change only
        /// local lists instead of calling the API.
        /// </summary>
        private bool LoadListInMemory { get; set; } = false;

        #endregion

        /// <summary>
        /// Raised with the recomputed rows after the grid localizes loaded data and after an edit,
        /// so the parent sees current gross values.
        /// </summary>
        [Parameter] public EventCallback<List<ContractPaymentPlanIOModel>> OnPaymentPlanListChanged { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Removes this component's marker left from an earlier instance, so the first
            // parameter pass of a new instance builds the grid settings again.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null || !IsReadOnly.HasValue || ContractPaymentPlan_ContractDataInfo == null)
            {
                return;
            }

            // Runs on every parameter pass, before the reload guard, so reorder and delete work on
            // the grid's current rows sorted by SortNo. An empty grid leaves the previous list
            // unchanged.
            if (DxReportGridPaymentPlan != null && DxReportGridPaymentPlan.CurrentDataList != null && DxReportGridPaymentPlan.CurrentDataList.Count > 0)
            {
                currentPaymentPlanList = DxReportGridPaymentPlan.CurrentDataList.OrderBy(x => x.SortNo).ToList();
            }

            // Also runs before the guard, so a change of IsReadOnly updates the buttons even when
            // the settings are not rebuilt.
            CheckButtonsEnableability();

            // Builds the settings only once per detail load. The marker is added before the build,
            // so a failure below is not retried until the component is initialized again.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            try
            {
                LstContractPaymentPlanInfo = null;

                // A contract without PKID is new and unsaved, so rows are collected in memory
                // until Store can stamp the contract ID.
                if (!DetailDataInfo.PKID.HasValue)
                {
                    LoadListInMemory = true;
                    LstContractPaymentPlanInfo = new List<ContractPaymentPlanIOModel>();
                }

                await Task.Run(() =>
                {
                    // The grid loads rows for the contract from RequestUri. The callbacks below
                    // connect it to this component's column, summary, selection, delete, edit and
                    // localization handlers.
                    gridSetting = new GridSetting
                    {
                        Name = "ListContractPaymentPlan",
                        SetHeaderInControl = false,
                        GridUISettingID = 1006,
                        RequestUri = $"ContractPaymentPlan/GetByContractId/{DetailDataInfo.PKID}",
                        IsReadOnly = IsReadOnly.GetValueOrDefault(),
                        ShowGroupPanel = false,
                        ShowSearchBox = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        AllowSort = false,
                        FilterMenuButtonDisplayModeGrid = GridFilterMenuButtonDisplayMode.Always,
                        DxGridDivStyleContainer = "overflow: overlay !important;",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OnCreateTotalSummarySetting = CreateTotalSummarySetting,
                        OnSelectedDataItemChanged = OnSelectedChange,
                        OnDataItemDelete = OnSelectedDelete,
                        OnDataItemEdit = OnSelectedEdit,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OnAddLocalizationInTypedList = AddLocalizationInTypedList,
                        PKNameForSelection = "ContractPaymentPlanID",
                        OpenTreeBtn = false,
                        NewButtonRight = { 102 },
                        DeleteButtonRight = 103
                    };

                    // Adds two toolbar buttons, up and down. Their initial Enabled values come
                    // from UpEnable and DownEnable; after that, CheckButtonsEnableability sets
                    // Enabled directly through the stored item references.
                    gridSetting.ToolbarSet = new ToolbarSetting();

                    gridSetting.ToolbarSet.Items = new List<ToolbarItemSetting>();

                    toolbarItemSettingBtnUp = new ToolbarItemSetting
                    {
                        IconUrl = "./Images/Icons/DetailTabs/Up.png",
                        CssClass = "w-fit Up-Button",
                        AutoEnableBySelectionChanged = UpEnable,
                        HasRightToAutoEnable = IsReadOnly == false,
                        BeginGroup = true,
                        Enabled = UpEnable,
                        Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async (e) => await ButtonUpClick())
                    };
                    // The reference kept in toolbarItemSettingBtnUp lets CheckButtonsEnableability
                    // switch this button later.
                    gridSetting.ToolbarSet.Items.Add(toolbarItemSettingBtnUp);

                    toolbarItemSettingBtnDown = new ToolbarItemSetting
                    {
                        IconUrl = "./Images/Icons/DetailTabs/Down.png",
                        CssClass = "w-fit Down-Button",
                        AutoEnableBySelectionChanged = DownEnable,
                        HasRightToAutoEnable = IsReadOnly == false,
                        BeginGroup = true,
                        Enabled = DownEnable,
                        Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async (e) => await ButtonDownClick())
                   };
                   gridSetting.ToolbarSet.Items.Add(toolbarItemSettingBtnDown);
               }).ConfigureAwait(false);
           }
           catch (Exception ex)
           {
               // Errors are logged and swallowed, so the component renders with whatever settings
               // were assigned before the failure.
               LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
           }
       }

        /// <summary>
        /// Called by the grid to build its columns in display order. SortNo is pinned left and
        /// sorted ascending, so rows appear in plan order. The five budget columns are added only
        /// if the license reports the Budget module active. A null license or module adds none.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridColumnSettingList = new(lstgridData, dicColumnTypeCode);

            #region "Basic"

            // ValueAD-Return and ValueID-Return do not have to add here, because it is an technical fieldes

            gridColumnSettingList.Add("SortNo", ADContractRESX.PaymentPlanSortNo, true, null, "40px", true, null, null, DevExpress.Blazor.GridColumnFixedPosition.Left, GridFilterMenuButtonDisplayMode.Always, DevExpress.Blazor.GridColumnSortOrder.Ascending, 0);
            gridColumnSettingList.Add("Description", ADContractRESX.PaymentPlanDescription, true);
            gridColumnSettingList.Add("DateFrom", ADContractRESX.PaymentPlanDateFrom, true);
            gridColumnSettingList.Add("DateTo", ADContractRESX.PaymentPlanDateTo, true);
            gridColumnSettingList.Add("PaymentMethodName", ADContractRESX.PaymentPlanPaymentMethod, true);
            gridColumnSettingList.Add("DateFirstPayment", ADContractRESX.PaymentPlanDateFirstPayment, true);
            gridColumnSettingList.Add("PaymentValue", ADContractRESX.PaymentPlanPaymentValue, true);
            gridColumnSettingList.Add("PaymentValueWithTax", ADContractRESX.PaymentPlanPaymentValueWithTax, true);
            gridColumnSettingList.Add("TaxRate", ADContractRESX.PaymentPlanTaxRate);
            gridColumnSettingList.Add("PaymentTotalValue", ADContractRESX.PaymentPlanPaymentTotalValue, true);
            gridColumnSettingList.Add("PaymentTotalValueWithTax", ADContractRESX.PaymentPlanPaymentTotalValueWithTax, true);

            #endregion

            #region "Budget"

            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Budget)?.IsActive ?? false)
            {
                gridColumnSettingList.Add("BudgetCaption", ADBudgetRESX.BudgetCaption, true);
                gridColumnSettingList.Add("BudgetInvestmentNumber", ADBudgetRESX.BudgetInvestNumber, true);
                gridColumnSettingList.Add("BudgetOrderNumber", ADBudgetRESX.BudgetOrderNumber);
                gridColumnSettingList.Add("BudgetOrderNumberCurrent", ADBudgetRESX.BudgetOrderNumberCurrent);
                gridColumnSettingList.Add("BudgetIsCostsReserved", ADBudgetRESX.BudgetIsCostsReserved);
            }

            #endregion

            return gridColumnSettingList.LstGridColumnSetting;

        }

        /// <summary>
        /// Only the two total value columns get a footer summary.
        /// </summary>
        private List<GridSummarySetting> CreateTotalSummarySetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null)
        {
            GridSummarySettingList sumSettinglist = new(lstgridData, dicColumnTypeCode);

            sumSettinglist.Add("PaymentTotalValue", null, visible: true);
            sumSettinglist.Add("PaymentTotalValueWithTax", null, visible: true);

            return sumSettinglist.LstGridSummarySetting;

        }

        #region "FormDetailSet"

        /// <summary>
        /// Configures the popup form for new and edited rows. It passes the contract data as
        /// parent, so the form has the same context the tax calculation uses here.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            return new FormDetailSetting()
            {
                RequestDeleteUri = "ContractPaymentPlan",
                PKName = "ContractPaymentPlanID",
                FormDetailType = typeof(DetailContractPaymentPlan),
                FormDetailCaptionNew = ADContractRESX.NewContractPaymentPlan,
                FormDetailCaptionEdit = ADContractRESX.EditContractPaymentPlan,
                ParentDataInfo = ContractPaymentPlan_ContractDataInfo
            };
        }
        #endregion

        #region Buttons

        /// <summary>
        /// Called by the grid with loaded rows. Items of other types are dropped by OfType, and a
        /// null list does nothing. Each row gets the display text for its PaymentMethod code, then
        /// gross values are recomputed before the parent is notified.
        /// </summary>
        private async Task AddLocalizationInTypedList(IList<object> lstData)
        {
            try
            {
                List<ContractPaymentPlanIOModel>? typedList = lstData?.OfType<ContractPaymentPlanIOModel>().ToList();

                if (typedList != null)
                {
                    foreach (var paymentPlan in typedList)
                    {
                        paymentPlan.PaymentMethodName = ColumnEntryDic.Current.CorrectDisplayText("PaymentMethodName", paymentPlan.PaymentMethod);
                    }

                    await SetContractPaymentPlanValueWithTax(typedList);
                    await OnPaymentPlanListChanged.InvokeAsync(typedList);
                }


            }
            catch (Exception ex)
            {
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Sets PaymentValueWithTax for each row in place. A row with LockAutoTaxRate keeps its own
        /// TaxRate. Otherwise the rate is looked up by contract country and payment date, and that
        /// rate is used only for the gross value, not written back to the row.
        /// </summary>
        private async Task SetContractPaymentPlanValueWithTax(List<ContractPaymentPlanIOModel>? lstContractPaymentPlan)
        {
            try
            {

                if (lstContractPaymentPlan == null)
                {
                    return;
                }

                foreach (var item in lstContractPaymentPlan)
                {
                    // Starting value, kept only when the rate is locked.
                    double? taxRate = item.TaxRate; 

                    if (!item.LockAutoTaxRate)
                    {
                        taxRate = await SaleTaxClassic.GetTaxByCountryID(ContractPaymentPlan_ContractDataInfo?.CountryID, GetDateOfPayment(item), TypeOfSaleTaxKey.Contract);
                    }

                    item.PaymentValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(item.PaymentValue, taxRate, ContractPaymentPlan_ContractDataInfo?.CostCenterSelectedItem?.VATExemptionRate);

                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so rows before it keep new gross values and later
                // rows keep their old ones.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);

            }
        }
        /// <summary>
        /// Picks the date that decides which tax rate applies. For example, PaymentMethod 1 with
        /// DateFirstPayment null falls back to the contract's ValidFrom even when DateFrom is set.
        /// PaymentMethod 2 with DateFrom set returns DateFrom.
        /// </summary>
        private DateTime? GetDateOfPayment(ContractPaymentPlanIOModel item)
        {
            DateTime? dateOfPayment = ContractPaymentPlan_ContractDataInfo?.ContractInfo?.ValidFrom;

            if (item.PaymentMethod == 1 && item.DateFirstPayment != null)
            {
                dateOfPayment = item.DateFirstPayment;
            }
            else if(item.PaymentMethod != 1 && item.DateFrom != null)
            { 
                dateOfPayment = item.DateFrom;
            }

            return dateOfPayment;
        }


        /// <summary>
        /// Allen Einträge speichern
        /// </summary>
        /// <returns></returns>
        public async Task<TypeOfStoreResult> Store()
        {
            // Saves only in in-memory mode with at least one row; otherwise it returns NotData. If
            // the contract still has no PKID, it returns OK without sending anything, so it must
            // be called after the parent record has its ID.
            if (LoadListInMemory == true && LstContractPaymentPlanInfo != null && LstContractPaymentPlanInfo.Count > 0)
            {
                if (DetailDataInfo?.PKID == null)
                {
                    return TypeOfStoreResult.OK;
                }

                //ParentID
                foreach (var item in LstContractPaymentPlanInfo)
                {
                    // Sets each row's parent ID. PKID is known to be non-null here because of the
                    // check above.
                    item.ContractID =Convert.ToInt32(DetailDataInfo?.PKID);
                }

                return await StoreInternal(LstContractPaymentPlanInfo);                
            }

            return TypeOfStoreResult.NotData;
        }

        /// <summary>
        /// Speichern
        /// </summary>
        /// <returns></returns>
        private async Task<TypeOfStoreResult> StoreInternal(List<ContractPaymentPlanIOModel>? lstContractPaymentPlanInfo)
        {
            // An empty or null list counts as success without a request, so callers may pass the
            // result of a reorder that changed nothing.
            if (lstContractPaymentPlanInfo == null || lstContractPaymentPlanInfo.Count == 0)
            {
                return TypeOfStoreResult.OK;
            }

            var httpClient = await apiHttpClient.GetAuthenticatedClient();
            // The PUT task is not awaited here. It is handed to GetFromJsonAsync, and the same
            // task is handed to ShowError on failure.
            var httpResponse = httpClient.PutAsJsonAsync($"ContractPaymentPlan/PutAsList", lstContractPaymentPlanInfo);

            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(httpResponse);

            if (jsonResponse?.IsSuccess == true)
            {
                return TypeOfStoreResult.OK;
            }

            // On Unauthorized, the stored access token is removed and the browser is forced to the
            // login route. Any other failure shows the server message. Both paths return Abort.
            if (jsonResponse != null && jsonResponse?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);

            }
            else
            {
                await PopupMessageBox.ShowError(httpResponse, jsonResponse?.Message);
            }

            return TypeOfStoreResult.Abort;
        }

        /// <summary>
        /// Closes the SortNo gap left by the deleted row. Example: with rows 1 to 4, deleting 2
        /// turns 3 into 2 and 4 into 3, and only those two rows are collected. This depends on
        /// currentPaymentPlanList being sorted ascending, so the deleted row is met before the rows
        /// after it.
        /// </summary>
        private async Task OnSelectedDelete(object selecteddataitem)
        {
            if (selecteddataitem != null && currentPaymentPlanList != null)
            {
                if (ContractPaymentPlan_ContractDataInfo?.ContractInfo != null)
                {
                    // Marks the contract so its cash flow is recalculated after the plan changed.
                    ContractPaymentPlan_ContractDataInfo.ContractInfo.IsRefreshCashFlow = true;
                }

                int sortNo = 0;
                ContractPaymentPlanIOModel deleteItem = (ContractPaymentPlanIOModel)selecteddataitem;
                List<ContractPaymentPlanIOModel> lstContractPaymentPlanInfoNew = new List<ContractPaymentPlanIOModel>();

                foreach (var item in currentPaymentPlanList)
                {
                    if (item.ContractPaymentPlanID == deleteItem?.ContractPaymentPlanID)
                    {
                        sortNo = item.SortNo;
                    }
                    else if (sortNo > 0 && item.SortNo > sortNo)
                    {
                        item.SortNo--;
                        lstContractPaymentPlanInfoNew?.Add(item);
                    }
                }

                if (LoadListInMemory == false)
                {
                    // In API mode only the renumbered rows are sent; the store result is not
                    // checked.
                    await StoreInternal(lstContractPaymentPlanInfoNew);
                }
                else if (LoadListInMemory == true)
                {
                    // Falls back to matching by ID when the grid passes a different instance than
                    // the one held in the list.
                    var removedItem = currentPaymentPlanList.Contains(deleteItem) ? deleteItem : currentPaymentPlanList.FirstOrDefault(x => x.ContractPaymentPlanID == deleteItem.ContractPaymentPlanID);
                    if (removedItem != null)
                    {
                        currentPaymentPlanList.Remove(removedItem);
                    }
                    LstContractPaymentPlanInfo = currentPaymentPlanList;
                }

            }
        }

        /// <summary>
        /// Called after a row is edited. It flags a cash flow refresh, recomputes gross values over
        /// all grid rows and passes them to the parent.
        /// </summary>
        private async Task OnSelectedEdit(object selecteddataitem)
        {
            if (ContractPaymentPlan_ContractDataInfo?.ContractInfo != null)
            {
                ContractPaymentPlan_ContractDataInfo.ContractInfo.IsRefreshCashFlow = true;
            }

            await SetContractPaymentPlanValueWithTax(DxReportGridPaymentPlan?.CurrentDataList?.OfType<ContractPaymentPlanIOModel>().ToList());
            await OnPaymentPlanListChanged.InvokeAsync(DxReportGridPaymentPlan?.CurrentDataList?.OfType<ContractPaymentPlanIOModel>().ToList());
        }


        #endregion

        #region toolbar events
        ToolbarItemSetting? toolbarItemSettingBtnUp = null;
        ToolbarItemSetting? toolbarItemSettingBtnDown = null;
        /// <summary>
        /// Initial Enabled values for the two buttons when they are created.
        /// </summary>
        private bool UpEnable;
        private bool DownEnable;

        /// <summary>
        /// Swaps the selected row with its predecessor. Example: the selected row has SortNo 3 and
        /// its predecessor 2; they become 2 and 3, and both are collected for saving. A row already
        /// at 1 keeps its SortNo.
        /// </summary>
        async Task ButtonUpClick()
        {
            if (DxReportGridPaymentPlan == null)
            {
                return;
            }

            List<ContractPaymentPlanIOModel> lstContractPaymentPlanInfoNew = new List<ContractPaymentPlanIOModel>();

            if (DxReportGridPaymentPlan.SelectedDataItem != null && currentPaymentPlanList != null)
            {
                selectedPaymentPlanItem = (ContractPaymentPlanIOModel)DxReportGridPaymentPlan.SelectedDataItem;
                // The row is looked up by ID in currentPaymentPlanList, so the instance whose
                // SortNo changes is the one used by CheckButtonsEnableability.
                var selectedItem = currentPaymentPlanList.Where(x => x.ContractPaymentPlanID == selectedPaymentPlanItem?.ContractPaymentPlanID).FirstOrDefault();

                // Without a match this defaults to 1, so the predecessor search looks for SortNo 0
                // and nothing is collected.
                int selectedItemSortNo = selectedItem?.SortNo ?? 1;
                var beforeChangeItem = currentPaymentPlanList.Where(x => x.SortNo == selectedItemSortNo - 1).FirstOrDefault();

                if (selectedItem != null)
                {

                    selectedItem.SortNo = selectedItem.SortNo > 1 ? selectedItem.SortNo - 1 : selectedItem.SortNo;

                    if (beforeChangeItem != null)
                    {
                        beforeChangeItem.SortNo++;
                        lstContractPaymentPlanInfoNew?.Add(beforeChangeItem);
                    }

                    selectedPaymentPlanItem = selectedItem;

                    lstContractPaymentPlanInfoNew?.Add(selectedItem);
                }



                if (LoadListInMemory == false)
                {
                    // Reloads the grid from the API only after a successful save, so the displayed
                    // order matches the stored one.
                    TypeOfStoreResult storeResult = await StoreInternal(lstContractPaymentPlanInfoNew);

                    if (storeResult == TypeOfStoreResult.OK)
                    {
                        await DxReportGridPaymentPlan.LoadDataFromAPI();
                    }
                }
                else if (LoadListInMemory == true)
                {
                    // In memory mode, rebuilds the working list from the grid sorted by the new
                    // SortNo values, then updates the buttons for the moved selection.
                    if (DxReportGridPaymentPlan != null && DxReportGridPaymentPlan.CurrentDataList != null && DxReportGridPaymentPlan.CurrentDataList.Count > 0)
                    {
                        currentPaymentPlanList = DxReportGridPaymentPlan.CurrentDataList.OrderBy(x => x.SortNo).ToList();
                    }

                    LstContractPaymentPlanInfo = currentPaymentPlanList;
                    CheckButtonsEnableability();

                }
            }
        }

        /// <summary>
        /// Mirror of ButtonUpClick: swaps the selected row with its successor. Example: with 4
        /// rows, selecting 2 turns it into 3 and the former 3 into 2. Selecting 4 leaves it at 4,
        /// because the upper bound is the list count and no row 5 exists.
        /// </summary>
        async Task ButtonDownClick()
        {
            if (DxReportGridPaymentPlan == null)
            {
                return;
            }

            List<ContractPaymentPlanIOModel> lstContractPaymentPlanInfoNew = new List<ContractPaymentPlanIOModel>();

            if (DxReportGridPaymentPlan.SelectedDataItem != null && currentPaymentPlanList != null)
            {
                selectedPaymentPlanItem = (ContractPaymentPlanIOModel)DxReportGridPaymentPlan.SelectedDataItem;

                var selectedItem = currentPaymentPlanList.Where(x => x.ContractPaymentPlanID == selectedPaymentPlanItem?.ContractPaymentPlanID).FirstOrDefault();

                int selectedItemNr = selectedItem?.SortNo ?? 1;

                var afterChangeItem = currentPaymentPlanList.Where(x => x.SortNo == selectedItemNr + 1).FirstOrDefault();

                if (selectedItem != null)
                {
                    selectedItem.SortNo = selectedItem.SortNo < currentPaymentPlanList.Count ? selectedItem.SortNo + 1 : selectedItem.SortNo;

                    if (afterChangeItem != null)
                    {
                        afterChangeItem.SortNo--;
                        lstContractPaymentPlanInfoNew?.Add(afterChangeItem);
                    }

                    selectedPaymentPlanItem = selectedItem;
                    lstContractPaymentPlanInfoNew?.Add(selectedItem);
                }


                if (LoadListInMemory == false)
                {

                    TypeOfStoreResult storeResult = await StoreInternal(lstContractPaymentPlanInfoNew);

                    if (storeResult == TypeOfStoreResult.OK)
                    {
                        await DxReportGridPaymentPlan.LoadDataFromAPI();
                    }

                }
                else if (LoadListInMemory == true)
                {

                    // The saved list is a new list sorted by the changed SortNo values.
                    LstContractPaymentPlanInfo = currentPaymentPlanList.OrderBy(x => x.SortNo).ToList();
                    CheckButtonsEnableability();

                }

            }
        }

        /// <summary>
        /// Current selection. The up and down handlers replace it with the matching instance from
        /// currentPaymentPlanList.
        /// </summary>
        private ContractPaymentPlanIOModel? selectedPaymentPlanItem = null;
        /// <summary>
        /// Starts empty, so the handlers work before the first snapshot from the grid.
        /// </summary>
        private List<ContractPaymentPlanIOModel>? currentPaymentPlanList = new();

        /// <summary>
        /// Grid selection callback. A null item clears the selection and disables both buttons.
        /// </summary>
        void OnSelectedChange(object selecteditem)
        {
            selectedPaymentPlanItem = null;

            if (selecteditem != null)
            {
                selectedPaymentPlanItem = (ContractPaymentPlanIOModel)selecteditem;
            }

            CheckButtonsEnableability();
        }

        /// <summary>
        /// Up needs SortNo above 1 and Down needs SortNo below the grid's row count, both only when
        /// IsReadOnly is explicitly false. A null grid or row list makes the comparison false,
        /// which disables Down. StateHasChanged rerenders the toolbar with the new states.
        /// </summary>
        private void CheckButtonsEnableability()
        {


            if (toolbarItemSettingBtnUp != null)
            {
                toolbarItemSettingBtnUp.Enabled = IsReadOnly == false && selectedPaymentPlanItem != null && selectedPaymentPlanItem.SortNo > 1  ;
            }

            if (toolbarItemSettingBtnDown != null)
            {
                toolbarItemSettingBtnDown.Enabled = IsReadOnly == false && selectedPaymentPlanItem != null && selectedPaymentPlanItem.SortNo < DxReportGridPaymentPlan?.CurrentDataList?.Count;
            }

            StateHasChanged();


        }



        #endregion

    }
}
