/*
 * Shows a report of return protocols in a grid with expandable detail rows, and lets the user
 * print receipts and open stored receipt PDFs. OnInitializedAsync builds gridSetting, which gives
 * the grid its request URI, an IsReturnProtocol=true filter, and callbacks for master and child
 * columns, child-data grouping, localization, double-click and selection change. The grid calls
 * back into these methods while it loads and renders; the cell templates draw status icons from
 * plain values such as "1" or "2". Selection changes switch the Open receipt toolbar item on or
 * off. OpenReceipt reads viewer credentials from settings before showing the PDF, and
 * PrintProtocol prints selected master rows as returns or selected detail rows as handovers, then
 * reloads the grid.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Models;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.PdfViewer.Modals;
using DRARIRA.AssetDesk.Protocol.Logging;
using DRARIRA.AssetDesk.Protocol.Printing;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using System.Dynamic;
using System.Net.Http.Json;
using System.Text.Json;

namespace DRARIRA.AssetDesk.Protocol.Report
{
    public partial class Report_Protocol_Return : ComponentBase
    {
        #region Inject

        /// <summary>
        /// Used only by AddLocalizationInJsonList to fill localized type names into the loaded
        /// rows.
        /// </summary>
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        /// <summary>
        /// Settings source for OpenReceipt; each credential is read with GetValueString and an
        /// empty-string default.
        /// </summary>
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        HttpClient httpClient { get; set; } = default!;

        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; } = default!;


        #endregion

        #region Variables

        /// <summary>
        /// Built once in OnInitializedAsync. Besides the request data, it holds every callback the
        /// grid invokes on this component.
        /// </summary>
        private DRARIRA.Controls.Classes.GridSetting gridSetting = default!;
        /// <summary>
        /// The report grid instance. Handlers read its master selection, its detail-row selection
        /// (DxGridDetailRow) and its column type map, and they check it for null before using it.
        /// </summary>
        private DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; } = default!;
        /// <summary>
        /// Printing helper whose DoPrint is called with either a DataTable of master rows or a list
        /// of protocol IDs. Its bool result decides whether the grid reloads.
        /// </summary>
        private HandoverReturnPrintProcess HandoverReturnPrint = default!;
        /// <summary>
        /// Popup that displays a receipt PDF; OpenReceipt does nothing while this is null.
        /// </summary>
        private PdfViewerModal PdfViewer = default!;

        /// <summary>
        /// Kept as a field rather than only inside the toolbar list, so OnSelectedDataItemChanged
        /// can change its Enabled flag after setup.
        /// </summary>
        private DRARIRA.Controls.Classes.ToolbarItemSetting ToolbarItemSettingOpenReceipt { get; set; } = default!;
        #endregion


        #region Functions

        /// <summary>
        /// Builds all settings inside one delegate: first the grid settings with their callbacks,
        /// then the toolbar. The toolbar gets two items, Create receipt and Open receipt, in that
        /// order.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await Task.Run(() =>
            {
                // The filter dictionary pairs each parameter name with a TypeCode and a value. Its
                // single Boolean entry IsReturnProtocol=true is what narrows this report to return
                // protocols. The detail row template supplies the child column builder and the
                // child data callback.
                gridSetting = new()
                {
                    Name = "ReturnsReport",
                    Caption = Resources.ADProtocolRESX.CaptionReportReturn,
                    GridUISettingID = 503,

                    RequestUri = "ObjectHandoverProtocol/GetByFilterWithChildData",
                    RequestParametersForFilter = new Dictionary<string, KeyValuePair<TypeCode, object>>()
                    {
                        { "IsReturnProtocol", new KeyValuePair<TypeCode, object>(TypeCode.Boolean, true) },
                    },

                    OnCreateColumnSetting = CreateColumnSetting,
                    GridSetDetailRowTemplate = new GridSettingDetailRowTemplate()
                    {
                        CaptionHeaderChildData = Resources.ADProtocolRESX.Handover,
                        OnCreateColumnSettingChild_DifferentReport = CreateColumnSettingChild,
                        OnGetGridChildData = GetGridChildData,
                    },
                    OnGridRowDblClick = OnGridDblClick,
                    OnSelectedDataItemChanged = OnSelectedDataItemChanged,
                    OnAddLocalizationInJsonList = AddLocalizationInJsonList

                };

                // Set after the object initializer so the items can be attached to the already
                // assigned gridSetting.
                gridSetting.ToolbarSet = new DRARIRA.Controls.Classes.ToolbarSetting();
                gridSetting.ToolbarSet.Items = new List<DRARIRA.Controls.Classes.ToolbarItemSetting>()
                {
                    new DRARIRA.Controls.Classes.ToolbarItemSetting()
                    {
                        // Enabled by the grid according to selection
                        // (AutoEnableBySelectionChanged). A click runs PrintProtocol, and the
                        // returned Task is handed to the EventCallback.
                        Text = Resources.ADProtocolRESX.CreateReceipt,
                        AutoEnableBySelectionChanged = true,
                        BeginGroup = true,
                        Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,e => PrintProtocol()),
                    },
                };

                // Starts disabled, and OnSelectedDataItemChanged is what turns it on. A click runs
                // OpenReceipt for the first selected row.
                ToolbarItemSettingOpenReceipt = new DRARIRA.Controls.Classes.ToolbarItemSetting()
                {
                    Text = Resources.ADProtocolRESX.OpenReceipt,
                    Enabled = false,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, e => OpenReceipt()),
                };
                // Appended after Create receipt, so it appears as the second toolbar item.
                gridSetting.ToolbarSet.Items.Add(ToolbarItemSettingOpenReceipt);
            });
        }

        /// <summary>
        /// Localization callback for loaded rows. Exceptions are logged and not rethrown, so a
        /// localization failure does not stop the grid from loading.
        /// </summary>
        private async Task AddLocalizationInJsonList(List<Dictionary<string, object>>? lstDataJson)
        {
            try
            {
                // Looks up the DeviceType table by the row's RefSubtype key. The extra pair links
                // the row property RefSubtypeName to the table's TypeName, so the Type column can
                // show a localized name.
                Controls.LocalizationDataSetting localizationDataSetting = new Controls.LocalizationDataSetting()
                {
                    TableName = "DeviceType",
                    PropNamePKID = "RefSubtype",
                    LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("RefSubtypeName", "TypeName") },

                };
                await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationDataSetting);
            }
            catch (Exception ex)
            {
                Logging.LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Master column list. Columns are added in the sequence they appear on screen in the list.
        /// The three status columns get custom cell templates, and the process and chassis columns
        /// are added but hidden (isVisible false).
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>>? lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            // Built over the loaded rows and their column type map, and both are passed through
            // unchanged.
            var lstColumn = new DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.GridColumnSettingList(lstgridData, dicColumnTypeCode);
            lstColumn.Add(fieldName: "InventoryNo", caption: Resources.ADProtocolRESX.InventoryNo, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "ObjectHandoverProtocolTargetTypeName", caption: Resources.ADProtocolRESX.TargetType, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "RefName", caption: Resources.ADProtocolRESX.Name, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "RefSubtypeName", caption: Resources.ADProtocolRESX.Type, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "Model", caption: Resources.ADProtocolRESX.Model, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "SerialNo", caption: Resources.ADProtocolRESX.SerialNo, isVisible: true, width: "150px");
            // In the master row, Employee and Department are the people the item came back from,
            // captioned From. The child grid reuses the same field names with To captions.
            lstColumn.Add(fieldName: "Employee", caption: Resources.ADProtocolRESX.FromEmployee, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "Department", caption: Resources.ADProtocolRESX.FromDepartment, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "GroupName", caption: Resources.ADProtocolRESX.ToGroup, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "Reason", caption: Resources.ADProtocolRESX.Reason, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "CreateDate", caption: Resources.ADProtocolRESX.DateReturn, isVisible: true, width: "150px");
            // A narrow 30px column because its template renders only a 16px icon.
            lstColumn.Add(fieldName: "ExistsReceipt", caption: Resources.ADProtocolRESX.Receipt, isVisible: true, width: "30px", cellDisplayTemplate: OnCellDisplayTemplateExistsReceipt);
            lstColumn.Add(fieldName: "ReceiptStatusReceipt", caption: Resources.ADProtocolRESX.StatusReceipt, isVisible: true, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusReceipt);
            lstColumn.Add(fieldName: "ReceiptStatusEmail", caption: Resources.ADProtocolRESX.Email, isVisible: true, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusEmail);
            lstColumn.Add(fieldName: "ByEmployee", caption: Resources.ADProtocolRESX.ByEmployee, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "ByEmployeeDepartment", caption: Resources.ADProtocolRESX.ByDepartment, isVisible: true, width: "150px");


            // The columns from here on are registered with isVisible false.
            lstColumn.Add(fieldName: "SerialNoChassis", caption: Resources.ADProtocolRESX.SerialNoChassis, isVisible: false, width: "150px");
            lstColumn.Add(fieldName: "IsPrinted", caption: Resources.ADProtocolRESX.IsPrinted, isVisible: false, width: "150px");
            lstColumn.Add(fieldName: "ProcessNumber", caption: Resources.ADProtocolRESX.ProcessNumber, isVisible: false, width: "150px");
            lstColumn.Add(fieldName: "ProcessCaption", caption: Resources.ADProtocolRESX.ProcessCaption, isVisible: false, width: "150px");
            lstColumn.Add(fieldName: "ProcessDescription", caption: Resources.ADProtocolRESX.ProcessDescription, isVisible: false, width: "150px");
            lstColumn.Add(fieldName: "ProcessCostCenter", caption: Resources.ADProtocolRESX.ProcessCostCenter, isVisible: false, width: "150px");


            return lstColumn.LstGridColumnSetting;
        }



        /// <summary>
        /// Returns a RenderFragment whose lambda reads e only when the grid renders the cell. It
        /// draws a centered PDF icon, whose tooltip is the receipt file name, only when the value's
        /// string form is "1". Any other value, or null, leaves the cell empty.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateExistsReceipt(GridDataColumnCellDisplayTemplateContext e)
        {
            RenderFragment renderCellDisplay = (builder) =>
            {

                // The file name comes from the whole row, because e.Value holds only the
                // ExistsReceipt value. If the key is missing, receiptFileName stays null and the
                // title attribute gets null.
                string? receiptFileName = null;
                if (e.DataItem is IDictionary<string, object?> dataItem)
                {
                    if (dataItem is not null && dataItem.ContainsKey("ObjectHandoverProtocolReceiptFileName"))
                    {
                        receiptFileName = dataItem["ObjectHandoverProtocolReceiptFileName"]?.ToString();
                    }
                }


                object? value = e.Value;
                if (value is not null)
                {
                    // Comparing string forms accepts an int 1, a long 1 or the string "1" alike. A
                    // Boolean true gives "True" and shows nothing.
                    if (value.ToString() == "1")
                    {

                        string? image = "Icon_Pdf";
                        // The numbers passed to OpenElement and AddAttribute are render-tree
                        // sequence numbers. Blazor uses them to diff renders, so each call site
                        // keeps its constant number.
                        builder.OpenElement(1, "div");

                        if (image != string.Empty)
                        {
                            builder.AddAttribute(2, "style", "display: flex; justify-content: center;");
                            builder.OpenElement(6, "img");
                            // Icon files are looked up by name under
                            // /Images/Icons/StatusHandoverReceipt/, and the file name is the image
                            // string plus ".png".
                            builder.AddAttribute(7, "src", $"/Images/Icons/StatusHandoverReceipt/{image}.png");
                            builder.AddAttribute(8, "title", receiptFileName);
                            builder.AddAttribute(9, "style", "width: 16px; height: 16px;");
                            builder.CloseElement();
                        }

                        builder.CloseElement();

                    }
                }
            };
            return renderCellDisplay;
        }

        /// <summary>
        /// Maps the receipt status to a colored LED icon. 1 gives red with StatusReceipt_1, 2 gives
        /// green with StatusReceipt_2, and any other non-null value, 0 included, gives grey with
        /// StatusReceipt_0. A null value renders nothing at all.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateStatusReceipt(GridDataColumnCellDisplayTemplateContext e)
        {
            RenderFragment renderCellDisplay = (builder) =>
            {
                object? value = e.Value;
                if (value is not null)
                {
                    string image = string.Empty;
                    string toolTip = string.Empty;
                    // 1.ToString() yields "1", so this compares the value's string form against
                    // "1"; 2.ToString() below works the same way.
                    if (value.ToString() == 1.ToString())
                    {
                        image = "ledred";
                        toolTip = Resources.ADProtocolRESX.StatusReceipt_1;
                    }
                    else if (value.ToString() == 2.ToString())
                    {
                        image = "ledgreen";
                        toolTip = Resources.ADProtocolRESX.StatusReceipt_2;
                    }
                    else
                    {
                        image = "ledgrey";
                        toolTip = Resources.ADProtocolRESX.StatusReceipt_0;
                    }

                    builder.OpenElement(1, "div");

                    if (image != string.Empty)
                    {
                        builder.AddAttribute(2, "style", $"display: flex; justify-content: center;");
                        builder.OpenElement(6, "img");
                        builder.AddAttribute(7, "src", $"/Images/Icons/StatusHandoverReceipt/{image}.png");
                        builder.AddAttribute(8, "title", toolTip);
                        builder.AddAttribute(9, "style", "width: 16px; height: 16px;");
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.AddAttribute(2, "style", $"display: flex; justify - content: center;");
                        builder.AddAttribute(3, "title", toolTip);
                    }

                    builder.CloseElement();

                }
            };
            return renderCellDisplay;
        }

        /// <summary>
        /// Maps the email status to an arrow. 1 gives arrow_right and 2 gives arrow_left, each with
        /// its own tooltip. Any other non-null value leaves image empty, so only an empty div is
        /// rendered. A null value renders nothing.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateStatusEmail(GridDataColumnCellDisplayTemplateContext e)
        {
            RenderFragment renderCellDisplay = (builder) =>
            {
                object? value = e.Value;
                if (value is not null)
                {
                    string image = string.Empty;
                    string toolTip = string.Empty;
                    if (value.ToString() == 1.ToString())
                    {
                        //-------RIGHT
                        image = "arrow_right";
                        toolTip = Resources.ADProtocolRESX.StatusEmail_1;
                    }
                    else if (value.ToString() == 2.ToString())
                    {
                        //-------LEFT
                        image = "arrow_left";
                        toolTip = Resources.ADProtocolRESX.StatusEmail_2;
                    }

                    // The div is opened for every non-null value, so an unknown status still
                    // yields an empty wrapper element.
                    builder.OpenElement(1, "div");

                    if (image != string.Empty)
                    {
                        builder.AddAttribute(2, "style", $"display: flex; justify-content: center;");
                        builder.OpenElement(6, "img");
                        builder.AddAttribute(7, "src", $"/Images/Icons/StatusHandoverReceipt/{image}.png");
                        builder.AddAttribute(8, "title", toolTip);
                        builder.AddAttribute(9, "style", "width: 16px; height: 16px;");
                        builder.CloseElement();
                    }

                    builder.CloseElement();

                }
            };
            return renderCellDisplay;
        }



        /// <summary>
        /// Double-click handler. With no selected row it does nothing. A double-click on the
        /// ExistsReceipt cell opens the receipt, and a double-click anywhere else calls OpenTree on
        /// the grid.
        /// </summary>
        private void OnGridDblClick(GridRowClickEventArgs e)
        {
            if (DRARIRAReportGrid?.SelectedDataItems is null || DRARIRAReportGrid.SelectedDataItems.Count == 0)
            {
                return;
            }

            if (e?.Column is not null)
            {
                // Only a DxGridDataColumn has a FieldName. Any other column type skips the receipt
                // check and falls through to OpenTree.
                if (!((e?.Column as DxGridDataColumn) is null))
                {
                    if ((e?.Column as DxGridDataColumn)?.FieldName == "ExistsReceipt")
                    {
                        // OpenReceipt is started without waiting for it, and its own try/catch
                        // logs any failure.
                        OpenReceipt();
                        return;
                    }
                }
            }
            DRARIRAReportGrid.OpenTree();
        }


        /// <summary>
        /// Resets the Open receipt item to disabled first, so any selection that does not pass
        /// every check leaves it off. For example, a null selection, a non-dictionary item, a
        /// missing key or ExistsReceipt 0 all keep it disabled, and only ExistsReceipt "1" enables
        /// it.
        /// </summary>
        private void OnSelectedDataItemChanged(object newSelection)
        {
            if (ToolbarItemSettingOpenReceipt is null)
            {
                return;
            }
            ToolbarItemSettingOpenReceipt.Enabled = false;
            if (newSelection is not null)
            {
                if (newSelection is IDictionary<string, object?> dataItem)
                {
                    if (dataItem is not null && dataItem.ContainsKey("ExistsReceipt"))
                    {
                        if (dataItem["ExistsReceipt"]?.ToString() == "1")
                        {
                            ToolbarItemSettingOpenReceipt.Enabled = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Opens the stored receipt of the first selected row in the PDF popup. It silently returns
        /// when there is no selection, no ObjectHandoverProtocolReceiptFilePathName key, a null
        /// path or no viewer. Exceptions are logged.
        /// </summary>
        private async Task OpenReceipt()
        {
            try
            {
                if (DRARIRAReportGrid?.SelectedDataItems is null || DRARIRAReportGrid.SelectedDataItems.Count == 0)
                {
                    return;
                }

                // Only index 0 is used, even when several rows are selected.
                if (DRARIRAReportGrid?.SelectedDataItems[0] is IDictionary<string, object?> dataItem)
                {
                    if (dataItem is not null && dataItem.ContainsKey("ObjectHandoverProtocolReceiptFilePathName"))
                    {
                        string? filePathName = dataItem["ObjectHandoverProtocolReceiptFilePathName"]?.ToString();
                        if (filePathName is not null)
                        {
                            if (PdfViewer is not null)
                            {
                                string? username = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptUsername", "");
                                // A null username is treated like an empty one. For example, "" or
                                // null switches both username and password to the
                                // DocumentAllocation settings, while a non-empty value keeps the
                                // HandoverReturnReceipt pair.
                                bool isDocumentAllocationCredentials = (username ?? string.Empty) == string.Empty;
                                if (isDocumentAllocationCredentials)
                                {
                                    username = await ADManagerSetClassic.GetValueString("DocumentAllocationUsername", "");
                                }

                                string? password;
                                // If HandoverReturnReceiptUsername is empty, DocumentAllocationPassword is
                                // used. Otherwise HandoverReturnReceiptPassword is
                                // selected.
                                if (isDocumentAllocationCredentials)
                                {
                                    password = await ADManagerSetClassic.GetValueString("DocumentAllocationPassword", "");
                                }
                                else
                                {
                                    password = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPassword", "");
                                }
                                // The stored password value passes through PasswordDecode before
                                // use, and only the decoded result reaches the viewer.
                                string? passwordD = PasswordEncodingHelper.PasswordDecode(password);

                                // The path, the chosen username and the decoded password are given
                                // together to ShowPopup.
                                await PdfViewer.ShowPopup(filePathName, username, passwordD);
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logging.LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }
        }



        #region GridChild in master grid

        /// <summary> Create the columns of the child grid
        /// </summary>
        /// <param name="lstgridData"></param>
        /// <param name="dicColumnTypeCode"></param>
        /// <param name="lstUserDefInfosSettingIOModel"></param>
        /// <returns></returns>
        private List<GridColumnSetting> CreateColumnSettingChild(List<Dictionary<string, object?>>? lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            // Child columns for the detail rows. Here GroupName is the From side and
            // Employee/Department are the To side, the reverse of the master captions. IsPrinted
            // is visible here but hidden in the master grid.
            var lstColumn = new DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.GridColumnSettingList(lstgridData, dicColumnTypeCode);
            lstColumn.Add(fieldName: "GroupName", caption: Resources.ADProtocolRESX.FromGroup, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "Employee", caption: Resources.ADProtocolRESX.ToEmployee, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "Department", caption: Resources.ADProtocolRESX.ToDepartment, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "CreateDate", caption: Resources.ADProtocolRESX.DateHandover, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "ByEmployee", caption: Resources.ADProtocolRESX.ByEmployee, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "ByEmployeeDepartment", caption: Resources.ADProtocolRESX.ByDepartment, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "Reason", caption: Resources.ADProtocolRESX.Reason, isVisible: true, width: "150px");
            lstColumn.Add(fieldName: "IsPrinted", caption: Resources.ADProtocolRESX.IsPrinted, isVisible: true, width: "150px");
            // The same three template methods as the master grid are reused, so child rows must
            // use the same status values ("1", "2").
            lstColumn.Add(fieldName: "ExistsReceipt", caption: Resources.ADProtocolRESX.Receipt, isVisible: true, width: "30px", cellDisplayTemplate: OnCellDisplayTemplateExistsReceipt);
            lstColumn.Add(fieldName: "ReceiptStatusReceipt", caption: Resources.ADProtocolRESX.StatusReceipt, isVisible: true, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusReceipt);
            lstColumn.Add(fieldName: "ReceiptStatusEmail", caption: Resources.ADProtocolRESX.Email, isVisible: true, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusEmail);
            return lstColumn.LstGridColumnSetting;
        }

        /// <summary>
        /// Return DetailRowTemplateData from ResponseModel of child data
        /// </summary>
        /// <param name="rtExpandoData"></param>
        /// <returns></returns>
        private GridSettingDetailRowTemplateData? GetGridChildData(object? rtExpandoData)
        {
            // Remains null, and is returned as null, for null input, for input of another type and
            // for a null converted list.
            GridSettingDetailRowTemplateData? gridSettingDetailRowTemplateData = null;

            try
            {
                if (rtExpandoData is null)
                {
                    return null;
                }

                // Any object other than this response model is rejected with null instead of being
                // cast.
                if (rtExpandoData is not DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtReportExpandoDataChildResponseModel)
                {
                    return null;
                }

                DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtReportExpandoDataChildResponseModel rtMethodDataChildResponseModel = (DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtReportExpandoDataChildResponseModel)rtExpandoData;


                // Converts the response Data, using its column type map, into a list of row
                // dictionaries.
                ExpandoDataHelper expandoDataHelper = new ExpandoDataHelper(rtMethodDataChildResponseModel.Data, rtMethodDataChildResponseModel.DicColumnTypeCode);

                var lstgGridData = expandoDataHelper.DataAsListDictionary;

                // Groups the child rows by their ObjectHandoverProtocolID value. Each distinct
                // value becomes one key with its rows.
                var dicGridDataByPK = new Dictionary<object, List<Dictionary<string, object?>>?>();

                if (lstgGridData is not null)
                {

                    // PKNameOfGridData is set to ParentObjectHandoverProtocolID. The DataByPK keys
                    // are filled below from the grouped values.
                    gridSettingDetailRowTemplateData = new GridSettingDetailRowTemplateData()
                    {
                        PKNameOfGridData = "ParentObjectHandoverProtocolID",
                        DataByPK = new Dictionary<object, GridSettingDetailRowTemplateDxGridData>(),
                    };


                    // For example, rows with IDs 5, 5 and 7 give two groups: 5 with two rows and 7
                    // with one row. Rows without the key are skipped.
                    foreach (var gridData in lstgGridData)
                    {
                        if (gridData.ContainsKey("ObjectHandoverProtocolID"))
                        {
                            object? pkID = gridData["ObjectHandoverProtocolID"];

                            // Reuses the existing list for a known ID, otherwise starts a new one.
                            // A row whose ID is null gets a new list that is never stored, so that
                            // row is dropped.
                            List<Dictionary<string, object?>>? lstGridDataByPK = (pkID is not null && dicGridDataByPK.ContainsKey(pkID)) ? dicGridDataByPK[pkID] : new List<Dictionary<string, object?>>();

                            lstGridDataByPK!.Add(gridData);


                            // The list is stored only the first time its ID is seen. Later rows
                            // are added to the same list object by reference.
                            if ((pkID is not null) && !dicGridDataByPK.ContainsKey(pkID))
                            {
                                dicGridDataByPK.Add(pkID, lstGridDataByPK);
                            }
                        }
                    }


                    // Each group is turned into an array and converted with ToExpandoListForBulk,
                    // then stored under the same key in DataByPK.
                    foreach (KeyValuePair<object, List<Dictionary<string, object?>>?> item in dicGridDataByPK)
                    {
                        GridSettingDetailRowTemplateDxGridData DxGridData = new GridSettingDetailRowTemplateDxGridData()
                        {
                            GridData = item.Value!.ToArray().ToExpandoListForBulk(),
                        };
                        gridSettingDetailRowTemplateData.DataByPK.Add(item.Key, DxGridData);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown. Whatever was built before the exception,
                // possibly a partly filled DataByPK, is still returned.
                Logging.LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }

            return gridSettingDetailRowTemplateData;
        }


        #endregion


        /// <summary>
        /// Prints receipts for the current selection. A non-null detail-grid selection takes
        /// precedence and prints as Handover using protocol IDs. Otherwise the master selection
        /// prints as Return, using full row data converted to a DataTable. When DoPrint reports
        /// success, the grid reloads its data.
        /// </summary>
        private async Task PrintProtocol()
        {
            if (DRARIRAReportGrid is not null)
            {
                // The ?? picks the detail-row selection whenever it is non-null, even if the
                // master grid also has selected rows.
                IReadOnlyList<object>? SelectedDataItems = DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems ?? DRARIRAReportGrid.SelectedDataItems;

                if (SelectedDataItems is not null)
                {
                    // The same null test as above decides the form type. For example, a selected
                    // child row gives Handover, while only master rows selected gives Return.
                    TypeOfFormType typeOfFormType = (DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems is not null) ? TypeOfFormType.Handover : TypeOfFormType.Return;

                    List<Dictionary<string, object?>>? lsSelectedDataItems = null;
                    List<long>? lstSelectedDataItemsIDs = null;
                    foreach (object? selectedDataItem in SelectedDataItems)
                    {
                        if (selectedDataItem is not null)
                        {
                            // Only ExpandoObject items are processed; any other selected item type
                            // is skipped.
                            if (selectedDataItem is ExpandoObject)
                            {
                                IDictionary<string, object?>? dictionary = selectedDataItem as IDictionary<string, object?>;
                                if (dictionary is not null)
                                {
                                    if (DRARIRAReportGrid.DxGridDetailRow?.SelectedDataItems is null)
                                    {
                                        lsSelectedDataItems ??= new List<Dictionary<string, object?>>();
                                        // In the master case the whole row is converted to a
                                        // dictionary, because DoPrint then receives all column
                                        // values.
                                        lsSelectedDataItems.Add(dictionary.ToDictionary());
                                    }
                                    else
                                    {
                                        // In the detail case only the ID is collected.
                                        // Convert.ToInt64 accepts numeric types and numeric
                                        // strings, and a value it cannot convert throws, which
                                        // nothing in this method catches.
                                        if (dictionary.TryGetValue("ObjectHandoverProtocolID", out object? objectHandoverProtocolID))
                                        {
                                            if (objectHandoverProtocolID is not null)
                                            {
                                                lstSelectedDataItemsIDs ??= new List<long>();
                                                lstSelectedDataItemsIDs.Add(Convert.ToInt64(objectHandoverProtocolID));
                                            }
                                        }
                                    }




                                }
                            }
                        }
                    }



                    // With no print helper, or with an empty selection leaving both lists null,
                    // nothing is printed and nothing reloads.
                    if (HandoverReturnPrint is not null)
                    {
                        if (lsSelectedDataItems is not null)
                        {
                            // Column types come from the grid's DicColumnTypeCode, which the !
                            // operator assumes is already set.
                            var dataTable = ListConverter.ToDataTable(lsSelectedDataItems, DRARIRAReportGrid.DicColumnTypeCode!);
                            var isDone = await HandoverReturnPrint.DoPrint(dataTable, typeOfFormType);
                            if (isDone)
                            {
                                // A reload runs only after DoPrint returns true, so changed print
                                // and receipt values show up in the grid.
                                await DRARIRAReportGrid.LoadDataFromAPI(false, false);
                            }
                        }
                        else if (lstSelectedDataItemsIDs is not null)
                        {
                            // The ID list overload of DoPrint is used for detail-row selections,
                            // with the same reload-on-success rule.
                            var isDone = await HandoverReturnPrint.DoPrint(lstSelectedDataItemsIDs, typeOfFormType);
                            if (isDone)
                            {
                                await DRARIRAReportGrid.LoadDataFromAPI(false, false);
                            }
                        }
                    }



                }
            }
        }


        #endregion
    }
}
