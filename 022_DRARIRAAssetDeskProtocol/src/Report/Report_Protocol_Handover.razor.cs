/*
 * Blazor code-behind for a report page that shows handover protocols in a DevExpress-based grid,
 * with the return protocols of each handover as detail rows and a toolbar that starts a return,
 * prints a receipt or opens a stored receipt PDF. OnParametersSetAsync builds the GridSetting that
 * hands every other method to the grid as a callback: columns come from CreateColumnSetting and
 * CreateColumnSettingChild, localized names from AddLocalizationInJsonList, detail rows from
 * GetGridChildData and cell icons from the three cell templates. The selection callbacks enable or
 * disable the three toolbar items from the current selection and RightsList, and the toolbar
 * clicks run DoReturnProtocol, PrintProtocol and OpenReceipt against the grid's selection. State
 * shared between calls is DicChildDataListByPK, which GetGridChildData fills and the selection
 * handler reads, and DetailDataInfo.LstNotReload, a list of page names that decides whether the
 * grid setting is rebuilt.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Protocol.Logging;
using DRARIRA.AssetDesk.Protocol.Printing;
using DRARIRA.AssetDesk.Protocol.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Data;
using System.Data.Common;
using System.Dynamic;
using static DRARIRA.AssetDesk.API.Core.Enums.EnumerationsAssetDesk;

namespace DRARIRA.AssetDesk.Protocol.Report
{
    public partial class Report_Protocol_Handover
    {
        /// <summary>
        /// Assigned once, at the end of the Task.Run block in OnParametersSetAsync; until then the
        /// local of the same name there is what gets filled in.
        /// </summary>
        private GridSetting? gridSetting;

        /// <summary>
        /// Used only by PrintProtocol; while it is null, printing does nothing and the grid is not
        /// reloaded.
        /// </summary>
        private HandoverReturnPrintProcess? HandoverReturnPrint;
        /// <summary>
        /// OpenReceipt shows the receipt file in this modal; while it is null, OpenReceipt returns
        /// before reading any credential settings.
        /// </summary>
        private PdfViewer.Modals.PdfViewerModal? PdfViewer;

        /// <summary>
        /// Dereferenced with ! in AddLocalizationInJsonList; a failure there is caught and logged
        /// rather than thrown to the grid.
        /// </summary>
        [Inject]
        private DRARIRA.AssetDesk.Controls.LocalizationDataHelper? DBLocalizationData { get; set; }

        /// <summary>
        /// Source of the receipt viewer credentials read in OpenReceipt.
        /// </summary>
        [Inject]
        private DRARIRA.AssetDesk.Controls.ADManagerSetHelper? ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager? Navigation { get; set; }

        [Inject]
        private IJSRuntime? JsRuntime { get; set; }

        [Inject]
        private HttpClient? httpClient { get; set; }

        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory? apiHttpClient { get; set; }
        /// <summary>
        /// Every toolbar action reads the selection from this grid. A non-null DxGridDetailRow
        /// switches DoReturnProtocol, PrintProtocol and OpenReceipt from parent rows to detail
        /// rows.
        /// </summary>
        private Controls.Controls.DRARIRAGrid.DRARIRADxReportGridExpando? DRARIRAReportGrid { get; set; }

        /// <summary>
        /// The three items are kept as fields so the selection callbacks can change Enabled on the
        /// same instances that OnParametersSetAsync places in gridSetting.ToolbarSet.
        /// </summary>
        private ToolbarItemSetting? ToolbarItemSettingDoReturnProtocol { get; set; }
        private ToolbarItemSetting? ToolbarItemSettingCreateReceipt { get; set; }
        private ToolbarItemSetting? ToolbarItemSettingOpenReceipt { get; set; }


        /// <summary>
        /// Every toolbar Enabled value requires the matching right in this list; when the list is
        /// null, all three items stay disabled.
        /// </summary>
        [CascadingParameter]
        public List<int>? RightsList { get; set; }

        /// <summary>
        /// When set, the page runs inside a detail form: PKID narrows the report to one employee,
        /// the recipient columns are dropped, and LstNotReload holds this class name to stop the
        /// grid setting from being rebuilt.
        /// </summary>
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }

        /// <summary>
        /// Sent with every filter request as the Boolean OnlyOpenHandover parameter.
        /// </summary>
        private bool onlyOpenHandover { get; set; } = false;

        /// <summary>
        /// A fresh instance removes its class name from LstNotReload, so the first
        /// OnParametersSetAsync after creation always builds the grid even when an earlier instance
        /// left the marker behind.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo is not null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// With DetailDataInfo set, the class name in LstNotReload makes every later parameter
        /// update return early, so the grid and toolbar are built once and not reloaded each time
        /// the parent re-renders. Without DetailDataInfo there is no marker and the setting is
        /// rebuilt on every call.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo is not null)
            {
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    return;
                }
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            }

            // The markup renders nothing until gridSetting is assigned, and the page renders while this
            // block runs, so the settings are built apart and assigned once complete: the grid loads once,
            // with the employee's filter and layout.
            await Task.Run(() =>
            {
                // The parent and the detail grid share the selection callbacks, so a selection
                // change at either level runs OnSelectedDataItemChanged and
                // OnSelectedDataItemsChanged; the detail rows get their own column callback and
                // data callback.
                GridSetting gridSetting = new()
                {
                    Name = "HandoverProtocolReport",
                    Caption = ADProtocolRESX.CaptionReportHandover,
                    RequestUri = "ObjectHandoverProtocol/GetByFilterWithChildData",
                    GridUISettingID = 502,
                    RequestParametersForFilter = new() { { "IsReturnProtocol", new KeyValuePair<TypeCode, object?>(TypeCode.Boolean, false) }, { "OnlyOpenHandover", new KeyValuePair<TypeCode, object?>(TypeCode.Boolean, onlyOpenHandover) } },
                    OnCreateColumnSetting = CreateColumnSetting,
                    DxGridDivStyleContainer = "overflow:overlay;",
                    GridSetDetailRowTemplate = new GridSettingDetailRowTemplate()
                    {
                        CaptionHeaderChildData = ADProtocolRESX.Return,
                        OnCreateColumnSettingChild_DifferentReport = CreateColumnSettingChild,
                        OnGetGridChildData = GetGridChildData,
                        OnSelectedDataItemChanged = OnSelectedDataItemChanged,
                        OnSelectedDataItemsChanged = OnSelectedDataItemsChanged
                    },
                    OnGridRowDblClick = OnGridDblClick,
                    OnSelectedDataItemChanged = OnSelectedDataItemChanged,
                    OnSelectedDataItemsChanged = OnSelectedDataItemsChanged,
                    OnAddLocalizationInJsonList = AddLocalizationInJsonList
                };

                // With an employee key the report switches to layout 450 and adds an Int64
                // EmployeeID filter; for example PKID 42 sends EmployeeID=42 next to the two
                // Boolean filters. A DetailDataInfo with a null PKID keeps layout 502 and no
                // employee filter.
                if (DetailDataInfo is not null)
                {
                    if (DetailDataInfo.PKID is not null)
                    {
                        gridSetting.GridUISettingID = 450;
                        gridSetting.RequestParametersForFilter.Add("EmployeeID", new KeyValuePair<TypeCode, object?>(TypeCode.Int64, DetailDataInfo.PKID));
                    }
                }

                // A new ToolbarSet is made on every build, and the items go in this order: start
                // return, create receipt, open receipt.
                gridSetting.ToolbarSet = new();

                // Each item starts disabled and only the selection callbacks enable it. Creating
                // the callback with this as receiver makes the component re-render after the
                // awaited action finishes.
                ToolbarItemSettingDoReturnProtocol = new()
                {
                    Text = Resources.ADProtocolRESX.CaptionDoReturnProtocol,
                    Enabled = false,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => { await DoReturnProtocol(); }),
                };

                gridSetting.ToolbarSet.Items = new() { ToolbarItemSettingDoReturnProtocol };

                ToolbarItemSettingCreateReceipt = new()
                {
                    Text = Resources.ADProtocolRESX.CreateReceipt,
                    Enabled = false,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => { await PrintProtocol(); }),
                };

                gridSetting.ToolbarSet.Items.Add(ToolbarItemSettingCreateReceipt);

                ToolbarItemSettingOpenReceipt = new()
                {
                    Text = Resources.ADProtocolRESX.OpenReceipt,
                    Enabled = false,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => { await OpenReceipt(); }),
                };


                gridSetting.ToolbarSet.Items.Add(ToolbarItemSettingOpenReceipt);
                this.gridSetting = gridSetting;
            });
        }


        /// <summary>
        /// Passed to the grid as OnAddLocalizationInJsonList with the loaded rows as dictionaries.
        /// It hands them to ReadLocalizationInListExpando with a setting that ties each row's
        /// RefSubtype key to the DeviceType table and pairs the row property RefSubtypeName with
        /// the table's TypeName. Exceptions are logged and not rethrown, so the grid keeps the rows
        /// as they were and the load goes on.
        /// </summary>
        private async Task AddLocalizationInJsonList(List<Dictionary<string, object?>> lstDataJson)
        {
            try
            {
                LocalizationDataSetting LocalizationDataDeviceType = new()
                {
                    TableName = "DeviceType",
                    PropNamePKID = "RefSubtype",
                    LstPropertiesDifferentNames = new()
                    {
                            new KeyValuePair<string, string>("RefSubtypeName", "TypeName")
                    }
                };
                await DBLocalizationData!.ReadLocalizationInListExpando(lstDataJson, LocalizationDataDeviceType);
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Columns are added in display order; those added with isVisible false are created but
        /// start hidden.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            Controls.Controls.DRARIRAGrid.GridColumnSettingList gridSettingList = new(lstgridData, dicColumnTypeCode);

            gridSettingList.Add("InventoryNo", ADProtocolRESX.InventoryNo);
            gridSettingList.Add("ObjectHandoverProtocolTargetTypeName", ADProtocolRESX.TargetType);
            gridSettingList.Add("RefName", ADProtocolRESX.Name);
            gridSettingList.Add("RefSubtypeName", ADProtocolRESX.Type);
            gridSettingList.Add("Model", ADProtocolRESX.Model);
            gridSettingList.Add("SerialNo", ADProtocolRESX.SerialNo);
            gridSettingList.Add("GroupName", ADProtocolRESX.FromGroup);
            // Inside a detail form the recipient Employee and Department columns are left out;
            // with PKID set, every row already belongs to that one employee.
            if (DetailDataInfo is null)
            {
                gridSettingList.Add("Employee", ADProtocolRESX.ToEmployee);
                gridSettingList.Add("Department", ADProtocolRESX.ToDepartment);
            }

            gridSettingList.Add("Reason", ADProtocolRESX.Reason);
            gridSettingList.Add("CreateDate", ADProtocolRESX.DateHandover);

            // The three receipt columns show icons through the templates below instead of raw
            // values; ExistsReceipt is narrow because it holds only a 16px icon.
            gridSettingList.Add("ExistsReceipt", ADProtocolRESX.Receipt, width: "30px", cellDisplayTemplate: OnCellDisplayTemplateExistsReceipt);
            gridSettingList.Add("ReceiptStatusReceipt", ADProtocolRESX.StatusReceipt, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusReceipt);
            gridSettingList.Add("ReceiptStatusEmail", ADProtocolRESX.Email, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusEmail);
            gridSettingList.Add("ByEmployee", ADProtocolRESX.ByEmployee);
            gridSettingList.Add("ByEmployeeDepartment", ADProtocolRESX.ByDepartment);

            gridSettingList.Add("SerialNoChassis", ADProtocolRESX.SerialNoChassis, isVisible: false);
            gridSettingList.Add("IsPrinted", ADProtocolRESX.IsPrinted, isVisible: false);
            gridSettingList.Add("ProcessNumber", ADProtocolRESX.ProcessNumber, isVisible: false);
            gridSettingList.Add("ProcessCaption", ADProtocolRESX.ProcessCaption, isVisible: false);
            gridSettingList.Add("ProcessDescription", ADProtocolRESX.ProcessDescription, isVisible: false);
            gridSettingList.Add("ProcessCostCenter", ADProtocolRESX.ProcessCostCenter, isVisible: false);

            return gridSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// Also used by the detail grid. It draws a centered PDF icon only when the cell text is
        /// "1"; any other value, null included, leaves the cell empty. The tooltip is the row's
        /// ObjectHandoverProtocolReceiptFileName when the row dictionary has that key, otherwise
        /// the image has no title.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateExistsReceipt(GridDataColumnCellDisplayTemplateContext e)
        {
            RenderFragment renderFragment = new RenderFragment(builder =>
            {
                string? filename = null;
                if (e.DataItem is IDictionary<string, object> lst)
                {
                    if (lst is not null)
                    {
                        if (lst.ContainsKey("ObjectHandoverProtocolReceiptFileName"))
                            filename = lst["ObjectHandoverProtocolReceiptFileName"]?.ToString();
                    }
                }
                var obj = e.Value;
                if (obj != null)
                {
                    // Comparing text accepts a 1 whether the column delivers it as int, long or
                    // string.
                    if (obj.ToString() == 1.ToString())
                    {
                        string icon = "Icon_Pdf";

                        builder.OpenElement(1, "div");
                        if (icon != string.Empty)
                        {
                            builder.AddAttribute(2, "style", "display: flex; justify-content: center;");
                            builder.OpenElement(6, "img");
                            builder.AddAttribute(7, "src", "/Images/Icons/StatusHandoverReceipt/" + icon + ".png");
                            builder.AddAttribute(8, "title", filename);
                            builder.AddAttribute(9, "style", "width: 16px; height: 16px;");
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }
                }
            });

            return renderFragment;
        }
        /// <summary>
        /// Maps the receipt status to a LED icon: Draft gives red with StatusReceipt_1, Complite
        /// gives green with StatusReceipt_2, and any other non-null value gives grey with
        /// StatusReceipt_0. A null value renders no element at all.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateStatusReceipt(GridDataColumnCellDisplayTemplateContext e)
        {
            RenderFragment renderFragment = new RenderFragment(builder =>
            {
                var obj = e.Value;
                if (obj != null)
                {
                    string icon = string.Empty;
                    string tooltip = string.Empty;

                    if (obj.ToString() == ((int)ReceiptStatus.Draft).ToString())
                    {
                        icon = "ledred";
                        tooltip = ADProtocolRESX.StatusReceipt_1;
                    }
                    else if (obj.ToString() == ((byte)ReceiptStatus.Complite).ToString())
                    {
                        icon = "ledgreen";
                        tooltip = ADProtocolRESX.StatusReceipt_2;
                    }
                    else
                    {
                        icon = "ledgrey";
                        tooltip = ADProtocolRESX.StatusReceipt_0;
                    }

                    builder.OpenElement(1, "div");
                    if (icon != string.Empty)
                    {
                        builder.AddAttribute(2, "style", "display: flex; justify-content: center;");
                        builder.OpenElement(6, "img");
                        builder.AddAttribute(7, "src", "/Images/Icons/StatusHandoverReceipt/" + icon + ".png");
                        builder.AddAttribute(8, "title", tooltip);
                        builder.AddAttribute(9, "style", "width: 16px; height: 16px;");
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.AddAttribute(2, "style", "display: flex; justify - content: center;");
                        builder.AddAttribute(3, "title", tooltip);
                    }
                    builder.CloseElement();
                }
            });

            return renderFragment;
        }
        /// <summary>
        /// Sent shows a right arrow with StatusEmail_1 and Received a left arrow with
        /// StatusEmail_2. Any other non-null value leaves icon empty, so only a bare div is written
        /// and the cell stays blank; null writes nothing.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateStatusEmail(GridDataColumnCellDisplayTemplateContext e)
        {
            RenderFragment renderFragment = new RenderFragment(builder =>
            {
                var obj = e.Value;
                if (obj != null)
                {
                    string icon = string.Empty;
                    string tooltip = string.Empty;


                    if (obj.ToString() == ((int)EmailStatus.Sent).ToString())
                    {
                        icon = "arrow_right";
                        tooltip = ADProtocolRESX.StatusEmail_1;
                    }
                    else if (obj.ToString() == ((int)EmailStatus.Received).ToString())
                    {
                        icon = "arrow_left";
                        tooltip = ADProtocolRESX.StatusEmail_2;
                    }

                    builder.OpenElement(1, "div");
                    if (icon != string.Empty)
                    {
                        builder.AddAttribute(2, "style", "display: flex; justify-content: center;");
                        builder.OpenElement(6, "img");
                        builder.AddAttribute(7, "src", "/Images/Icons/StatusHandoverReceipt/" + icon + ".png");
                        builder.AddAttribute(8, "title", tooltip);
                        builder.AddAttribute(9, "style", "width: 16px; height: 16px;");
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
            });

            return renderFragment;
        }
        /// <summary>
        /// A double-click does nothing without a selected parent row. On the ExistsReceipt column
        /// it opens the receipt of the first selected row, not necessarily of e's row; on any other
        /// column it calls OpenTree(false) on the grid.
        /// </summary>
        private void OnGridDblClick(GridRowClickEventArgs e)
        {

            if (DRARIRAReportGrid?.SelectedDataItems == null || DRARIRAReportGrid.SelectedDataItems.Count == 0)//ako nije ništa selektovano, ili je...
                return;

            if (e?.Column is not null)
            {
                var column = e?.Column as DevExpress.Blazor.DxGridDataColumn;
                if (column is not null)
                {
                    if (column?.FieldName == "ExistsReceipt")
                    {
                        // Not awaited: the handler returns while OpenReceipt runs, and OpenReceipt
                        // logs its own failures.
                        OpenReceipt();
                        return;
                    }
                }
            }

            DRARIRAReportGrid.OpenTree(false);   // samo otvori tree

        }

        /// <summary>
        /// Shared by both grid levels, so the open-receipt button follows the row last focused in
        /// either grid. It is disabled first and enabled again only when that row's ExistsReceipt
        /// text is "1" and the user holds ReportProtocol_OpenReceipt; a row without the key leaves
        /// it disabled.
        /// </summary>
        private void OnSelectedDataItemChanged(object? newSelection)
        {
            if (ToolbarItemSettingOpenReceipt is not null)
                ToolbarItemSettingOpenReceipt.Enabled = false;
            if (newSelection != null)
            {
                var data = newSelection as IDictionary<string, object>;

                if (data != null && data.ContainsKey("ExistsReceipt"))
                {
                    if (data["ExistsReceipt"]?.ToString() == "1")
                    {
                        if (ToolbarItemSettingOpenReceipt is not null)
                            ToolbarItemSettingOpenReceipt.Enabled = RightsList is not null && RightsList.Contains(RightBase.ReportProtocol_OpenReceipt);
                    }
                }
            }
        }
        /// <summary>
        /// Create receipt needs one or more selected items plus its right. Start return is disabled
        /// first and re-enabled only for a non-empty selection while no detail grid exists, and
        /// only if no detail data has been loaded yet or some selected row's
        /// ObjectHandoverProtocolID has no return rows in DicChildDataListByPK. Example: selected
        /// IDs 5 and 7 with a stored key for 5 only enables it, because 7 has no returns; with both
        /// stored it stays disabled.
        /// </summary>
        private void OnSelectedDataItemsChanged(IReadOnlyList<object>? selectedItems)
        {
            if (ToolbarItemSettingCreateReceipt is not null)
                ToolbarItemSettingCreateReceipt.Enabled = selectedItems != null && selectedItems.Count > 0 && RightsList is not null && RightsList.Contains(RightBase.ReportProtocol_CreateReceipt);      // Kad je grid prazan, ostavi disable
            if (ToolbarItemSettingDoReturnProtocol is not null)
                ToolbarItemSettingDoReturnProtocol.Enabled = false;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                if (DRARIRAReportGrid?.DxGridDetailRow is null)
                {
                    if (DicChildDataListByPK.Count == 0)
                    {
                        if (ToolbarItemSettingDoReturnProtocol is not null)
                            ToolbarItemSettingDoReturnProtocol.Enabled = RightsList is not null && RightsList.Contains(RightBase.ReportProtocol_DoReturnProtocol);
                        return;
                    }

                    foreach (var item in selectedItems)
                    {
                        if (item != null && item is ExpandoObject)
                        {
                            IDictionary<string, object> myExpandoObject = (IDictionary<string, object>)item;
                            if (myExpandoObject.TryGetValue("ObjectHandoverProtocolID", out var objHandoverProtocolID))
                            {
                                // Dictionary keys are compared with the boxed values' Equals, so
                                // the parent ID and ParentObjectHandoverProtocolID must arrive as
                                // the same numeric type to match.
                                if (objHandoverProtocolID != null && !DicChildDataListByPK.ContainsKey(objHandoverProtocolID))
                                {
                                    if (ToolbarItemSettingDoReturnProtocol is not null)
                                        ToolbarItemSettingDoReturnProtocol.Enabled = RightsList is not null && RightsList.Contains(RightBase.ReportProtocol_DoReturnProtocol);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Columns for the return rows under a handover; the people and group carry From and To
        /// headings the other way round from the parent grid, and IsPrinted is visible here.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSettingChild(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            Controls.Controls.DRARIRAGrid.GridColumnSettingList gridSettingList = new(lstgridData, dicColumnTypeCode);

            gridSettingList.Add("Employee", ADProtocolRESX.FromEmployee);
            gridSettingList.Add("Department", ADProtocolRESX.FromDepartment);
            gridSettingList.Add("GroupName", ADProtocolRESX.ToGroup);
            gridSettingList.Add("CreateDate", ADProtocolRESX.DateReturn);
            gridSettingList.Add("ByEmployee", ADProtocolRESX.ByEmployee);
            gridSettingList.Add("ByEmployeeDepartment", ADProtocolRESX.ByDepartment);
            gridSettingList.Add("Reason", ADProtocolRESX.Reason);
            gridSettingList.Add("IsPrinted", ADProtocolRESX.IsPrinted);

            gridSettingList.Add("ExistsReceipt", ADProtocolRESX.Receipt, width: "30px", cellDisplayTemplate: OnCellDisplayTemplateExistsReceipt);
            gridSettingList.Add("ReceiptStatusReceipt", ADProtocolRESX.StatusReceipt, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusReceipt);
            gridSettingList.Add("ReceiptStatusEmail", ADProtocolRESX.Email, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusEmail);

            return gridSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// Return rows grouped by ParentObjectHandoverProtocolID. GetGridChildData only adds to it,
        /// so rows from successive calls build up, and OnSelectedDataItemsChanged reads its keys to
        /// tell which handovers already have returns.
        /// </summary>
        private Dictionary<object, List<Dictionary<string, object>>> DicChildDataListByPK = new Dictionary<object, List<Dictionary<string, object>>>();


        /// <summary>
        /// Takes the child response the grid loaded; null, any other type or a logged exception
        /// gives null. Rows become dictionaries through ExpandoDataHelper with the response's
        /// column type codes, are grouped by parent ID, and each group becomes one detail data
        /// entry that the grid matches against a parent row's ObjectHandoverProtocolID. Example:
        /// rows with parents 10, 10 and 12 give two entries, 10 with two rows and 12 with one.
        /// </summary>
        private GridSettingDetailRowTemplateData? GetGridChildData(object? rtExpandoData)
        {

            GridSettingDetailRowTemplateData? dataForChildGrid = null;

            try
            {
                if (rtExpandoData is null)
                    return null;
                if (rtExpandoData is not RtReportExpandoDataChildResponseModel)
                    return null;

                RtReportExpandoDataChildResponseModel responseModel = (RtReportExpandoDataChildResponseModel)rtExpandoData;

                ExpandoDataHelper expandoData = new ExpandoDataHelper(responseModel.Data!, responseModel.DicColumnTypeCode);

                List<Dictionary<string, object?>>? childDataListDictionaries = expandoData.DataAsListDictionary;

                if (childDataListDictionaries is not null)
                {
                    dataForChildGrid = new GridSettingDetailRowTemplateData
                    {
                        PKNameOfGridData = "ObjectHandoverProtocolID",
                        DataByPK = new Dictionary<object, GridSettingDetailRowTemplateDxGridData>()
                    };


                    foreach (var data in childDataListDictionaries)
                    {
                        // Rows without ParentObjectHandoverProtocolID are skipped. A null parent
                        // value still gets a new list, but that list is never stored, so the row
                        // is dropped.
                        if (data.ContainsKey("ParentObjectHandoverProtocolID"))
                        {
                            object Key = data["ParentObjectHandoverProtocolID"]!;
                            var dict = (Key) is not null && DicChildDataListByPK.ContainsKey(Key) ? DicChildDataListByPK[Key] : new List<Dictionary<string, object>>();

                            dict.Add(data!);
                            if (Key is not null && !DicChildDataListByPK.ContainsKey(Key))
                            {
                                DicChildDataListByPK.Add(Key, dict);
                            }
                        }

                    }
                    // Built from the whole dictionary, so groups stored by earlier calls come back
                    // too; its keys are unique, so the Add below meets no duplicate key.
                    foreach (var d in DicChildDataListByPK)
                    {
                        var gridSettingData = new GridSettingDetailRowTemplateDxGridData
                        {
                            GridData = d.Value.ToArray().ToExpandoListForBulk()
                        };
                        dataForChildGrid.DataByPK.Add(d.Key, gridSettingData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }

            return dataForChildGrid;
        }

        /// <summary>
        /// DoReturnProtocol does nothing while this is null.
        /// </summary>
        HandoverReturn.HandoverReturnProcess? handoverReturnProcess { get; set; }
        /// <summary>
        /// Starts returns for the selected parent rows. The distinct ConnectedNodeID values are
        /// collected as long, for example rows with 3, 3 and 8 give [3, 8], and passed to
        /// HandoverReturn; a true result reloads the grid from the API. When no selected row has a
        /// ConnectedNodeID nothing is sent, and a value Convert.ToInt64 cannot convert throws out
        /// of the method, as there is no try block here.
        /// </summary>
        private async Task DoReturnProtocol()
        {


            if (DRARIRAReportGrid is not null)
            {
                // Any detail-grid selection ends the method, even an empty but non-null one, so
                // returns start only from parent rows.
                if (DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems is not null)
                {
                    return;
                }
                if (DRARIRAReportGrid.SelectedDataItems is not null)
                {
                    List<long>? lstConntectedNodeID = null;

                    foreach (var item in DRARIRAReportGrid.SelectedDataItems)
                    {
                        if (item != null && item is ExpandoObject)
                        {
                            IDictionary<string, object> myExpandoObject = (IDictionary<string, object>)item;
                            if (myExpandoObject.TryGetValue("ConnectedNodeID", out var connectedNodeID) && connectedNodeID != null)
                            {
                                lstConntectedNodeID ??= new List<long>();
                                if (!lstConntectedNodeID.Contains(Convert.ToInt64(connectedNodeID)))
                                    lstConntectedNodeID.Add(Convert.ToInt64(connectedNodeID));
                            }
                        }
                    }

                    if (lstConntectedNodeID is not null && handoverReturnProcess is not null)
                    {
                        var hr = await handoverReturnProcess.HandoverReturn(lstConntectedNodeID);

                        if (hr && DRARIRAReportGrid is not null)
                        {
                            await DRARIRAReportGrid.LoadDataFromAPI(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// With no detail-grid selection the parent rows are copied into dictionaries, turned into
        /// a DataTable with the grid's column type codes and printed as HandoverProtocol. With a
        /// detail selection only each row's ObjectHandoverProtocolID is sent and printed as
        /// ReturnProtocol. On success the grid reloads, and the HandoverReceipt report's name
        /// leaves LstNotReload, the same marker this page uses to skip rebuilding.
        /// </summary>
        private async Task PrintProtocol()
        {
            bool printHandoverProtocol = false;

            if (DRARIRAReportGrid is not null)
            {
                var selectedItems = DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems ?? DRARIRAReportGrid.SelectedDataItems;

                if (selectedItems is not null)
                {
                    // Uses the same test as the branch inside the loop, so the form type always
                    // agrees with the kind of data gathered.
                    TypeOfFormType typeOfFormType = DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems is null ? TypeOfFormType.HandoverProtocol : TypeOfFormType.ReturnProtocol;

                    List<Dictionary<string, object?>>? lstDataHandoverProtocolDataTable = null;

                    List<long>? hadnoverProtocolIDs = null;



                    foreach (var item in selectedItems)
                    {
                        if (item != null && item is ExpandoObject)
                        {
                            IDictionary<string, object> myExpandoObject = (IDictionary<string, object>)item;

                            if (myExpandoObject is not null)
                            {
                                if (DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems is null)
                                {
                                    lstDataHandoverProtocolDataTable ??= new List<Dictionary<string, object?>>();
                                    lstDataHandoverProtocolDataTable.Add((Dictionary<string, object?>)myExpandoObject.ToDictionary());
                                }
                                else
                                {
                                    if (myExpandoObject.TryGetValue("ObjectHandoverProtocolID", out var objectHandoverProtocolID) && objectHandoverProtocolID != null)
                                    {
                                        hadnoverProtocolIDs ??= new List<long>();
                                        hadnoverProtocolIDs.Add(Convert.ToInt64(objectHandoverProtocolID));
                                    }
                                }
                            }
                        }
                    }

                    if (HandoverReturnPrint is not null)
                    {
                        // At most one list is filled, since one test that holds for the whole loop
                        // picks the branch for every item; with neither filled nothing prints.
                        if (lstDataHandoverProtocolDataTable is not null)
                        {
                            DataTable dataTable = ListConverter.ToDataTable(lstDataHandoverProtocolDataTable, DRARIRAReportGrid.DicColumnTypeCode);

                            var doPrint = await HandoverReturnPrint.DoPrint(dataTable, typeOfFormType);
                            printHandoverProtocol = doPrint;
                        }
                        else if (hadnoverProtocolIDs is not null)
                        {
                            var doPrint = await HandoverReturnPrint.DoPrint(hadnoverProtocolIDs, typeOfFormType);
                            printHandoverProtocol = doPrint;
                        }
                    }
                }

                if (printHandoverProtocol)
                {
                    await DRARIRAReportGrid.LoadDataFromAPI(false);
                    if (DetailDataInfo is not null && DetailDataInfo.LstNotReload.Contains(nameof(Report_Protocol_HandoverReceipt)))
                    {
                        DetailDataInfo.LstNotReload.Remove(nameof(Report_Protocol_HandoverReceipt));
                    }
                }
            }
        }


        /// <summary>
        /// Opens the stored PDF of the first selected row in PdfViewer. When a detail grid exists
        /// the row comes from it only, so an empty detail selection opens nothing even with a
        /// parent row selected. The username and password come from ADManagerSetClassic settings
        /// and the password is decoded before use; any exception is logged and swallowed.
        /// </summary>
        private async Task OpenReceipt()
        {
            try
            {
                if (DRARIRAReportGrid is null)
                    return;
                IDictionary<string, object>? selectedItems = null;
                if (DRARIRAReportGrid.DxGridDetailRow is null)
                {
                    if (DRARIRAReportGrid?.SelectedDataItems is null || DRARIRAReportGrid.SelectedDataItems.Count == 0)//ako nije ništa selektovano, ili je...
                        return;
                    if (DRARIRAReportGrid?.SelectedDataItems[0] is IDictionary<string, object>)
                        selectedItems = DRARIRAReportGrid?.SelectedDataItems[0] as IDictionary<string, object>;
                }
                else
                {
                    if (DRARIRAReportGrid?.DxGridDetailRow?.SelectedDataItems is null || DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems.Count == 0)//ako nije ništa selektovano, ili je...
                        return;
                    if (DRARIRAReportGrid?.DxGridDetailRow?.SelectedDataItems[0] is IDictionary<string, object>)
                        selectedItems = DRARIRAReportGrid?.DxGridDetailRow?.SelectedDataItems[0] as IDictionary<string, object>;
                }

                if (selectedItems != null && selectedItems is not null)
                {
                    if (selectedItems.ContainsKey("ObjectHandoverProtocolReceiptFilePathName"))
                    {
                        string? filePathName = selectedItems["ObjectHandoverProtocolReceiptFilePathName"]?.ToString();

                        if (filePathName is not null && PdfViewer is not null)
                        {
                            string? username = await ADManagerSetClassic!.GetValueString("HandoverReturnReceiptUsername", "");
                            // An empty or null HandoverReturnReceiptUsername switches both
                            // username and password to the DocumentAllocation settings, so the
                            // pair always comes from one source.
                            bool useAllocationCredentials = (username ?? string.Empty) == string.Empty;
                            if (useAllocationCredentials)
                            {
                                username = await ADManagerSetClassic!.GetValueString("DocumentAllocationUsername", "");
                            }
                            string password = useAllocationCredentials ? await ADManagerSetClassic!.GetValueString("DocumentAllocationPassword", "") : await ADManagerSetClassic!.GetValueString("HandoverReturnReceiptPassword", "");
                            password = PasswordEncodingHelper.PasswordDecode(password);

                            await PdfViewer.ShowPopup(filePathName!, username, password);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }
        }
    }
}
