/*
 * Shows the software licenses assigned to a contract in a grid and lets the user add or remove
 * them through toolbar buttons and a license search popup. For a contract that has a primary key,
 * every add or remove is sent to the API at once and the grid reloads from the server. For a
 * contract without one, the selected licenses are kept in memory until the parent calls Store
 * after the contract has been given its key. After a store that did not fail, the license quantity
 * check compares the license's bought quantity with the quantities of all contracts sharing it,
 * and can update the license after asking the user.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab;

/// <summary>
/// Grid rows, the popup and the saved assignments are all linked through SWLicensesID, and every
/// assignment written here uses AssignRefType 3, the same type used in the grid's request URI.
/// </summary>
public class Contract_Assignment_ListSWLicense : ComponentBase
{
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }

    [Inject] private IJSRuntime JsRuntime { get; set; }

    [Inject] HttpClient httpClient { get; set; }

    /// <summary>
    /// Every API call below takes its client from this factory and reads the JSON response through
    /// it, passing the request task that has not yet been awaited.
    /// </summary>
    [Inject] DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// PKID selects in-memory mode or direct-save mode. LstNotReload is a shared list of component
    /// type names that marks this tab as already set up.
    /// </summary>
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
    /// <summary>
    /// While this is null the parameters are treated as incomplete and no setup happens.
    /// </summary>
    [Parameter] public bool? IsReadOnly { get; set; }
    [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    /// <summary>
    /// Plain Action from the parent, wrapped into an EventCallback when it is handed to the grid.
    /// </summary>
    [Parameter] public Action<int> CountChanged { get; set; }
    /// <summary>
    /// Read by the quantity check so the current contract counts with its own LicenseQuantity
    /// rather than the value the API returns for it.
    /// </summary>
    [Parameter] public ContractIOModel ContractInfo { get; set; } = null;
    /// <summary>
    /// The quantity check only runs when this is 2.
    /// </summary>
    [Parameter] public int? ContractGroupTypeID { get; set; } = null;

    [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>
    /// Set by the reference capture in BuildRenderTree, so it stays null until the first render
    /// with a grid setting; both button handlers check for that.
    /// </summary>
    private DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridTValue<ContractAssignSWLicenseSelectListItem>
        DxReportGridSWLicense { get; set; }

    /// <summary>
    /// Null for a saved contract. For an unsaved contract it is the list handed to the grid as its
    /// data source and later turned into assignments by Store.
    /// </summary>
    private List<ContractAssignSWLicenseSelectListItem> LstContractSWLicenseInfo { get; set; }

    /// <summary>
    /// Copy of the grid's rows, used to skip licenses already assigned when adding and to map
    /// license IDs to ContractAssignmentID values when removing.
    /// </summary>
    private List<ContractAssignSWLicenseSelectListItem> currentSWLicenseList = new List<ContractAssignSWLicenseSelectListItem>();

    /// <summary>
    /// Set to true only when the contract had no PKID at setup, and not reset anywhere in this
    /// component.
    /// </summary>
    private bool LoadListInMemory { get; set; }
    /// <summary>
    /// BuildRenderTree renders nothing while this is null.
    /// </summary>
    GridSetting gridSetting = null;

    /// <summary>
    /// Reference to the license search popup, captured at render.
    /// </summary>
    SearchSWLicense RE_PopUp;

    /// <summary>
    /// Clears this tab's entry in LstNotReload, so a newly created instance builds its grid setting
    /// again in OnParametersSetAsync instead of being skipped.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        if (DetailDataInfo?.LstNotReload.Contains(GetType().Name) == true)
            DetailDataInfo.LstNotReload.Remove(GetType().Name);

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Runs on every parameter change. It refreshes the row snapshot each time, but builds the grid
    /// setting only once per LstNotReload entry.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (DetailDataInfo == null)
            return;

        if (IsReadOnly == null)
            return;

        // The snapshot is only replaced when the grid has at least one row. An empty or missing
        // grid list leaves the previous contents of currentSWLicenseList as they are.
        if (DxReportGridSWLicense?.CurrentDataList != null && DxReportGridSWLicense.CurrentDataList.Count > 0)
        {
            currentSWLicenseList?.Clear();
            foreach (var item in DxReportGridSWLicense.CurrentDataList)
            {
                currentSWLicenseList?.Add(item);
            }
        }

        // The type name acts as a once-only flag: the first call adds it below, and later calls
        // stop here, so the grid setting and the data list are not rebuilt on re-renders.
        if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            return;

        DetailDataInfo.LstNotReload.Add(GetType().Name);

        try
        {
            // Reset first so that, for a saved contract, the grid gets no in-memory list. An
            // unsaved contract gets an empty list to collect its selections.
            LstContractSWLicenseInfo = null;

            if (!DetailDataInfo.PKID.HasValue)
            {
                LoadListInMemory = true;
                LstContractSWLicenseInfo = new List<ContractAssignSWLicenseSelectListItem>();
            }

            // The grid setting is built in a Task.Run. ConfigureAwait(false) is harmless here
            // because nothing follows the await in this method.
            await Task.Run(() =>
                {
                    // The request URI carries reference type 3 and the contract PKID. The column
                    // builder is passed as a callback, so the grid calls CreateColumnSetting when
                    // it creates its columns.
                    gridSetting = new()
                    {
                        // !:---------------------------------------------------
                        //     WICHTIG!: Das Grid muss die gleiche Anzahl an Spalten haben wie
                        //               die Selektierung der Lizenz zum Vertrag!!! 
                        // -------------------------------------------------!:
                        Name = "ListContractSWLicense",
                        SetHeaderInControl = false,
                        GridUISettingID = 1018,
                        RequestUri =
                            $"ContractAssignment/GetByAssignRefTypeAndContractID/3/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        ShowGroupPanel = false,
                        ShowSearchBox = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        DxGridDivClass = "grid-class",
                        DxGridDivStyle = "height:100%;width: 399%;overflow: overlay;", // Muss so sein beim Reloaden!
                        PKNameForSelection = "ContractAssignmentID", // !:Wichtig, für Refresh der Selektierung

                        ToolbarSet = new ToolbarSetting
                        {
                            Items =
                            [
                                // :Wegen Performance immer AutoEnableBySelectionChanged = false !
                                new ToolbarItemSetting()
                                {
                                    // Add is enabled only when IsReadOnly is exactly false. Remove
                                    // is enabled by the grid's selection, and only when the tab is
                                    // not read-only.
                                    Text = ADContractRESX.Add,
                                    Enabled = IsReadOnly == false,
                                    BeginGroup = true,
                                    Click = EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this,
                                        async (DevExpress.Blazor.ToolbarItemClickEventArgs e) =>
                                            await ButtonAddClick()),
                                },
                                new ToolbarItemSetting()
                                {
                                    Text = ADContractRESX.Remove,
                                    AutoEnableBySelectionChanged = true,
                                    HasRightToAutoEnable = IsReadOnly == false,
                                    BeginGroup = true,
                                    Click = EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this,
                                        async (DevExpress.Blazor.ToolbarItemClickEventArgs e) =>
                                            await ButtonRemoveClick()),
                                },
                            ]
                        }
                    };
                })
                .ConfigureAwait(false);
        }
        catch (Exception exp)
        {
            // Any failure while building the setting is only logged, so gridSetting stays null and
            // nothing renders.
            LogToFileAssetDeskContract.LOGFILE._LogToFile(exp);
        }
    }

    /// <summary>
    /// Builds the column list in four bands: catalog data, license data, counts and commercial
    /// data. Each call takes the band caption, the field name of the row and the column caption;
    /// the grid data and type codes are passed in to GridColumnSettingList.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
        Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
    {
        var GridColumnList =
            new DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.GridColumnSettingList(lstgridData, dicColumnTypeCode);

        // GridSettingBand_SWCatalog
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CategoryName", ADLicenseRESX.Category);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatCatalogNo", ADLicenseRESX.CatalogNumber);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdName", ADLicenseRESX.Name);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatSupportTo", ADLicenseRESX.SupportTo);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatIsLicenseRequired",
            ADLicenseRESX.IsLicenseRequired);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdVersion", ADLicenseRESX.Version);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdLanguage", ADLicenseRESX.Language);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdVendor", ADLicenseRESX.Manufacturer);
        
        // GridSettingBand_SWLicense
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "InventoryNo", ADLicenseRESX.InventoryNo);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "Descr", ADLicenseRESX.Description);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "LicenseNo", ADLicenseRESX.LicenseKey);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "LicenseGroupName", ADLicenseRESX.LicenseGroup);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "SWLicenseMetricName", ADLicenseRESX.Metric);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "AllocationPeriod", ADLicenseRESX.AllocationPeriod);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "Setupmedia", ADLicenseRESX.Setupmedia);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicense, "IsActivated", ADLicenseRESX.IsActivated);

        // GridSettingBand_SWLicenseRuleCount
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseRuleCount, "Quantity", ADLicenseRESX.Bought);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseRuleCount, "Usable", ADLicenseRESX.Usable);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseRuleCount, "AllocatedLicenses", ADLicenseRESX.Used);

        // GridSettingBand_SWLicenseCommercial
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "Department", ADLicenseRESX.Department);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CostCenterName",
            ADContractRESX.CostCenter);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CostCenterDescription",
            ADContractRESX.CostCenterDescription);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeCode",
            ADContractRESX.CompanyCode);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeName",
            ADContractRESX.CompanyCodeName);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeDescription",
            ADContractRESX.CompanyCodeDescription);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "RegionName",
            ADLicenseRESX.RegionName);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "ResponsibleEmployee",
            ADLicenseRESX.Responsible);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "Vendor", ADLicenseRESX.Vendor);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "PurchaseDate",
            ADLicenseRESX.PurchaseDate);
        // The two value columns are given TypeCode.Decimal explicitly; all other columns are added
        // without a typeCode argument.
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "SWValue", ADLicenseRESX.SWValue,
            typeCode: TypeCode.Decimal);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "SWValueWithTax",
            ADLicenseRESX.SWValueWithTax, typeCode: TypeCode.Decimal);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "TaxRate", ADLicenseRESX.TaxRate);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "OrderNumber",
            ADLicenseRESX.OrderNumber);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "ExtOrderNumber",
            ADLicenseRESX.ExtOrderNumber);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "DeliveryNote",
            ADLicenseRESX.DeliveryNote);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "InvoiceNo", ADLicenseRESX.InvoiceNumber);
        GridColumnList.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "InvoiceDate", ADLicenseRESX.InvoiceDate);
 
        // Only the collected settings are returned; the list wrapper itself is discarded.
        return GridColumnList.LstGridColumnSetting;
    }

    /// <summary>
    /// Called by the owner of this tab. The result is NoNeedToSave unless in-memory selections were
    /// written, and Error when writing is needed but the contract still has no PKID.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        TypeOfStoreResult storeResult = TypeOfStoreResult.NoNeedToSave;

        // Only the in-memory mode has anything to write. In direct-save mode the adds and removes
        // were already stored when the buttons were clicked.
        if (LoadListInMemory && LstContractSWLicenseInfo != null)
        {
            if (DetailDataInfo?.PKID == null)
                return TypeOfStoreResult.Error;

            // Each selected license becomes an assignment with reference type 3. The contract ID
            // is filled in afterwards from the PKID, which is known to be non-null at this point.
            List<ContractAssignmentIOModel> addedSWLicenseList = LstContractSWLicenseInfo.Select(x => new ContractAssignmentIOModel() { AssignRefID = x.SWLicensesID, AssignRefType = 3, LastUpdate = DateTime.Now }).ToList();
            foreach (var item in addedSWLicenseList)
                item.ContractID = Convert.ToInt32(DetailDataInfo?.PKID);

            // Returns Error or Successful_WithChanges; the in-memory list itself is not cleared
            // here.
            storeResult = await StoreInternal(addedSWLicenseList);
        }

        // The quantity check also runs after NoNeedToSave, so it runs on every store that does not
        // fail.
        if (storeResult != TypeOfStoreResult.Error)
            await CheckForDifferentLicenseQuantity();

        return storeResult;
    }

    /// <summary>
    /// Sends additions and deletions together in one PUT to ContractAssignment/PutAsList. With both
    /// lists null it returns Successful_WithChanges without calling the API.
    /// </summary>
    private async Task<TypeOfStoreResult> StoreInternal(
        List<ContractAssignmentIOModel> addedSWLicenseList = null, List<int> deletedSWLicenseList = null)
    {
        if (addedSWLicenseList == null && deletedSWLicenseList == null)
            return TypeOfStoreResult.Successful_WithChanges;

        var contractAssignmentModel = new ContractAssignmentUpdateModel();
        contractAssignmentModel.contractAssignmentList_Add = addedSWLicenseList;
        contractAssignmentModel.contractAssignmentList_Delete = deletedSWLicenseList;

        var apiClient = await apiHttpClient.GetAuthenticatedClient(false);
        // The task is not awaited here; GetFromJsonAsync awaits it and reads the body as a
        // JsonResponse.
        var response = apiClient.PutAsJsonAsync($"ContractAssignment/PutAsList", contractAssignmentModel);
        var apiResponse = await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse>(response);
        if (apiResponse?.IsSuccess == true)
        {
            // On success the list of additions passed in is emptied, so the caller's list no
            // longer holds the sent items.
            addedSWLicenseList?.Clear();
            return TypeOfStoreResult.Successful_WithChanges;
        }
        else if (apiResponse is not null && apiResponse.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
        {
            // On Unauthorized the stored access token is removed and the browser is sent to
            // /redirectToLogin with a full reload; the method still returns Error.
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
            await PopupMessageBox.ShowError(response, apiResponse?.Message);

        // Reached on Unauthorized and on every other failure; only the success branch returns
        // early.
        return TypeOfStoreResult.Error;
    }

    /// <summary>
    /// Opens the search popup and takes its result only when it is a non-empty list of license
    /// rows. A cancelled or empty selection does nothing.
    /// </summary>
    private async Task ButtonAddClick()
    {
        if (DxReportGridSWLicense == null)
            return;

        if (DxReportGridSWLicense.CurrentDataList != null)
        {
            if (RE_PopUp is null)
                return;

            // The pattern match covers both a null result and a result of another type, so only a
            // list with at least one item gets through.
            if (await RE_PopUp.ShowPopup() is List<ContractAssignSWLicenseSelectListItem>
                {
                    Count: > 0
                } selectedRefencesList)
            {
                List<ContractAssignmentIOModel> addedSWLicenseList = new List<ContractAssignmentIOModel>();

                // Every selected license is checked separately against two lists: the grid
                // snapshot for the API additions, and the in-memory list for unsaved contracts.
                // Example: choosing licenses 5 and 9 while 5 is already in the grid sends only 9.
                foreach (var item in selectedRefencesList)
                {
                    // add only references which not exists
                    if (currentSWLicenseList != null &&
                        !currentSWLicenseList.Where(x => x.SWLicensesID == item.SWLicensesID).Any())
                    {
                        // Convert.ToInt32 turns a null PKID into 0, but this list is only sent in
                        // direct-save mode, where the PKID was present at setup.
                        addedSWLicenseList?.Add(new ContractAssignmentIOModel()
                        {
                            AssignRefID = item.SWLicensesID,
                            AssignRefType = 3,
                            ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                            LastUpdate = DateTime.Now
                        });
                    }

                    // In in-memory mode the row itself is appended, unless a row with the same
                    // SWLicensesID is already there, so the grid shows it before anything is
                    // stored.
                    if (LoadListInMemory && LstContractSWLicenseInfo != null &&
                        !LstContractSWLicenseInfo.Where(x => x.SWLicensesID == item.SWLicensesID).Any())
                    {
                        LstContractSWLicenseInfo?.Add(item);
                    }
                }

                // Only a saved contract writes at once. In memory mode the additions built above
                // are not sent; Store builds its own list later.
                if (!LoadListInMemory)
                {
                    if (await StoreInternal(addedSWLicenseList) == TypeOfStoreResult.Successful_WithChanges)
                    {
                        await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                            { ShowSavedDataSuccess = true });
                        // After a successful save the grid reloads its data from the API, and the
                        // next OnParametersSetAsync copies the new rows into the snapshot.
                        await DxReportGridSWLicense.LoadDataFromAPI(false, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the selected rows. For a saved contract it deletes their assignment records through
    /// the API; for an unsaved one it drops them from the in-memory list.
    /// </summary>
    private async Task ButtonRemoveClick()
    {
        if (DxReportGridSWLicense == null)
            return;

        // SelectedDataItem is only the gate. The rows actually removed come from
        // SelectedDataItems, which can hold several rows.
        if (DxReportGridSWLicense.SelectedDataItem != null && currentSWLicenseList != null)
        {
            List<ContractAssignSWLicenseSelectListItem> selectedBaseAssetsList =
                DxReportGridSWLicense.SelectedDataItems?.OfType<ContractAssignSWLicenseSelectListItem>().ToList();
            if (selectedBaseAssetsList != null && selectedBaseAssetsList.Count > 0)
            {
                // Rows are matched by license ID, and the delete request needs assignment IDs.
                // Example: a selected row for license 42 whose snapshot row has
                // ContractAssignmentID 7 adds 7 to the delete list.
                List<int> selectedItemId = selectedBaseAssetsList.Select(x => x.SWLicensesID).ToList();

                List<int> deletedSNLservicesList = new List<int>();
                foreach (var item in currentSWLicenseList)
                {
                    if (selectedItemId.Contains(item.SWLicensesID))
                        deletedSNLservicesList?.Add(item.ContractAssignmentID);
                }

                // The snapshot is trimmed at once, so a later Add can add these licenses again
                // even before the grid reloads.
                currentSWLicenseList.RemoveAll(x => selectedItemId.Contains(x.SWLicensesID));

                // The API is only called for a saved contract, and the grid only reloads after a
                // successful delete.
                if (!LoadListInMemory)
                {
                    if (await StoreInternal(null, deletedSNLservicesList) == TypeOfStoreResult.Successful_WithChanges)
                    {
                        await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                            { ShowSavedDataSuccess = true });
                        await DxReportGridSWLicense.LoadDataFromAPI(false, false);
                    }
                }
                else if (LoadListInMemory)
                {
                    // For an unsaved contract the grid's in-memory list is replaced by a deep copy
                    // of its rows without the removed ones. Grid and currentSWLicenseList then hold
                    // separate lists.
                    LstContractSWLicenseInfo =
                        DRARIRA.AssetDesk.API.BLL.Extentions.DataHelper.DeepClone<List<ContractAssignSWLicenseSelectListItem>>(
                            LstContractSWLicenseInfo.Where(x => !selectedItemId.Contains(x.SWLicensesID)).ToList());
                    DxReportGridSWLicense.DoSelectedDataItemChanged_RaiseEvent(null, true);
                }
            }
        }
    }

    /// <summary>
    /// For contract group type 2 with exactly one assigned license, sums the license quantity over
    /// all contracts that reference that license. If the sum differs from the license's bought
    /// quantity, it offers to set the license to that sum. Every exception is logged and swallowed,
    /// so the store result is never affected.
    /// </summary>
    private async Task CheckForDifferentLicenseQuantity()
    {
        try
        {
            // Null and every value other than 2 leave the method.
            if (ContractGroupTypeID is null or not 2)
                return;

            // With zero rows or more than one row nothing is checked.
            if (DxReportGridSWLicense?.CurrentDataList != null && DxReportGridSWLicense.CurrentDataList.Count == 1)
            {
                ContractAssignSWLicenseSelectListItem contractAssignSWLicenseSelectListItem =
                    DxReportGridSWLicense.CurrentDataList[0];
                int countLicenseAllocatedContract = 0;
                int licenseQuantity = 0;

                // Aktuellen Vertrag holen und prüfen:
                // Mehrere Verträge müssen auf thn gleichen Lziizenzsatz zugewiesen sein!

                ContractSqlParamsIOModel postBody = new ContractSqlParamsIOModel()
                {
                    AssignRefID = contractAssignSWLicenseSelectListItem.SWLicensesID,
                    AssignRefType = 3
                };
                // Asks for all contracts that reference this license with reference type 3.
                var apiClient = await apiHttpClient.GetAuthenticatedClient(false);
                var response = apiClient.PostAsJsonAsync($"Contract/contract-by-reftype", postBody);
                var responseContractsByRefTypeAsync =
                    await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse<RtReportExpandoDataResponseModel>>(
                        response);
                // A failed lookup leaves licenseQuantity at 0, and the check below then does
                // nothing.
                if (responseContractsByRefTypeAsync?.IsSuccess == true)
                {
                    if (responseContractsByRefTypeAsync.Data == null)
                        return;

                    // Only rows that carry a ContractID are counted; each of them adds one to the
                    // contract count.
                    foreach (Dictionary<string, object> dic in responseContractsByRefTypeAsync.Data.Data)
                    {
                        if (dic.ContainsKey("ContractID"))
                        {
                            // The current contract uses ContractInfo.LicenseQuantity, so an edited
                            // value counts as well. When ContractInfo is null this branch is never
                            // taken, because the comparison with a null ContractID is false.
                            if (Convert.ToInt32(dic["ContractID"]) == ContractInfo?.ContractID)
                            {
                                licenseQuantity += ContractInfo.LicenseQuantity ?? 0;
                                countLicenseAllocatedContract++;
                            }
                            else
                            {
                                // A row without LicenseQuantity is still counted as a contract but
                                // adds nothing to the sum; a null value is converted to 0.
                                if (dic.ContainsKey("LicenseQuantity"))
                                    licenseQuantity += Convert.ToInt32(dic["LicenseQuantity"] ?? 0);

                                countLicenseAllocatedContract++;
                            }
                        }
                    }
                }

                // Example: the current contract holds 10 and one other contract holds 5, so the
                // sum is 15 across two contracts. If the license's Quantity is 12, the user is
                // asked, and the plural AllocatedContracts text fills YYY. A sum of 0 never
                // prompts.
                if (licenseQuantity > 0 && contractAssignSWLicenseSelectListItem.Quantity != licenseQuantity)
                {
                    // The resource text uses placeholder tokens, which are replaced with the
                    // inventory number, the current quantity, the new quantity, the product name
                    // and the singular or plural contract wording.
                    string msgInfo =
                        ADContractRESX.MsgBoxSWLicenseSetNewQuantityFromContract
                            .Replace("XXX", contractAssignSWLicenseSelectListItem.InventoryNo)
                            .Replace("WWW",
                                contractAssignSWLicenseSelectListItem.Quantity.GetValueOrDefault().ToString()) // Current Quantity
                            .Replace("ZZZ", licenseQuantity.ToString()) // New Quantity
                            .Replace("SWC",
                                contractAssignSWLicenseSelectListItem.CatProdName)
                        .Replace("YYY",
                         countLicenseAllocatedContract > 1
                             ? ADContractRESX.AllocatedContracts
                             : ADContractRESX.AllocatedContract);

                    // Only an explicit No stops here; any other answer goes on to the update.
                    string res = await PopupMessageBox.Show("Asset.Desk WEB", msgInfo, DRARIRAPopupMessageBox.ButtonYes,
                        DRARIRAPopupMessageBox.ButtonNo);
                    if (res == DRARIRAPopupMessageBox.ButtonNo)
                        return;

                    // Gets the quantities already allocated from this license, which have to fit
                    // within the new quantity.
                    var responseSum =
                        apiClient.GetAsync(
                            $"SWCatalogToObject/GetSumLicQuantity/{contractAssignSWLicenseSelectListItem.SWLicensesID}");
                    var apiResponseSum =
                        await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse<List<int>>>(
                            responseSum);
                    if (apiResponseSum?.IsSuccess == true)
                    {
                        if (apiResponseSum.Data == null || apiResponseSum.Data.Count == 0)
                            return;

                        // An empty list or a sum of 0 ends the method, and the license is then not
                        // updated. If the call fails, the update goes ahead without this check.
                        int intSum = apiResponseSum.Data.Sum();
                        if (intSum == 0)
                            return;

                        // Example: 18 allocated against a new quantity of 15 shows the warning and
                        // leaves the license unchanged.
                        if (intSum > licenseQuantity)
                        {
                            await PopupMessageBox.ShowWarning(ADContractRESX.MsgBoxLicensesFallBelow
                                .Replace("XXX", intSum.ToString())
                                .Replace("YYY", intSum.ToString())
                            );
                            return;
                        }
                    }

                    // Loads the full license record so that the PUT below sends it back complete,
                    // with only Quantity and Usable changed.
                    var responseSWLicenses =
                        apiClient.GetAsync($"SWLicenses/{contractAssignSWLicenseSelectListItem.SWLicensesID}");
                    var apiResponseSWLicenses =
                        await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse<SWLicensesIOModel>>(
                            responseSWLicenses);
                    if (apiResponseSWLicenses?.IsSuccess == true)
                    {
                        if (apiResponseSWLicenses.Data == null)
                            return;

                        SWLicensesIOModel swLicenseSave = apiResponseSWLicenses.Data;

                        // Auf LicenseQuantity prüfen
                        int quantityDifference = licenseQuantity - (swLicenseSave.Quantity ?? 0);
                        // The difference is taken before Quantity is overwritten. Example: stored
                        // 12, new 15 gives a difference of 3, so a Usable of 7 becomes 10.
                        swLicenseSave.Quantity = licenseQuantity;

                        // Bei der Metrik= Anzahl Nutzer, gilt nicht quantityDifference
                        if (swLicenseSave.SWLicenseMetricID != 6)
                        {
                            swLicenseSave.Usable = swLicenseSave.Usable + quantityDifference;
                        }

                        // The whole license record is written back with PUT SWLicenses.
                        var responseSWLicensesUpdate = apiClient.PutAsJsonAsync("SWLicenses", swLicenseSave);
                        var apiResponseSWLicensesUpdate =
                            await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse>(
                                responseSWLicensesUpdate);
                        // The error box is shown only for an explicit failure; a null response
                        // shows nothing.
                        if (apiResponseSWLicensesUpdate?.IsSuccess == false)
                            await PopupMessageBox.ShowError(responseSWLicensesUpdate,
                                apiResponseSWLicensesUpdate?.Message);
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Errors are only logged, so the store result the caller gets stays as it was.
            LogToFileAssetDeskContract.LOGFILE._LogToFile(e);
        }
    }

    #region Render

    /// <summary>
    /// Builds the grid, followed by the search popup, by hand, once gridSetting exists. Both
    /// reference captures fill the fields that the button handlers depend on.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (gridSetting != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "overflow:hidden; height:calc((100vh - 45rem)) !important;");
            builder.AddAttribute(2, "class", "w-full border rounded-xl text-xl align-content-start p-4");
            builder.OpenComponent<DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridTValue<ContractAssignSWLicenseSelectListItem>>(3);
            builder.AddComponentParameter(4, "UseMyDataSourceOnlyIfSet", true);
            // Null for a saved contract. For an unsaved one the in-memory list, which
            // ButtonRemoveClick replaces with a new list on each removal.
            builder.AddComponentParameter(5, "MyDataSource", LstContractSWLicenseInfo);
            builder.AddComponentParameter(6, "GridSet", gridSetting);
            // Wraps the parent's Action so the grid can raise it as an EventCallback on this
            // component.
            builder.AddComponentParameter(8, "CountChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, CountChanged));
            builder.AddComponentReferenceCapture(9, value => DxReportGridSWLicense =
                (DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridTValue<ContractAssignSWLicenseSelectListItem>)value);
            builder.CloseComponent();
            builder.CloseElement();

            // The popup gets the same DetailDataInfo. ButtonAddClick opens it through the captured
            // RE_PopUp reference.
            builder.OpenComponent<SearchSWLicense>(10);
            builder.AddComponentParameter(11, "DetailDataInfo", DetailDataInfo);
            builder.AddComponentReferenceCapture(12, value => RE_PopUp = (SearchSWLicense)value);
            builder.CloseComponent();
        }
    }

    #endregion
}
