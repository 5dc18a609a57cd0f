/*
 * Sets up the disposed-assets report grid and prints disposal documents for the rows a user
 * selects. On initialization, the component fills a GridSetting with the grid's identity, its
 * request URI, CreateColumnSetting as the column callback, and a toolbar with a single print
 * button. The callback defines the report's columns band by band and appends user-defined info
 * fields when they are supplied. The print button reads AssetID from each selected ExpandoObject
 * row in DRARIRAReportGrid and hands the IDs to PrintAssetDisposedData.DoPrint. Printing does
 * nothing while either field is null.
 */
namespace DRARIRA.AssetDesk.Lifecycle.Disposal.Report;

using DevExpress.Blazor;

using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Lifecycle.Logging;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.AssetDesk.Printing.Disposal;
using DRARIRA.Controls.Classes;


using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

using System.Dynamic;
// The column names of the report's bands: all are fields of the report's row model.
using AssetExpando = DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtAssetDisposedDataResponseModel;
using DisposalExpando = DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtAssetDisposedDataResponseModel;
using CommercialExpando = DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtAssetDisposedDataResponseModel;
using LocalizationExpando = DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtAssetDisposedDataResponseModel;

public partial class Report_AssetDisposedData
{
    [Inject]
    ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Print component that receives the collected asset IDs. PrintAssetDisposed checks it for
    /// null, so while it is unassigned a click on the print button does nothing.
    /// </summary>
    private PRINT_AssetDisposedData PrintAssetDisposedData;

    private GridSetting gridSetting { get; set; }

    /// <summary>
    /// Report grid whose SelectedDataItems supply the rows to print. PrintAssetDisposed only uses
    /// items that are ExpandoObject instances keyed by column name.
    /// </summary>
    DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }

    /// <summary>
    /// Builds gridSetting and its toolbar in one Task.Run. An exception inside the delegate
    /// surfaces at the await and is logged below. If the throw happens after gridSetting is
    /// assigned, gridSetting can be left without its toolbar.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            await Task.Run(() =>
            {

                // The lambda passes all three arguments through to CreateColumnSetting unchanged,
                // including nulls.
                this.gridSetting = new GridSetting()
                {
                    Name = "DisposedAssetsReport",
                    Caption = ADLifecycleReportRESX.MenuAssetDisposedData,
                    GridUISettingID = 2007,
                    RequestUri = "ReportAssetDisposedData",
                    OnCreateColumnSetting = (gridData, columnTypeCodes, userDefInfos) => CreateColumnSetting(gridData, columnTypeCodes, userDefInfos),
                    OpenTreeBtn = false,
                };
                gridSetting.ToolbarSet = new ToolbarSetting();
                // The list holds a single item, the print button.
                gridSetting.ToolbarSet.Items = new List<ToolbarItemSetting>()
                {
                    new ToolbarItemSetting
                    {
                        Text = ADLifecycleReportRESX.CaptionPrintDisposalDocument,
                        AutoEnableBySelectionChanged = true,
                        Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, (e) => { return PrintAssetDisposed(); }),
                    }
                };
            });
        
        }
        catch (Exception ex)
        {
            // The exception is logged and swallowed, so the component still renders with whatever
            // settings were built before the failure.
            LogToFileAssetDeskLifecycle.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Wraps the row data and column type codes in a GridColumnSettingList and adds the fixed
    /// columns in four bands: asset, disposal, commercial and localization. Optional user-defined
    /// fields come last, and the resulting list is returned. Each column is identified by nameof on
    /// the row model, so renaming a model property changes the key the grid looks for. Both
    /// optional parameters default to null.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
    {
        GridColumnSettingList columnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

        // Stammdaten allgamein
        // Asset übergreifend
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.AssetName), ADLifecycleReportRESX.AssetName, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.AssetTypeName), ADLifecycleReportRESX.AssetTypeName, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.LastUsage), ADLifecycleReportRESX.LastUsage);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.Model), ADLifecycleReportRESX.Model, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.Manufacturer), ADLifecycleReportRESX.Manufacturer, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.SerialNo), ADLifecycleReportRESX.SerialNo, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.SerialNoChassis), ADLifecycleReportRESX.SerialNoChassis);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandAsset, nameof(AssetExpando.Description), ADLifecycleReportRESX.Description);

        // Disposal
        columnSettingList.Add(ADLifecycleReportRESX.gridBandDisposal, nameof(DisposalExpando.DisposalReason), ADLifecycleReportRESX.DisposalReason, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandDisposal, nameof(DisposalExpando.Consumer), ADLifecycleReportRESX.Consumer, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandDisposal, nameof(DisposalExpando.DisposalDate), ADLifecycleReportRESX.DisposalDate, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandDisposal, nameof(DisposalExpando.EmployeeDisposed), ADLifecycleReportRESX.EmployeeDisposed);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandDisposal, nameof(DisposalExpando.ReceiptPrinted), ADLifecycleReportRESX.ReceiptPrinted);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandDisposal, nameof(DisposalExpando.LastUpdate), ADLifecycleReportRESX.LastUpdate);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandDisposal, nameof(DisposalExpando.LastUpdateUser), ADLifecycleReportRESX.LastUpdateUser);

        // Commercial
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.InventoryNo), ADLifecycleReportRESX.InventoryNo, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.CommercialDescription), ADLifecycleReportRESX.CommercialDescription);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.FinanceTypeName), ADLifecycleReportRESX.FinanceTypeName, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.Vendor), ADLifecycleReportRESX.Vendor, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.ServiceTypeName), ADLifecycleReportRESX.ServiceTypeNameDefault);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.PurchaseAt), ADLifecycleReportRESX.PurchaseAt, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.TaxRate), ADLifecycleReportRESX.TaxRate, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.PurchasePrice), ADLifecycleReportRESX.PurchasePrice, true);
        // This column and AssetValueWithTax use the longer overload. It passes null, "150px", true
        // and the decimal TypeCode explicitly instead of relying on dicColumnTypeCode.
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.PurchasePriceWithTax), ADLifecycleReportRESX.PurchasePriceWithTax, true, null, "150px", true, Type.GetTypeCode(typeof(decimal)));
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.CostCenter), ADLifecycleReportRESX.CostCenterName, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.CompanyCodeCode), ADLifecycleReportRESX.CompanyCodeCode, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.CompanyCodeName), ADLifecycleReportRESX.CompanyCodeName);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.CompanyCodeDescription), ADLifecycleReportRESX.CompanyCodeDescription);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.CostUnit), ADLifecycleReportRESX.CostUnit);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.ExternalNo), ADLifecycleReportRESX.ExternalNo);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.AssetNo), ADLifecycleReportRESX.AssetNo, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.DeliveryDate), ADLifecycleReportRESX.DeliveryDate);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.DeliveryNote), ADLifecycleReportRESX.DeliveryNote);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.InvoiceNo), ADLifecycleReportRESX.InvoiceNo, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.InvoiceAt), ADLifecycleReportRESX.InvoiceAt);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.PurchaseProcessNumber), ADLifecycleReportRESX.PurchaseProcessNumber);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.PurchaseOrderNumber), ADLifecycleReportRESX.OrderNumber);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.AssetValue), ADLifecycleReportRESX.AssetValue, true);
        // The asset value with tax follows the same longer overload as the purchase price with
        // tax, with the same explicit width string and decimal TypeCode.
        columnSettingList.Add(ADLifecycleReportRESX.gridBandCommercial, nameof(CommercialExpando.AssetValueWithTax), ADLifecycleReportRESX.AssetValueWithTax, true, null, "150px", true, Type.GetTypeCode(typeof(decimal)));

        // Localization
        columnSettingList.Add(ADLifecycleReportRESX.gridBandLocalization, nameof(LocalizationExpando.LastLocation), ADLifecycleReportRESX.LastLocation);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandLocalization, nameof(LocalizationExpando.LastBuilding), ADLifecycleReportRESX.LastBuilding);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandLocalization, nameof(LocalizationExpando.LastFloor), ADLifecycleReportRESX.LastFloor);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandLocalization, nameof(LocalizationExpando.LastRoom), ADLifecycleReportRESX.LastRoom, true);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandLocalization, nameof(LocalizationExpando.LastDepartment), ADLifecycleReportRESX.LastDepartment);
        columnSettingList.Add(ADLifecycleReportRESX.gridBandLocalization, nameof(LocalizationExpando.LastEmployee), ADLifecycleReportRESX.LastEmployee, true);


        // User-defined fields are added only when the third argument really is a
        // List<UserDefInfosSettingIOModel>. Null, or an object of any other type, skips this step
        // without error.
        if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel> models)
        {
            columnSettingList.AddUserDefInfoFields(models, true);
        }

        // The list property holds the fixed columns in the order added, followed by any
        // user-defined ones.
        return columnSettingList.LstGridColumnSetting;
    }

    /// <summary>
    /// Collects one long per selected row that carries a non-null AssetID and passes the list to
    /// DoPrint. For example, two selected rows with AssetID 5 and 7 plus a row without that key
    /// yield [5, 7]. Duplicates are kept. An empty but non-null selection still calls DoPrint, with
    /// an empty list.
    /// </summary>
    private async Task PrintAssetDisposed()
    {
        if (DRARIRAReportGrid != null && DRARIRAReportGrid.SelectedDataItems != null)
        {
            List<long> intIDs = new List<long>();
            foreach (object obj in DRARIRAReportGrid.SelectedDataItems)
            {
                // Items that are not ExpandoObject are skipped, so only rows in the dynamic row
                // format contribute IDs.
                if (obj != null && obj is ExpandoObject)
                {
                    // ExpandoObject implements IDictionary<string, object>, so after the type
                    // check above this cast yields the row's key-value view.
                    IDictionary<string, object> dictObjs = obj as IDictionary<string, object>;
                    if (dictObjs != null)
                    {
                        // ContainsKey guards the indexer, which would throw KeyNotFoundException
                        // for a row without an AssetID column. Such rows are treated like a null
                        // ID and skipped.
                        object val = dictObjs.ContainsKey(nameof(AssetExpando.AssetID)) ? dictObjs[nameof(AssetExpando.AssetID)] : null;
                        if (val != null)
                        {
                            // Convert.ToInt64 accepts any numeric boxed value or numeric string. A
                            // value it cannot convert throws here, and nothing in this method
                            // catches it.
                            intIDs.Add(Convert.ToInt64(val));
                        }
                    }
                }
            }

            // When the print component is null, the IDs collected above are discarded and no print
            // happens.
            if (PrintAssetDisposedData != null)
            {
                await PrintAssetDisposedData.DoPrint(intIDs);
            }
        }
    }
}
