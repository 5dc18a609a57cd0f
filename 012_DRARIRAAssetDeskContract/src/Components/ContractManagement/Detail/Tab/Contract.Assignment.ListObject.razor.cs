/*
 * Shows the assets linked to one contract in a grid, with Add and Remove toolbar buttons and a
 * search popup for picking assets. It works in one of two modes, chosen by whether the contract
 * already has a PKID. For a contract that has not been saved yet, picked assets are kept in
 * LstContractObjectInfo in memory, and the parent writes them later through Store. For a saved
 * contract, each add or remove is sent at once through StoreInternal, and the grid then reloads
 * from the API. DetailDataInfo.LstNotReload is shared with the other tabs and ensures the grid
 * settings are built only once per component instance. currentObjectList is a copy of the grid's
 * rows, used to skip duplicate assets and to turn asset IDs into assignment IDs when removing.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.AssetDesk.UserDefFields;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab;

/// <summary>
/// Builds its markup by hand in BuildRenderTree instead of a .razor template, so the grid and popup
/// references are captured through AddComponentReferenceCapture.
/// </summary>
public class Contract_Assignment_ListObject : ComponentBase
{
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; } = null!;

    [Inject]
    private SaleTaxHelper SaleTaxClassic { get; set; } = null!;

    [Inject]
    private NavigationManager Navigation { get; set; } = null!;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = null!;

    [Inject]
    private HttpClient httpClient { get; set; } = null!;

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

    /// <summary>
    /// A null PKID means the contract is new, which switches the component into in-memory mode.
    /// LstNotReload holds the class names of tabs that must not rebuild their settings.
    /// </summary>
    [Parameter]
    public FormDetailBaseData? DetailDataInfo { get; set; }


    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// Passed on to the grid wrapped in an EventCallback, so the parent receives the row count
    /// whenever the grid reports it.
    /// </summary>
    [Parameter]
    public Action<int> CountChanged { get; set; } = null!;

    /// <summary>
    /// While this is null, OnParametersSetAsync returns before building gridSetting, so nothing
    /// renders. Once set, false enables Add and allows Remove to enable itself when rows are
    /// selected.
    /// </summary>
    [Parameter]
    public bool? IsReadOnly { get; set; }

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

    /// <summary>
    /// Stays null until the first render that includes the grid. The toolbar handlers and
    /// OnParametersSetAsync therefore check it before use.
    /// </summary>
    private DRARIRADxReportGridTValue<ContractAssignObjectSelectListItem> DxReportGridObject { get; set; } = null!;
    /// <summary>
    /// Set to null in API mode, so the grid (with UseMyDataSourceOnlyIfSet) loads through
    /// RequestUri instead. In in-memory mode it is the grid's whole data source.
    /// </summary>
    private List<ContractAssignObjectSelectListItem> LstContractObjectInfo { get; set; } = null!;

    /// <summary>
    /// Set to true only when PKID is missing at setup, and never reset in this class. Every later
    /// add, remove and Store call branches on it.
    /// </summary>
    private bool LoadListInMemory { get; set; }
    private GridSetting gridSetting = null!;
    private Detail.SearchObject RE_PopUp = null!;
    /// <summary>
    /// Filled from the grid's CurrentDataList on each parameter set. Each row carries both AssetID
    /// and ContractAssignmentID, which ButtonRemoveClick needs to build delete requests.
    /// </summary>
    private List<ContractAssignObjectSelectListItem> currentObjectList = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // gridSetting is built asynchronously in OnParametersSetAsync. Until it exists, the first
        // renders output nothing, and the grid and popup references stay null.
        if (gridSetting is null)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "overflow:hidden; height:calc((100vh - 45rem)) !important;");
        builder.AddAttribute(2, "class", "w-full border rounded-xl text-xl align-content-start p-4");
        builder.OpenComponent<DRARIRADxReportGridTValue<ContractAssignObjectSelectListItem>>(3);
        builder.AddComponentParameter(4, "UseMyDataSourceOnlyIfSet", true);
        builder.AddComponentParameter(5, "MyDataSource", LstContractObjectInfo);
        builder.AddComponentParameter(6, "GridSet", gridSetting);
        // The Action is wrapped with this component as receiver, so invoking it through the grid
        // also triggers a re-render here.
        builder.AddComponentParameter(8, "CountChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, CountChanged));
        builder.AddComponentReferenceCapture(9, value => DxReportGridObject = (DRARIRADxReportGridTValue<ContractAssignObjectSelectListItem>)value);
        builder.CloseComponent();
        builder.CloseElement();

        // The search popup is always rendered beside the grid but stays hidden until
        // ButtonAddClick calls ShowPopup. It receives the same DetailDataInfo.
        builder.OpenComponent<Detail.SearchObject>(10);
        builder.AddComponentParameter(11, "DetailDataInfo", DetailDataInfo);
        builder.AddComponentReferenceCapture(12, value => RE_PopUp = (Detail.SearchObject)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// A new instance removes its own class name from LstNotReload, so that the first
    /// OnParametersSetAsync afterwards builds the settings again.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // care - nezahazouji se ostatní nastavení pro strany
        // pokud se má znova nenačítat strana tak se pouze odstraní díky názvu třídy
        if (DetailDataInfo is not null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        { DetailDataInfo.LstNotReload.Remove(GetType().Name); }

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        if (DetailDataInfo is null)
            return;

        if (!IsReadOnly.HasValue)
            return;

        // The copy is refreshed only when the grid already holds rows. If the grid is empty, the
        // previous contents of currentObjectList are kept.
        if (DxReportGridObject is not null && DxReportGridObject.CurrentDataList is not null && DxReportGridObject.CurrentDataList.Count > 0)
        {
            currentObjectList?.Clear();
            foreach (var item in DxReportGridObject.CurrentDataList)
                currentObjectList?.Add(item);
        }

        // nemusí se stále znova načítat strana - (pouze při novém prvku)
        if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            return;

        // nemusí se stále znova načítat strana
        DetailDataInfo.LstNotReload.Add(GetType().Name);

        try
        {
            // Cleared first so that a saved contract falls back to API loading. Only a contract
            // without a PKID gets an empty in-memory list.
            LstContractObjectInfo = null!;
            if (!DetailDataInfo.PKID.HasValue)
            {
                LoadListInMemory = true;
                LstContractObjectInfo = new();
            }

            await Task.Run(() =>
            {
                // The URI embeds the object ref type and the contract PKID, so a contract with
                // PKID 42 loads only object assignments for contract 42. PKNameForSelection makes
                // the grid identify selected rows by ContractAssignmentID.
                gridSetting = new GridSetting()
                {
                    Name = "ListContractObject",
                    SetHeaderInControl = false,
                    GridUISettingID = (int)AssetDeskGridUISettingEnum.Contract_Assignment_Object_ListObject,
                    RequestUri = $"ContractAssignment/{"GetByAssignRefTypeAndContractID"}/{(int)TypeOfContractAssignRefType.Object}/{DetailDataInfo.PKID}",  // PoužitýMajetek
                    OnCreateColumnSetting = CreateColumnSetting,
                    OnCreateTotalSummarySetting = CreateTotalSummarySetting,
                    OpenTreeBtn = false,
                    ShowGroupPanel = false,
                    ShowSearchBox = false,
                    PageSizeSelectorVisible = false,
                    AllowPrintAndExport = false,
                    AllowSort = false,
                    FilterMenuButtonDisplayModeGrid = GridFilterMenuButtonDisplayMode.Always,
                    DxGridDivClass = "grid-class",    //VisualStudio si tyto nastavené CSS nepamatuje, a po každém načteni je musím vložit ručně
                    DxGridDivStyle = "height:100%;width: 399%;overflow: overlay;",
                    PKNameForSelection = nameof(ContractAssignObjectSelectListItem.ContractAssignmentID)
                };

                // Add is enabled only when IsReadOnly is exactly false. Remove is enabled by row
                // selection, and only if that same condition grants the right.
                gridSetting.ToolbarSet = new ToolbarSetting();
                gridSetting.ToolbarSet.Items = new List<ToolbarItemSetting>()
                    {   new ToolbarItemSetting()
                        {
                            Text = ADContractRESX.Add,
                            Enabled = IsReadOnly == false,
                            BeginGroup = true,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => await ButtonAddClick())
                        },
                        new ToolbarItemSetting()
                        {
                            Text = ADContractRESX.Remove,
                            AutoEnableBySelectionChanged = true,
                            HasRightToAutoEnable = IsReadOnly == false,
                            BeginGroup = true,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => await ButtonRemoveClick())
                        }
                    };
            }).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // The exception is logged and swallowed. gridSetting may then stay null, and the tab
            // renders empty.
            LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
        }
    }


    /// <summary>
    /// Called back by the grid with its loaded rows and column type codes. It returns the columns
    /// in the order they are added, each 150px wide.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null!, object lstUserDefInfosSettingIOModel = null!)
    {
        var LstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.AssetName), ADDeviceRESX.Name, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.InventoryNo), ADDeviceRESX.InventoryNo, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.AssetTypeName), ADDeviceRESX.DeviceType, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.Model), ADDeviceRESX.Model, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.Manufacturer), ADDeviceRESX.Manufacturer, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.Type), ADDeviceRESX.Model, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.SerialNo), ADDeviceRESX.SerialNo, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.DeliveryNote), ADDeviceRESX.DeliveryNote, true, null, "150px");
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.PurchaseDate), ADDeviceRESX.PurchaseDate, false, null, "150px");
        // The two extra arguments mark both price columns as Decimal, matching the summaries built
        // in CreateTotalSummarySetting.
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.PurchasePrice), ADDeviceRESX.PurchasePrice, false, null, "150px", true, TypeCode.Decimal);
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.PurchasePriceWithTax), ADDeviceRESX.PurchasePriceWithTax, false, null, "150px", true, TypeCode.Decimal);
        LstGridColumnSetting.Add(nameof(ContractAssignObjectSelectListItem.Employee), ADDeviceRESX.Employee, true, null, "150px");

        return LstGridColumnSetting.LstGridColumnSetting;
    }

    /// <summary>
    /// Adds total summaries for the two price columns, built from the same row data and type codes
    /// the grid passes to CreateColumnSetting.
    /// </summary>
    private List<GridSummarySetting> CreateTotalSummarySetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null!)
    {
        GridSummarySettingList LstGridSummarySetting = new(lstgridData, dicColumnTypeCode);

        LstGridSummarySetting.Add(nameof(ContractAssignObjectSelectListItem.PurchasePrice));
        LstGridSummarySetting.Add(nameof(ContractAssignObjectSelectListItem.PurchasePriceWithTax));

        return LstGridSummarySetting.LstGridSummarySetting;
    }


    /// <summary>
    /// Public so the parent form can call it once the contract is saved. It only writes anything in
    /// in-memory mode. In API mode every change was already sent, so it reports
    /// NotFoundAnythingToSave.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        if (LoadListInMemory)
        {
            if (LstContractObjectInfo is null)
                return TypeOfStoreResult.NotFoundAnythingToSave;

            // Returns Failed if the contract still has no PKID here, because the assignments could
            // not be linked to it. Example: three in-memory assets with PKID 17 become three
            // models with ContractID 17, sent in one PUT.
            if (DetailDataInfo?.PKID is null)
                return TypeOfStoreResult.Failed;

            List<ContractAssignmentIOModel> addedObjectList = LstContractObjectInfo.Select(x => new ContractAssignmentIOModel()
            {
                AssignRefID = x.AssetID,
                AssignRefType = (int)TypeOfContractAssignRefType.Object,
                LastUpdate = DateTime.Now
            }).ToList();

            foreach (ContractAssignmentIOModel item in addedObjectList)
            {
                item.ContractID = Convert.ToInt32(DetailDataInfo?.PKID);
            }

            return await StoreInternal(addedObjectList);
        }

        return TypeOfStoreResult.NotFoundAnythingToSave;
    }

    /// <summary>
    /// Sends additions and deletions together in one PUT to ContractAssignment/PutAsList. If both
    /// lists are null, it returns Saved without making any request.
    /// </summary>
    private async Task<TypeOfStoreResult> StoreInternal(List<ContractAssignmentIOModel>? addedObjectList = null, List<int>? deletedObjectList = null)
    {
        if (addedObjectList is null && deletedObjectList is null)
            return TypeOfStoreResult.Saved;

        ContractAssignmentUpdateModel contractAssignmentUpdateModel = new();
        contractAssignmentUpdateModel.contractAssignmentList_Add = addedObjectList;
        contractAssignmentUpdateModel.contractAssignmentList_Delete = deletedObjectList;

        var clientForToken = await apiHttpClient.GetAuthenticatedClient();
        var client = clientForToken;

        // The request task is not awaited here. It is handed to apiHttpClient.GetFromJsonAsync,
        // which awaits it and reads the JsonResponse.
        var response = client.PutAsJsonAsync("ContractAssignment/PutAsList",
                                             contractAssignmentUpdateModel);

        API.Core.Response.JsonResponse? returnObject = await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse>(response);      //klasické volání httpClient.GetFromJsonAsync() nejede (vrací to., vzhledem k tomu,že je to __Blazor.DRARIRA.AssetDesk.Contract.Components.ContractManagement.DetailOrg4.TypeInference.CreateCascadingValue_13...)

        if (returnObject?.IsSuccess == true)
        {
            // kvuli refreš strany pri nejake opearci na disku
            addedObjectList?.Clear();
            return TypeOfStoreResult.Saved;
        }
        else
        {
            // On an Unauthorized result, the stored accessToken is removed and a full page load
            // goes to the login redirect. Any other failure shows the response and message in a
            // popup. Both paths return Failed.
            if (returnObject?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, returnObject?.Message);
            }
        }

        return TypeOfStoreResult.Failed;
    }

    private async Task ButtonAddClick()
    {
        if (DxReportGridObject == null)
            return;

        // Does nothing unless the grid has loaded a data list and the popup reference has been
        // captured.
        if (DxReportGridObject.CurrentDataList is not null && RE_PopUp is not null)
        {
            var selectedObjects = await RE_PopUp.ShowPopup();

            if (selectedObjects is not null && selectedObjects.Count > 0)
            {
                List<ContractAssignmentIOModel> addedObjectList = new();
                foreach (ContractAssignObjectSelectListItem item in selectedObjects)
                {
                    // Assets already present in currentObjectList are skipped. Example: if assets
                    // 5 and 7 are shown and the popup returns 5 and 8, only 8 is queued.
                    if (currentObjectList is not null && !currentObjectList.Where(x => x.AssetID == item.AssetID).Any())
                    {
                        addedObjectList?.Add(new()
                        {
                            AssignRefID = item.AssetID,
                            AssignRefType = (int)TypeOfContractAssignRefType.Object,
                            ContractID = Convert.ToInt32(DetailDataInfo?.PKID),
                            LastUpdate = DateTime.Now
                        }); ;
                    }

                    // In in-memory mode, the picked item itself is added to the grid's data
                    // source, again skipping AssetIDs that are already in it.
                    if (LoadListInMemory)
                    {
                        if (LstContractObjectInfo is not null && !LstContractObjectInfo.Where(x => x.AssetID == item.AssetID).Any())
                        {
                            LstContractObjectInfo?.Add(item);
                        }
                    }
                }

                // Only API mode sends the queued models. In in-memory mode addedObjectList is
                // discarded, and Store later builds models from LstContractObjectInfo instead.
                // After a successful save, a toast is shown and the grid reloads.
                if (!LoadListInMemory)
                {
                    var storeResultType = await StoreInternal(addedObjectList);
                    if (storeResultType == TypeOfStoreResult.Saved)
                    {
                        await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                        {
                            ShowSavedDataSuccess = true
                        });

                        await DxReportGridObject.LoadDataFromAPI();
                    }
                }
            }
        }
    }

    private async Task ButtonRemoveClick()
    {
        if (DxReportGridObject == null)
            return;

        // The guard checks the single SelectedDataItem, but the code then reads the
        // multi-selection list SelectedDataItems.
        if (DxReportGridObject.SelectedDataItem is not null && currentObjectList is not null)
        {
            List<ContractAssignObjectSelectListItem>? selectedObjectsRemove = DxReportGridObject.SelectedDataItems?
                                                             .OfType<ContractAssignObjectSelectListItem>()
                                                             .ToList();

            if (selectedObjectsRemove is not null && selectedObjectsRemove.Count > 0)
            {
                // Selected asset IDs are mapped to assignment IDs through currentObjectList.
                // Example: selection 5 and 9, with rows (5 → 101), (7 → 102) and (9 → 103), gives
                // delete list [101, 103].
                List<int> selectedItemId = selectedObjectsRemove.Select(x => x.AssetID).ToList();
                List<int> deleteObjectList = new();
                foreach (ContractAssignObjectSelectListItem item in currentObjectList)
                {
                    if (selectedItemId.Contains(item.AssetID))
                    {
                        deleteObjectList?.Add(item.ContractAssignmentID);
                    }
                }

                // The snapshot is trimmed before the server result is known, so a failed delete
                // still removes these rows from the duplicate check in ButtonAddClick.
                currentObjectList.RemoveAll(x => selectedItemId.Contains(x.AssetID));

                if (!LoadListInMemory)
                {
                    var storeResultType = await StoreInternal(null, deleteObjectList);
                    if (storeResultType == TypeOfStoreResult.Saved)
                    {
                        await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                        {
                            ShowSavedDataSuccess = true
                        });

                        await DxReportGridObject.LoadDataFromAPI();
                    }
                }
                else if (LstContractObjectInfo is not null)
                {
                    // In in-memory mode, the data source is rebuilt without the selected assets,
                    // and a null selection-changed event clears the grid's selection and toolbar
                    // state.
                    LstContractObjectInfo = LstContractObjectInfo.Where(x => !selectedItemId.Contains(x.AssetID)).ToList();
                    DxReportGridObject.DoSelectedDataItemChanged_RaiseEvent(null, true);
                }
            }
            else
            {
                // pokud se maže  nový prvek, tak se musí jeden prvek odstranit ručně, protože store se nevoají a zrušení nového prvku se neprovádí
                if (LoadListInMemory)
                {
                    // kopírovaná data
                    LstContractObjectInfo = currentObjectList?.DeepClone()!;
                    // After the in-memory data source is restored from the copied snapshot, the
                    // same null selection event is raised to clear the selection.
                    DxReportGridObject.DoSelectedDataItemChanged_RaiseEvent(null, true);
                }
            }
        }
    }
}
