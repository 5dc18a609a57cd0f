/*
 * Shows a chattel overview report as a grid, built in code and not in markup. OnInitializedAsync
 * builds one GridSetting that holds the request URI for treeNodeID and the callbacks the grid
 * calls to build its columns and summaries from loaded rows. Which columns appear depends on
 * active license modules and on numeric codes in RightsList. IsEditEnBloc picks the mode:
 * multi-select with "open in tree" and "edit" buttons, or a single history button. BuildRenderTree
 * renders the grid, history popup and en-bloc modal only once gridSetting exists, and their
 * captured references are what the toolbar handlers later use.
 */
using AssetManagerUI.Logging;
using AssetManagerUI.Shared.Components.Reports.Resources;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System.Dynamic;

namespace AssetManagerUI.Shared.Components.Reports.ReportsChattel;

public class Report_ChattelOverview : ComponentBase
{
    #region inject

    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private DictionaryHelper DBDictionary { get; set; }
    [Inject] private DRARIRA.AssetDesk.Controls.ADManagerSetHelper? ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
    [Inject] private HttpClient httpClient { get; set; }

    [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

    #endregion


    #region Parametry od parenta

    /// <summary>
    /// Read only in OnInitializedAsync, which runs once per instance, so for example 42 yields the
    /// URI ReportChattelOverview/42, and a later change of this parameter does not rebuild
    /// gridSetting.
    /// </summary>
    [Parameter] public long treeNodeID { get; set; } = 0;

    /// <summary>
    /// Read once at initialization to choose the selection mode and the toolbar; it also sets
    /// OpenTreeBtn to its inverse.
    /// </summary>
    [Parameter] public Boolean IsEditEnBloc { get; set; } = false;

    /// <summary>
    /// Holds numeric right codes tested with Contains in CreateColumnSetting; when null, every
    /// column gated by a code is left out, while chattel and info columns still appear.
    /// </summary>
    [CascadingParameter] public List<int>? RightsList { get; set; } = null!;

    /// <summary>
    /// When null, the null-conditional calls together with == true make every license check false,
    /// so all license-gated columns and bands are skipped.
    /// </summary>
    [CascadingParameter]
    public LicenseDataManagerAssetDesk? LicenseData { get; set; } = default!;

    #endregion

    #region Referencie na komponenty

    /// <summary>
    /// Assigned by the reference capture in BuildRenderTree, so it stays null until the grid has
    /// rendered once.
    /// </summary>
    private DRARIRADxReportGridExpando? DRARIRAReportGrid { get; set; }

    /// <summary>
    /// Stays null until the Task.Run body assigns it; BuildRenderTree draws nothing while it is
    /// null.
    /// </summary>
    private GridSetting gridSetting;

    /// <summary>
    /// Captured on render and used only by OpenHistory.
    /// </summary>
    private Report_History_PopUp? report_History_PopUp;

    /// <summary>
    /// Captured on render and used only by EditEnBloc.
    /// </summary>
    private EnBlocModal enBlocModal;

    #endregion

    #region Procedural logic

    /// <summary>
    /// Blazor renders once when this method first awaits and again when it completes, so the first
    /// pass draws nothing because gridSetting is still null.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            // Any exception thrown inside the delegate surfaces at this await and is caught below,
            // so a failure only logs and may leave gridSetting null, in which case the report
            // stays empty.
            await Task.Run(() =>
            {
                // The same CreateTotalSummarySetting method is wired to both group and total
                // summaries, so group rows and the footer get identical summary items.
                gridSetting = new GridSetting()
                {
                    Name = "ChattelOverviewReport",
                    Caption = LocalizationReportRESX.MenuChattelOverview,
                    GridUISettingID = 110,
                    RequestUri = $"ReportChattelOverview/{treeNodeID}",
                    OnCreateColumnSetting = CreateColumnSetting,
                    OnCreateGroupSummarySetting = CreateTotalSummarySetting,
                    OnCreateTotalSummarySetting = CreateTotalSummarySetting,
                    OpenTreeBtn = IsEditEnBloc == false ? true : false
                };

                if (IsEditEnBloc)
                {
                    // The en-bloc list picks several assets.
                    gridSetting.GridSelectionMode = GridSelectionMode.Multiple;
                    // Two buttons are built, both with BeginGroup set: one runs CountSelectedItems
                    // and one runs EditEnBloc.
                    gridSetting.ToolbarSet = new ToolbarSetting();
                    gridSetting.ToolbarSet.Items = new List<ToolbarItemSetting>()
                    {
                        new ToolbarItemSetting()
                        {
                            // The lambda captures this, so DRARIRAReportGrid is read at click time
                            // and gets the reference captured after render, not the null it holds
                            // while this setting is built.
                            Text = LocalizationReportRESX.OpenInTree,
                            Alignment = ToolbarItemAlignment.Right,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,
                                async e => { await CountSelectedItems(DRARIRAReportGrid); }),
                            AutoEnableBySelectionChanged = true,
                            BeginGroup = true
                        },
                        new ToolbarItemSetting()
                        {
                            Text = ADLifecycleReportRESX.Edit,
                            Alignment = ToolbarItemAlignment.Right,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,
                                async e => { await EditEnBloc(); }),
                            AutoEnableBySelectionChanged = true,
                            BeginGroup = true
                        }
                    };
                }
                else
                {
                    // Normal mode has a single toolbar button that opens the change history of the
                    // first selected row.
                    gridSetting.ToolbarSet = new ToolbarSetting();
                    gridSetting.ToolbarSet.Items = new List<ToolbarItemSetting>()
                    {
                        new ToolbarItemSetting()
                        {
                            Text = LocalizationReportRESX.History,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,
                                async e => { await OpenHistory(); }),
                            AutoEnableBySelectionChanged = true,
                            BeginGroup = true
                        }
                    };
                }
            });
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so the component stays alive with whatever
            // state was reached.
            LogToFileManager.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// The grid calls this with its loaded rows and column type codes. Columns go into bands in the
    /// order of the Add calls: chattel, info, commercial, localization, user-defined. For example,
    /// with the commercial license and RightsList {87}, the commercial band gets InventoryNo, the
    /// four right-87 columns, PurchaseAt through MaintenanceEndRemindAt, then CostUnit through
    /// SaleOrderNumber, and skips ServiceTypeName and the cost-center and company-code columns.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
        Dictionary<string, TypeCode> dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
    {
        // dicColumnTypeCode defaults to null and is passed on unchanged.
        var columnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

        // The chattel band columns and IsPhysical in the info band are added without any license
        // or right check.
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "AssetStatus",
            LocalizationReportRESX.AssetStatus, true);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "AssetName", LocalizationReportRESX.ChattelName);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "AssetTypeName",
            LocalizationReportRESX.ChattelTypeName, true);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "Model", LocalizationReportRESX.Model);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "Manufacturer",
            LocalizationReportRESX.Manufacturer, true);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "SerialNo", LocalizationReportRESX.SerialNo);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "Description",
            LocalizationReportRESX.Description);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "Equipment", LocalizationReportRESX.Equipment);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "ChattelModel",
            LocalizationReportRESX.ChattelModel);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "HeightCM", LocalizationReportRESX.HeightCM);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "WidthCM", LocalizationReportRESX.WidthCM);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "LengthCM", LocalizationReportRESX.LengthCM);
        columnSettingList.Add(LocalizationReportRESX.gridBandChattel, "Notice", LocalizationReportRESX.Notice);

        //InfoClass
        columnSettingList.Add(LocalizationReportRESX.gridBandInfo, "IsPhysical", LocalizationReportRESX.IsPhysical,
            true);

        // GetModuleData may return null; the ?. and == true make a missing module count as
        // inactive.
        if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.ResponsibleEmployee)?.IsActive == true)
        {
            columnSettingList.Add(LocalizationReportRESX.gridBandInfo, "ResponsibleEmployee",
                LocalizationReportRESX.ResponsibleEmployee);
        }

        //CommercialClass
        if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.CommercialData)?.IsActive == true)
        {
            // InventoryNo needs only the commercial license module, not any right code.
            columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "InventoryNo",
                LocalizationReportRESX.InventoryNo, true);

            // Each code check tests RightsList for null first, so a null list never reaches
            // Contains.
            if (RightsList != null && RightsList.Contains(87))
            {
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "CommercialDescription",
                    LocalizationReportRESX.CommercialDescription);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "ManuPartNumber",
                    LocalizationReportRESX.ManuPartNumber, true);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "FinanceTypeName",
                    LocalizationReportRESX.FinanceTypeName);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "Vendor", LocalizationReportRESX.Vendor);
            }

            if (RightsList != null && RightsList.Contains(319))
            {
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "ServiceTypeName",
                    LocalizationReportRESX.ServiceTypeName);
            }

            // Code 87 is checked in three separate blocks so that its columns keep their place
            // around the 319 and 317 columns in the band order.
            if (RightsList != null && RightsList.Contains(87))
            {
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "PurchaseAt",
                    LocalizationReportRESX.PurchaseAt, true);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "AgeInMonth",
                    LocalizationReportRESX.AgeInMonth, true);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "TaxRate",
                    LocalizationReportRESX.TaxRate, true);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "OutAt", LocalizationReportRESX.OutAt);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "PurchasePrice",
                    LocalizationReportRESX.PurchasePrice, true);
                // PurchasePriceWithTax and MonthlyCostsWithTax pass TypeCode.Decimal explicitly,
                // while PurchasePrice and MonthlyCosts above leave the type to the list.
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "PurchasePriceWithTax",
                    LocalizationReportRESX.PurchasePriceWithTax, true, typeCode: TypeCode.Decimal);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "MonthlyCosts",
                    LocalizationReportRESX.MonthlyCosts);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "MonthlyCostsWithTax",
                    LocalizationReportRESX.MonthlyCostsWithTax, true, typeCode: TypeCode.Decimal);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "WarrantyEndAt",
                    LocalizationReportRESX.WarrantyEndAt);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "WarrantyEndRemindAt",
                    LocalizationReportRESX.WarrantyEndRemindAt);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "MaintenanceEndAt",
                    LocalizationReportRESX.MaintenanceEndAt);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "MaintenanceEndRemindAt",
                    LocalizationReportRESX.MaintenanceEndRemindAt);
            }

            if (RightsList != null && RightsList.Contains(317))
            {
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "CostCenterName",
                    LocalizationReportRESX.CostCenterName, true);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "CostCenterDescription",
                    LocalizationReportRESX.CostCenterDescription);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "CompanyCodeCode",
                    LocalizationReportRESX.CompanyCodeCode, true);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "CompanyCodeName",
                    LocalizationReportRESX.CompanyCodeName);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "CompanyCodeDescription",
                    LocalizationReportRESX.CompanyCodeDescription);
            }

            if (RightsList != null && RightsList.Contains(87))
            {
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "CostUnit", LocalizationReportRESX.CostUnit,  true);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "ExternalNo", LocalizationReportRESX.ExternalNo);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "AssetNo", LocalizationReportRESX.AssetNo);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "AfAIsActive", LocalizationReportRESX.AfAIsActive);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "LeasingIsActive", LocalizationReportRESX.LeasingIsActive);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "LeasingVendor", LocalizationReportRESX.LeasingVendor);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "OrderNumber", LocalizationReportRESX.OrderNumber);
                // "d" is the .NET short date format, so DeliveryDate here and InvoiceAt below show
                // only the date part.
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "DeliveryDate", LocalizationReportRESX.DeliveryDate, false, "d");
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "DeliveryNote", LocalizationReportRESX.DeliveryNote);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "InvoiceNo", LocalizationReportRESX.InvoiceNo);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "InvoiceAt", LocalizationReportRESX.InvoiceAt, false, "d");
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "ExtOrderNumber", LocalizationReportRESX.ExtOrderNumber);
                columnSettingList.Add(LocalizationReportRESX.gridBandCommercial, "SaleOrderNumber", LocalizationReportRESX.SaleOrderNumber);
            }
        }

        //LocalizationClass
        if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Localization)?.IsActive == true &&
            RightsList != null && RightsList.Contains(201))
        {
            // This band needs both the Localization license module and right code 201; either one
            // alone adds nothing.
            columnSettingList.Add(LocalizationReportRESX.gridBandLocalization, "Location",
                LocalizationReportRESX.Location, true);
            columnSettingList.Add(LocalizationReportRESX.gridBandLocalization, "Building",
                LocalizationReportRESX.Building);
            columnSettingList.Add(LocalizationReportRESX.gridBandLocalization, "Floor", LocalizationReportRESX.Floor);
            columnSettingList.Add(LocalizationReportRESX.gridBandLocalization, "Room", LocalizationReportRESX.Room,
                true);
            columnSettingList.Add(LocalizationReportRESX.gridBandLocalization, "RoomType",
                LocalizationReportRESX.RoomType);
            columnSettingList.Add(LocalizationReportRESX.gridBandLocalization, "Department",
                LocalizationReportRESX.Department, true);
            columnSettingList.Add(LocalizationReportRESX.gridBandLocalization, "Employee",
                LocalizationReportRESX.Employee, true);
        }

        //UserDef
        if (RightsList != null && RightsList.Contains(207))
        {
            // The argument is typed object, so user-defined fields are added only when it really
            // is a List<UserDefInfosSettingIOModel>; null or any other type skips them silently,
            // even when code 207 is present.
            if (lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
            {
                columnSettingList.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>?)lstUserDefInfosSettingIOModel,
                    true);
            }
        }

        // Returns the list the Add calls built, in insertion order.
        return columnSettingList.LstGridColumnSetting;
    }

    /// <summary>
    /// Summary items are declared by column name for the four money columns, and an AgeInMonth item
    /// uses Avg with the "n2" format, so an average of 13.5 months shows as 13.50, and passes
    /// visible: false.
    /// </summary>
    private List<GridSummarySetting> CreateTotalSummarySetting(List<Dictionary<string, object>> lstgridData,
        Dictionary<string, TypeCode> dicColumnTypeCode = null)
    {
        var summarySettingList = new GridSummarySettingList(lstgridData, dicColumnTypeCode);

        summarySettingList.Add("PurchasePrice", null, null, TypeCode.Decimal);
        summarySettingList.Add("PurchasePriceWithTax", null, null, TypeCode.Decimal);
        summarySettingList.Add("MonthlyCosts", null, null, TypeCode.Decimal);
        summarySettingList.Add("MonthlyCostsWithTax", null, null, TypeCode.Decimal);
        summarySettingList.Add("AgeInMonth", null, "n2", summaryItemType: GridSummaryItemType.Avg, visible: false);

        return summarySettingList.LstGridSummarySetting;
    }


    private async Task OpenHistory()
    {
        // DRARIRAReportGrid and report_History_PopUp are null until the first render that has
        // gridSetting, so both are checked before use.
        if (DRARIRAReportGrid != null)
        {
            string? objectName = null;
            long? objectID = null;

            // Only the first selected row is used; with nothing selected objectName and objectID
            // stay null and the popup is still shown.
            dynamic? selectedItems = DRARIRAReportGrid?.SelectedDataItems?.FirstOrDefault();
            if (selectedItems != null && selectedItems is ExpandoObject)
            {
                var expandoDict = selectedItems as IDictionary<string, object>;
                if (expandoDict != null)
                {
                    // These casts unbox directly, so the row must store AssetName as a string and
                    // AssetID as a boxed long or null; a missing key just leaves the value null.
                    objectName = expandoDict.ContainsKey("AssetName") ? (string?)expandoDict["AssetName"] : null;
                    objectID = expandoDict.ContainsKey("AssetID") ? (long?)expandoDict["AssetID"] : (long?)null;
                }
            }

            if (report_History_PopUp != null)
            {
                // The history popup is limited to the Chattel change type for the chosen asset.
                await report_History_PopUp.ShowPopup(objectID, new List<TypeOfUserChangeHistory>
                {
                    TypeOfUserChangeHistory.Chattel
                }, objectName);
            }
        }
    }


    /// <summary>
    /// Collects the selected rows that share the first selected row's AssetGroupID and pass the
    /// ObjectRight check, then opens the en-bloc modal for them. For example, rows A (group 5,
    /// right 3), B (group 5, right 1) and C (group 7, no right) give AssetGroupID 5; A is kept, B
    /// fails the right check, and C fails the group check, so the modal gets one item.
    /// </summary>
    private async Task EditEnBloc()
    {
        if (DRARIRAReportGrid != null && DRARIRAReportGrid.SelectedDataItems != null)
        {
            List<DetailPKData> SelectedData = new List<DetailPKData>();
            int AssetGroupID = 0;

            dynamic? firstselectedItems = DRARIRAReportGrid.SelectedDataItems?.FirstOrDefault();
            if (firstselectedItems is ExpandoObject)
            {
                var expandoDict = firstselectedItems as IDictionary<string, object>;
                if (expandoDict != null)
                {
                    // Convert.ToInt32 returns 0 for null, so when the first row lacks AssetGroupID
                    // the filter below matches only rows whose AssetGroupID is 0.
                    AssetGroupID = Convert.ToInt32(expandoDict.ContainsKey("AssetGroupID") ? expandoDict["AssetGroupID"] : null);
                }
            }

            foreach (var selectedItem in DRARIRAReportGrid.SelectedDataItems)
            {
                if (selectedItem != null && selectedItem is ExpandoObject)
                {
                    var expandoDict = selectedItem as IDictionary<string, object>;

                    if (expandoDict != null)
                    {
                        // A row with no ObjectRight key or a null value counts as allowed;
                        // otherwise its value must be at least 3.
                        if (!expandoDict.ContainsKey("ObjectRight") || expandoDict["ObjectRight"] == null ||
                            Convert.ToInt32(expandoDict["ObjectRight"]) >= 3)
                        {
                            // Rows without an AssetGroupID key are dropped, even when AssetGroupID
                            // fell back to 0.
                            if (expandoDict.ContainsKey("AssetGroupID") &&
                                Convert.ToInt32(expandoDict["AssetGroupID"]) == AssetGroupID)
                            {
                                // Each missing key leaves that DetailPKData member at its default;
                                // LogGroupID fills TreeNodeID.
                                DetailPKData item = new DetailPKData();
                                var PKID = expandoDict.ContainsKey("AssetID") ? expandoDict["AssetID"] : null;
                                if (PKID != null)
                                    item.PKID = Convert.ToInt64(PKID);
                                var PKName = expandoDict.ContainsKey("AssetName") ? expandoDict["AssetName"] : null;
                                if (PKName != null)
                                    item.PKName = PKName.ToString();
                                var LogGroupID =
                                    expandoDict.ContainsKey("LogGroupID") ? expandoDict["LogGroupID"] : null;
                                if (LogGroupID != null)
                                    item.TreeNodeID = Convert.ToInt64(LogGroupID);

                                SelectedData.Add(item);
                            }
                        }
                    }
                }
            }

            // If no row passes the filters, nothing happens and no message is shown.
            if (enBlocModal != null && SelectedData.Count > 0)
            {
                // The grid reloads from the API only when the modal returns true; any other result
                // leaves the current rows as they are.
                var result = await enBlocModal.ShowPopup(SelectedData,AssetGroupID);

                if (result == true)
                    DRARIRAReportGrid?.LoadDataFromAPI();
            }
        }
    }

    #endregion

    #region procedural methods

    /// <summary>
    /// When no ancestor supplies this callback it is a default EventCallback, and InvokeAsync on
    /// that does nothing, so the warning below is simply not shown.
    /// </summary>
    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// More than one selected row shows a danger toast and stops; with zero or one row the en-bloc
    /// flag is set on gridSetting and then the grid's OpenTree is awaited.
    /// </summary>
    private async Task CountSelectedItems(DRARIRADxReportGridExpando grid)
    {
        if (grid != null && grid.SelectedDataItems != null)
        {
            // Count() enumerates the selection once to decide between the toast and opening the
            // tree.
            int pocetvybranych = grid.SelectedDataItems.Count();

            if (pocetvybranych > 1)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
                {
                    Title = LocalizationReportRESX.ActionNotPossible,
                    Text = LocalizationReportRESX.SelectOnlyOne,
                    RenderStyle = ToastRenderStyle.Danger
                });
                return;
            }

            // The flag is set before OpenTree is awaited, so it is already in place when the grid
            // opens the tree.
            if (gridSetting != null)
                ((GridTreeListSetting)gridSetting).OpenTreeEnbloc = true;

            await grid.OpenTree();
        }
    }

    #endregion

    #region render

    /// <summary>
    /// Sequence numbers 0 to 6 are fixed literals, as the render tree diff requires. The history
    /// popup and the en-bloc modal are rendered in both modes, although each mode's toolbar uses
    /// only one of them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (gridSetting != null)
        {
            builder.OpenComponent<DRARIRADxReportGridExpando>(0);
            // "GridSet" must match the grid component's parameter name exactly, since it is bound
            // by string.
            builder.AddComponentParameter(1, "GridSet", gridSetting);
            // Each capture assigns its field after the component is created, which is why the
            // toolbar handlers check these fields for null.
            builder.AddComponentReferenceCapture(2, value => { DRARIRAReportGrid = (DRARIRADxReportGridExpando)value; });
            builder.CloseComponent();

            builder.OpenComponent<Report_History_PopUp>(3);
            builder.AddComponentReferenceCapture(4, value => { report_History_PopUp = (Report_History_PopUp)value; });
            builder.CloseComponent();

            builder.OpenComponent<EnBlocModal>(5);
            builder.AddComponentReferenceCapture(6, value => { enBlocModal = (EnBlocModal)value; });
            builder.CloseComponent();
        }
    }

    #endregion
}
