/*
 * Shows one employee's handover and return receipts in a report grid, with a child grid of assets
 * under each receipt, and lets the user open, delete and upload receipt PDFs. OnParametersSetAsync
 * builds the grid setting, the toolbar and the EmployeeID filter once per visit, guarded by this
 * type's name in DetailDataInfo.LstNotReload, which OnInitializedAsync clears again.
 * BuildRenderTree renders only the style block until gridSetting exists, then captures references
 * to the grid, the PDF viewer modal and a hidden file input, which the toolbar and row handlers
 * depend on. AddReceipt checks the configured receipt folder and opens the file dialog, and
 * OnFilesUploading writes each PDF into that folder, connecting to a UNC share with configured
 * credentials, saves the receipt record through the API and reloads the grid. Deletes and record
 * reads go through an authenticated API client, and exceptions caught in the handlers are written
 * to the protocol log file.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.PdfViewer.Modals;
using DRARIRA.AssetDesk.Printing.Resources;
using DRARIRA.AssetDesk.Protocol.Logging;
using DRARIRA.AssetDesk.Protocol.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.Controls.EnumClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using static DRARIRA.AssetDesk.Protocol.Report.Report_Protocol_HandoverReceipt;

namespace DRARIRA.AssetDesk.Protocol.Report
{
    /// <summary>
    /// Renders through BuildRenderTree instead of a markup template, so its state is held in
    /// gridSetting, in the component references captured during rendering and in the two toolbar
    /// items that selection changes switch on and off.
    /// </summary>
    public class Report_Protocol_HandoverReceipt : ComponentBase
    {
        #region Construct ***********************************************************

        /// <summary>
        /// Carries the selected tree node: PKID serves as the EmployeeID filter and as the employee
        /// of new receipts, and LstNotReload holds the type names of components that have already
        /// built their settings. When it is null the grid block is not rendered, so the grid
        /// reference stays null and uploads return at once.
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Supplied by an ancestor component; it raises the success toasts after a delete and after
        /// an upload that saved at least one file.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Right IDs of the current user: Add is enabled at build time only with the CanAdd right,
        /// and Delete can be enabled only with the CanDelete right. A null list grants neither.
        /// </summary>
        [CascadingParameter] public List<int>? RightsList { get; set; }

        #endregion Construct ***********************************************************

        #region Grid Definitions ***********************************************************

        /// <summary>
        /// Stays null until the build in OnParametersSetAsync completes, which keeps
        /// BuildRenderTree from rendering the grid, the viewer and the file input before their
        /// settings exist.
        /// </summary>
        private GridSetting gridSetting;
        /// <summary>
        /// Filled by the reference capture in BuildRenderTree, so it is null until the grid has
        /// rendered; each handler checks it before reading the selection or the data list.
        /// </summary>
        private DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }
        /// <summary>
        /// Kept as fields because OnSelectedDataItemChanged sets Enabled on these same objects
        /// after they have been placed in the toolbar list.
        /// </summary>
        private ToolbarItemSetting ToolbarItemSettingOpenReceipt { get; set; }
        private ToolbarItemSetting ToolbarItemSettingDeleteReceipt { get; set; }

        #endregion Grid Definitions ***********************************************************

        #region Database ***********************************************************

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        /// <summary>
        /// Source of the stored settings read by name: the receipt folder, the usernames and the
        /// encoded passwords. Each read passes an empty default.
        /// </summary>
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        /// <summary>
        /// Hands out the authenticated client for the receipt API calls and parses the pending
        /// responses into JsonResponse objects.
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion Database ***********************************************************

        #region OnInitialized ***********************************************************

        /// <summary>
        /// Removes this type's name from LstNotReload so that a newly created instance builds its
        /// grid settings again in OnParametersSetAsync, even when an earlier instance left the name
        /// in the list.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(GetType().Name);
                }
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs after every parameter update, but the type-name marker in LstNotReload limits the
        /// build to the first pass; later passes return at once and keep the existing grid. With
        /// DetailDataInfo null no marker is kept, so the settings are rebuilt on every update.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null)
            {
                if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                {
                    return;
                }

                DetailDataInfo.LstNotReload.Add(GetType().Name);
            }

            await Task.Run(() =>
            {
                // Built apart and handed to the page only when complete: the page renders while this
                // runs, and its grid loads once, with the EmployeeID filter set at the end.
                var gridSetting = new GridSetting()
                {
                    Name = "HandoverProtocolReport",
                    Caption = ADProtocolRESX.CaptionReportReceipt,
                    RequestUri = "ObjectHandoverProtocolReceipt/GetByFilterWithChildData",
                    GridUISettingID = (int)UIFrameworkElementIDList.GRI_HandoverProtocolReport,
                    OnCreateColumnSetting = CreateColumnSetting,

                    DxGridDivStyleContainer = "overflow:overlay;",
                    OpenTreeBtn = false,

                    GridSetDetailRowTemplate = new GridSettingDetailRowTemplate()
                    {
                        CaptionHeaderChildData = ADProtocolRESX.Asset,
                        OnCreateColumnSettingChild_DifferentReport = CreateColumnSettingChild,
                        OnGetGridChildData = GetGridChildData
                    },
                    OnGridRowDblClick = OnGridDblClick,
                    OnSelectedDataItemChanged = OnSelectedDataItemChanged
                };

                // The toolbar is filled in the order Open, Delete, Add, Open in tree. Open and
                // Delete start disabled and are switched only by OnSelectedDataItemChanged.
                gridSetting.ToolbarSet = new ToolbarSetting();
                ToolbarItemSettingOpenReceipt = new ToolbarItemSetting()
                {
                    Text = ADProtocolRESX.Open,
                    Enabled = false,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => { await OpenReceipt(); })
                };
                gridSetting.ToolbarSet.Items = new List<ToolbarItemSetting>() { ToolbarItemSettingOpenReceipt };

                ToolbarItemSettingDeleteReceipt = new ToolbarItemSetting()
                {
                    Text = ADProtocolRESX.Delete,
                    Enabled = false,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => { await DeleteReceipt(); })
                };
                gridSetting.ToolbarSet.Items.Add(ToolbarItemSettingDeleteReceipt);

                // The state of Add is decided once here from the CanAdd right; no field keeps this
                // item, so no handler in this component changes it afterwards.
                gridSetting.ToolbarSet.Items.Add(new ToolbarItemSetting()
                {
                    Text = ADProtocolRESX.Add,
                    Enabled = RightsList != null ? RightsList.Contains((int)BusinessLogicRightIDList.UMA_BSL_HandoverReturnReceipt_CanAdd) : false,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => { await AddReceipt(); })
                });

                // Open in tree has no field; the auto-enable flag set here hands its enabling to
                // the grid, and its click calls OpenTree on the grid.
                gridSetting.ToolbarSet.Items.Add(new ToolbarItemSetting()
                {
                    Text = ADProtocolRESX.OpenInTree,
                    AutoEnableBySelectionChangedWithLogGroupIDOrConnectedNodeID = true,
                    BeginGroup = true,
                    Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => { await OpenInTree(); })
                });

                // The EmployeeID filter is added only when a PKID exists and is passed to the grid
                // as an Int64 request filter; without a PKID no filter dictionary is set at all.
                if (DetailDataInfo != null)
                {
                    if (DetailDataInfo.PKID != null)
                    {
                        gridSetting.RequestParametersForFilter = new Dictionary<string, KeyValuePair<TypeCode, object>>()
                        {
                            { "EmployeeID", new KeyValuePair<TypeCode, object>(TypeCode.Int64, DetailDataInfo.PKID) },
                        };
                    }
                }

                this.gridSetting = gridSetting;
            });
        }
        #endregion OnInitialized ***********************************************************

        #region Grid Eventhandler ***********************************************************

        /// <summary>
        /// Called by the grid through OnCreateColumnSetting to define the parent columns: an icon
        /// column without a field fixed on the left, then name and date, then the two status
        /// columns drawn as icons. FilePathName and LastUpdate are defined but hidden; OpenReceipt
        /// reads FilePathName from the selected row.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            lstColumnSetting.Add(fieldName: string.Empty, caption: ADProtocolRESX.Icon, isVisible: true, width: "30px", cellDisplayTemplate: OnCellDisplayTemplateIcon, fixedPosition: GridColumnFixedPosition.Left);
            lstColumnSetting.Add(fieldName: "FileName", caption: ADProtocolRESX.ProtocolName, isVisible: true, width: "300px");
            lstColumnSetting.Add(fieldName: "CreateDate", caption: ADProtocolRESX.Date, isVisible: true, width: "150px");
            lstColumnSetting.Add(fieldName: "StatusReceipt", caption: ADProtocolRESX.StatusReceipt, isVisible: true, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusReceipt);
            lstColumnSetting.Add(fieldName: "StatusEmail", caption: ADProtocolRESX.Email, isVisible: true, width: "150px", cellDisplayTemplate: OnCellDisplayTemplateStatusEmail);

            lstColumnSetting.Add(fieldName: "FilePathName", caption: ADProtocolRESX.FullPath, isVisible: false, width: "150px");
            lstColumnSetting.Add(fieldName: "LastUpdate", caption: ADProtocolRESX.LastUpdate, isVisible: false, width: "150px");

            return lstColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Draws the same PDF icon, centred at 16 by 16 pixels, in every row; the cell value is
        /// never read.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateIcon(GridDataColumnCellDisplayTemplateContext e) => builder =>
        {
            string ImageName = "Icon_Pdf";
            builder.OpenElement(0, "div");
            if (ImageName != string.Empty)
            {
                builder.AddAttribute(1, "style", "display: flex; justify-content: center;");
                builder.OpenElement(2, "img");
                builder.AddAttribute(3, "src", "/Images/Icons/StatusHandoverReceipt/" + ImageName + ".png");
                builder.AddAttribute(4, "style", "width: 16px; height: 16px;");
                builder.CloseElement();
            }
            builder.CloseElement();
        };

        /// <summary>
        /// Compares the string form of the cell value with that of each StatusReceiptList member:
        /// StatusReceipt_1 gives ledred, StatusReceipt_2 gives ledgreen, and any other non-null
        /// value, StatusReceipt_0 included, gives ledgrey with the StatusReceipt_0 tooltip. For
        /// example, a value that matches StatusReceipt_2 shows ledgreen.png titled StatusReceipt_2.
        /// A null value renders no element at all.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateStatusReceipt(GridDataColumnCellDisplayTemplateContext e) => builder =>
        {
            object? value = e.Value;

            if (value != null)
            {
                string ImageName = string.Empty;
                string Title = string.Empty;
                if (value.ToString() == StatusReceiptList.StatusReceipt_1.ToString())
                {
                    ImageName = "ledred";
                    Title = ADProtocolRESX.StatusReceipt_1;
                }
                else if (value.ToString() == StatusReceiptList.StatusReceipt_2.ToString())
                {
                    ImageName = "ledgreen";
                    Title = ADProtocolRESX.StatusReceipt_2;
                }
                else
                {
                    ImageName = "ledgrey";
                    Title = ADProtocolRESX.StatusReceipt_0;
                }

                builder.OpenElement(0, "div");

                if (ImageName != string.Empty)
                {
                    builder.AddAttribute(1, "style", "display: flex; justify-content: center;");
                    builder.OpenElement(2, "img");
                    builder.AddAttribute(3, "src", "/Images/Icons/StatusHandoverReceipt/" + ImageName + ".png");
                    builder.AddAttribute(4, "title", Title);
                    builder.AddAttribute(5, "style", "width: 16px; height: 16px;");
                    builder.CloseElement();
                }
                else
                {
                    builder.AddAttribute(1, "style", "display: flex; justify - content: center;");
                    builder.AddAttribute(2, "title", Title);
                }
                builder.CloseElement();
            }

        };

        /// <summary>
        /// Only StatusEmail_1 (arrow_right) and StatusEmail_2 (arrow_left) get an icon with a
        /// tooltip. Any other non-null value leaves ImageName empty, so an empty div is rendered,
        /// and a null value renders nothing.
        /// </summary>
        private RenderFragment OnCellDisplayTemplateStatusEmail(GridDataColumnCellDisplayTemplateContext e) => builder =>
        {
            object? value = e.Value;

            if (value != null)
            {
                string ImageName = string.Empty;
                string Title = string.Empty;
                if (value.ToString() == StatusReceiptList.StatusEmail_1.ToString())
                {
                    ImageName = "arrow_right";
                    Title = ADProtocolRESX.StatusEmail_1;
                }
                else if (value.ToString() == StatusReceiptList.StatusEmail_2.ToString())
                {
                    ImageName = "arrow_left";
                    Title = ADProtocolRESX.StatusEmail_2;
                }

                builder.OpenElement(0, "div");
                if (ImageName != string.Empty)
                {
                    builder.AddAttribute(1, "style", "display: flex; justify-content: center;");
                    builder.OpenElement(2, "img");
                    builder.AddAttribute(3, "src", "/Images/Icons/StatusHandoverReceipt/" + ImageName + ".png");
                    builder.AddAttribute(4, "title", Title);
                    builder.AddAttribute(5, "style", "width: 16px; height: 16px;");
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

        };

        /// <summary>
        /// When the grid exposes a detail-row grid, a double click acts on that child selection and
        /// opens the tree; otherwise it opens the first selected receipt in the PDF viewer. Either
        /// path returns without action when its selection is empty. Neither call is awaited.
        /// </summary>
        private void OnGridDblClick(GridRowClickEventArgs e)
        {
            if (DRARIRAReportGrid == null)
            {
                return;
            }

            if (DRARIRAReportGrid.DxGridDetailRow != null)
            {
                if (DRARIRAReportGrid?.DxGridDetailRow.SelectedDataItems == null || DRARIRAReportGrid.DxGridDetailRow.SelectedDataItems.Count == 0)
                {
                    return;
                }

                OpenInTree();
            }
            else
            {
                if (DRARIRAReportGrid?.SelectedDataItems == null || DRARIRAReportGrid.SelectedDataItems.Count == 0)
                {
                    return;
                }

                _ = OpenReceipt();
            }
        }

        /// <summary>
        /// Both items are disabled first, so a cleared selection or one that is not a dictionary
        /// row leaves them off. A dictionary row enables Open, and enables Delete only with the
        /// CanDelete right. Only the setting objects change; no re-render is requested here.
        /// </summary>
        private void OnSelectedDataItemChanged(object newSelection)
        {
            if (ToolbarItemSettingOpenReceipt != null)
                ToolbarItemSettingOpenReceipt.Enabled = false;
            if (ToolbarItemSettingDeleteReceipt != null)
                ToolbarItemSettingDeleteReceipt.Enabled = false;

            if (newSelection != null)
            {
                if (newSelection is IDictionary<string, object> dict)
                {
                    if (ToolbarItemSettingOpenReceipt != null)
                        ToolbarItemSettingOpenReceipt.Enabled = true;
                    if (ToolbarItemSettingDeleteReceipt != null && RightsList != null && RightsList.Contains((int)BusinessLogicRightIDList.UMA_BSL_HandoverReturnReceipt_CanDelete))
                        ToolbarItemSettingDeleteReceipt.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Opens only the first selected row by passing its FilePathName and the share credentials
        /// to the PDF viewer modal. Nothing happens without a selection, without a FilePathName key
        /// or value, or before the viewer is captured; exceptions are logged with no message to the
        /// user.
        /// </summary>
        private async Task OpenReceipt()
        {
            try
            {
                if (DRARIRAReportGrid?.SelectedDataItems == null || DRARIRAReportGrid.SelectedDataItems.Count == 0)
                {
                    return;
                }

                // Even with several rows selected, only the first one is opened.
                if (DRARIRAReportGrid?.SelectedDataItems[0] is IDictionary<string, object> dict)
                {
                    if (dict != null)
                    {
                        if (dict.ContainsKey("FilePathName"))
                        {
                            var filePathName = dict["FilePathName"]?.ToString();

                            if (filePathName != null)
                            {
                                if (PdfViewer != null)
                                {
                                    // The receipt username is used when it is set; otherwise the
                                    // document allocation username is used. OnFilesUploading
                                    // chooses credentials the same way.
                                    var username = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptUsername", "");
                                    bool receiptUsernameEmpty = (username ?? string.Empty) == String.Empty;
                                    if (receiptUsernameEmpty)
                                    {
                                        username = await ADManagerSetClassic.GetValueString("DocumentAllocationUsername", "");
                                    }

                                    // DocumentAllocationPassword is read when the receipt username
                                    // is empty. Otherwise HandoverReturnReceiptPassword is used.
                                    // The stored value is encoded and is decoded before use.
                                    var password = receiptUsernameEmpty ?
                                        await ADManagerSetClassic.GetValueString("DocumentAllocationPassword", "") :
                                        await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPassword", "");
                                    password = PasswordEncodingHelper.PasswordDecode(password);

                                    await PdfViewer.ShowPopup(filePathName, username, password);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Cascaded message box for confirmations, warnings and API errors; a ButtonNo answer
        /// cancels a delete before any request is sent.
        /// </summary>
        [CascadingParameter] DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        /// <summary>
        /// Collects the ObjectHandoverProtocolReceiptID of every selected dictionary row and sends
        /// the whole list in one PUT to ObjectHandoverProtocolReceipt/Delete. A selection of
        /// several rows is confirmed once up front, and a single row is confirmed with its FileName
        /// in the message. On success it shows the deleted toast and reloads the grid.
        /// </summary>
        private async Task DeleteReceipt()
        {
            try
            {
                if (DRARIRAReportGrid?.SelectedDataItems == null || DRARIRAReportGrid.SelectedDataItems.Count == 0)
                {
                    return;
                }

                if (DRARIRAReportGrid?.SelectedDataItems.Count > 1)
                {
                    if (DRARIRAPopupMessageBox.ButtonNo == await PopupMessageBox.Show(
                        "Asset.Desk WEB",
                        ADProtocolRESX.MsgBoxDeleteHandoverReturnReceiptMulti,
                        new[] { DRARIRAPopupMessageBox.ButtonYes, DRARIRAPopupMessageBox.ButtonNo }
                        ))
                    {
                        return;
                    }
                }

                // Rows without the ID key or with a null ID are skipped; if none remain, no
                // request is made.
                var lstObjectHandoverProtocolReceiptIDToDelete = new List<long>();

                if (DRARIRAReportGrid != null)
                {
                    foreach (var dataItem in DRARIRAReportGrid.SelectedDataItems)
                    {
                        if (dataItem is IDictionary<string, object> dict)
                        {
                            string fileName = string.Empty;
                            if (dict.ContainsKey("FileName"))
                            {
                                fileName = dict["FileName"]?.ToString();
                            }

                            if (dict.ContainsKey("ObjectHandoverProtocolReceiptID"))
                            {
                                var strObjectHandoverProtocolReceiptID = dict["ObjectHandoverProtocolReceiptID"]?.ToString();
                                if (strObjectHandoverProtocolReceiptID != null)
                                {
                                    // The count is 1 only for a single selection, so at most one
                                    // prompt appears per row set, and larger selections rely on
                                    // the prompt above.
                                    if (DRARIRAReportGrid?.SelectedDataItems.Count == 1)
                                    {
                                        if (DRARIRAPopupMessageBox.ButtonNo == await PopupMessageBox.Show(
                                            "Asset.Desk WEB",
                                            string.Format(ADProtocolRESX.MsgBoxDeleteHandoverReturnReceipt, fileName),
                                            new[] { DRARIRAPopupMessageBox.ButtonYes, DRARIRAPopupMessageBox.ButtonNo }
                                            ))
                                        {
                                            return;
                                        }
                                    }
                                    // Convert.ToInt64 throws on an ID that is not numeric; the
                                    // outer catch then logs it, and nothing is sent for any row.
                                    lstObjectHandoverProtocolReceiptIDToDelete.Add(Convert.ToInt64(strObjectHandoverProtocolReceiptID));
                                }
                            }
                        }
                    }
                }

                if (lstObjectHandoverProtocolReceiptIDToDelete.Count > 0)
                {
                    var apiClient = await apiHttpClient.GetAuthenticatedClient();

                    // The PUT task is not awaited here: the factory's GetFromJsonAsync awaits it
                    // and parses the JsonResponse, and on failure the same task is passed to
                    // ShowError.
                    var response = apiClient.PutAsJsonAsync("ObjectHandoverProtocolReceipt/Delete", lstObjectHandoverProtocolReceiptIDToDelete);
                    var api = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

                    if (api?.IsSuccess == true)
                    {
                        await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowDeletedDataSuccess = true });
                    }
                    else
                    {
                        // An Unauthorized error removes accessToken from the browser's
                        // localStorage and forces a full page load of the login redirect; other
                        // failures show the API message. In both cases the grid is not reloaded.
                        if (api != null && api.ErrorCode == API.Core.Enums.ErrorCodes.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox.ShowError(response, api?.Message);
                        }
                        return;
                    }

                    if (DRARIRAReportGrid != null)
                    {
                        await DRARIRAReportGrid.LoadDataFromAPI(false);
                    }
                }

            }
            catch (Exception ex)
            {
                LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Passes ignoreGridSet as true to the grid's OpenTree, and does nothing before the grid
        /// reference is captured.
        /// </summary>
        private async Task OpenInTree()
        {
            if (DRARIRAReportGrid != null)
            {
                await DRARIRAReportGrid.OpenTree(ignoreGridSet: true);
            }
        }

        #endregion Grid Eventhandler ***********************************************************

        #region Detail ***********************************************************

        /// <summary>
        /// Columns of the child asset grid shown under each receipt row: inventory number, target
        /// type, name and subtype, all visible.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSettingChild(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            lstColumnSetting.Add(fieldName: "InventoryNo", caption: ADProtocolRESX.InventoryNo, isVisible: true, width: "150px");
            lstColumnSetting.Add(fieldName: "ObjectHandoverProtocolTargetTypeName", caption: ADProtocolRESX.TargetType, isVisible: true, width: "150px");
            lstColumnSetting.Add(fieldName: "RefName", caption: ADProtocolRESX.Name, isVisible: true, width: "150px");
            lstColumnSetting.Add(fieldName: "RefSubtypeName", caption: ADProtocolRESX.Type, isVisible: true, width: "150px");

            return lstColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Turns the child response into per-receipt grid data: rows are grouped by
        /// ObjectHandoverProtocolReceiptID, and each group becomes an expando list stored in
        /// DataByPK under that ID, which PKNameOfGridData names as the parent key. Returns null for
        /// null or wrongly typed input and when the helper yields no list. After an exception,
        /// which is logged, it returns whatever had been built so far.
        /// </summary>
        private GridSettingDetailRowTemplateData? GetGridChildData(object rtExpandoData)
        {
            GridSettingDetailRowTemplateData? gridSettingDetailRowTemplateData = null;

            try
            {
                if (rtExpandoData == null)
                {
                    return null;
                }

                if (rtExpandoData is RtReportExpandoDataChildResponseModel == false)
                {
                    return null;
                }

                RtReportExpandoDataChildResponseModel returnResponse = (RtReportExpandoDataChildResponseModel)rtExpandoData;
                ExpandoDataHelper expandoDataHelper = new ExpandoDataHelper(returnResponse.Data, returnResponse.DicColumnTypeCode);
                List<Dictionary<string, object>>? lstdicData = expandoDataHelper.DataAsListDictionary;

                // Keyed by the raw ID object, so grouping relies on its equality. For example,
                // rows with IDs 7, 9 and 7 give two groups: 7 with two rows and 9 with one.
                Dictionary<object, List<Dictionary<string, object>>>? dicLstdicData = new Dictionary<object, List<Dictionary<string, object>>>();

                if (lstdicData != null)
                {
                    // Add data
                    gridSettingDetailRowTemplateData = new GridSettingDetailRowTemplateData();
                    gridSettingDetailRowTemplateData.PKNameOfGridData = "ObjectHandoverProtocolReceiptID";
                    gridSettingDetailRowTemplateData.DataByPK = new Dictionary<object, GridSettingDetailRowTemplateDxGridData>();

                    foreach (var dicData in lstdicData)
                    {
                        if (dicData.ContainsKey("ObjectHandoverProtocolReceiptID"))
                        {
                            var objOHPRID = dicData["ObjectHandoverProtocolReceiptID"];
                            // A row whose ID value is null gets a fresh list that is never stored,
                            // so that row is left out of the child data.
                            List<Dictionary<string, object>> lstdicDataOfOHPR = objOHPRID != null && dicLstdicData.ContainsKey(objOHPRID) ? dicLstdicData[objOHPRID] : new List<Dictionary<string, object>>();
                            lstdicDataOfOHPR.Add(dicData);

                            // Add list to dic
                            if (objOHPRID != null && dicLstdicData.ContainsKey(objOHPRID) == false)
                            {
                                dicLstdicData.Add(objOHPRID, lstdicDataOfOHPR);
                            }
                        }
                    }

                    foreach (var item in dicLstdicData)
                    {
                        GridSettingDetailRowTemplateDxGridData gridSettingDetailRowTemplateDxGridData = new GridSettingDetailRowTemplateDxGridData();
                        // Each group's rows are copied to an array and converted with
                        // ToExpandoListForBulk into the data of one child grid.
                        gridSettingDetailRowTemplateDxGridData.GridData = item.Value.ToArray().ToExpandoListForBulk<object>();
                        gridSettingDetailRowTemplateData.DataByPK.Add(item.Key, gridSettingDetailRowTemplateDxGridData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }

            return gridSettingDetailRowTemplateData;
        }

        #endregion Detail ***********************************************************

        #region Upload  ***********************************************************

        /// <summary>
        /// Filled by the reference capture in BuildRenderTree; OpenReceipt does not open anything
        /// while it is null.
        /// </summary>
        private DRARIRA.AssetDesk.PdfViewer.Modals.PdfViewerModal PdfViewer { get; set; }

        /// <summary>
        /// Hidden file input captured in BuildRenderTree; AddReceipt opens its dialog, and its
        /// FilesUploading callback is OnFilesUploading.
        /// </summary>
        private DxFileInput FileInput { get; set; }

        /// <summary>
        /// Requires the HandoverReturnReceiptPath setting before the user may pick files: a missing
        /// or empty path shows a warning and no dialog opens. The chosen files reach
        /// OnFilesUploading through the file input's callback.
        /// </summary>
        private async Task AddReceipt()
        {
            try
            {
                var HandoverReturnReceiptPath = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPath", "");

                if ((HandoverReturnReceiptPath ?? string.Empty) == string.Empty)
                {
                    await PopupMessageBox.ShowWarning(ADPrintingRESX.MsgBoxMissingHandoverReturnReceiptPath);
                    return;
                }

                if (FileInput != null)
                {
                    FileInput.ShowOpenFileDialog();
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Handles each uploaded file on its own: names that fail the PDF test are ignored, a PDF
        /// whose FileName matches a grid row updates that receipt, and any other PDF becomes a new
        /// receipt for the current employee. The file is written into the receipt folder, then the
        /// record is saved through the API. An exception inside one file is logged and shown, and
        /// the loop goes on with the next file.
        /// </summary>
        protected async Task OnFilesUploading(FilesUploadingEventArgs args)
        {
            if (DRARIRAReportGrid == null)
            {
                return;
            }

            // Stays null without a PKID; then no new receipt can be created, and only files that
            // match rows already in the grid are stored.
            long? employeeID = null;
            if (DetailDataInfo != null)
            {
                if (DetailDataInfo.PKID != null)
                {
                    employeeID = DetailDataInfo.PKID;
                }
            }

            // The grid's current rows, used to match uploaded names with existing receipts by
            // FileName.
            IList<System.Dynamic.ExpandoObject>? dataList = DRARIRAReportGrid.DataList;
            var handoverReturnReceiptPath = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPath", "");
            handoverReturnReceiptPath = handoverReturnReceiptPath ?? string.Empty;
            // Guarantees a trailing separator so the file name can be appended. For example,
            // \\host\receipts becomes \\host\receipts\.
            if (handoverReturnReceiptPath.Substring(handoverReturnReceiptPath.Length - 1, 1) != Path.DirectorySeparatorChar.ToString())
            {
                handoverReturnReceiptPath = handoverReturnReceiptPath + Path.DirectorySeparatorChar;
            }

            var apiClient = await apiHttpClient.GetAuthenticatedClient();

            // Credentials are read once for the whole batch, with the same username fallback as in
            // OpenReceipt.
            var username = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptUsername", "");
            bool receiptUsernameEmpty = (username ?? string.Empty) == string.Empty;
            if (receiptUsernameEmpty)
            {
                username = await ADManagerSetClassic.GetValueString("DocumentAllocationUsername", "");
            }

            var password = receiptUsernameEmpty ?
                await ADManagerSetClassic.GetValueString("DocumentAllocationPassword", "") :
                await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPassword", "");
            password = PasswordEncodingHelper.PasswordDecode(password);

            bool uploadSucess = false;
            foreach (var file in args.Files)
            {
                // Files that fail this test are skipped without a message; the comparison is made
                // in upper case, so a lower or mixed case pdf extension passes as well.
                if (STRFunctCommonFunct.GetStringByCharFROMRight(file.Name, ".").ToUpper() == "PDF")
                {
                    try
                    {
                        bool changedData = false;
                        ObjectHandoverProtocolReceiptIOModel? objectHandoverProtocolReceiptInfo = null;

                        // Reduces the uploaded name to a bare file name before it is appended to
                        // the folder path; an empty result, "." or ".." skips the file.
                        var fileName = Path.GetFileName(STRFunctCommonFunct.GetStringByCharFROMRight(file.Name, @"\"));
                        if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                        {
                            continue;
                        }
                        if (dataList != null)
                        {
                            IEnumerable<IDictionary<string, object>> lstGridData = dataList;
                            // The first row whose FileName equals the bare name exactly, case
                            // included, is taken as the existing receipt.
                            var dataFromGrid = lstGridData?.Where(x => x != null && x.ContainsKey("FileName") && x["FileName"].ToString() == fileName)?.FirstOrDefault();

                            if (dataFromGrid != null)
                            {
                                var objectHandoverProtocolReceiptID = dataFromGrid.ContainsKey("ObjectHandoverProtocolReceiptID") ? dataFromGrid["ObjectHandoverProtocolReceiptID"] : null;

                                if (objectHandoverProtocolReceiptID != null)
                                {
                                    // The stored receipt is read fresh from the API instead of
                                    // from the grid row; the GET task is awaited and parsed by
                                    // GetFromJsonAsync.
                                    var response = apiClient.GetAsync($"ObjectHandoverProtocolReceipt/{objectHandoverProtocolReceiptID}");
                                    var api = await apiHttpClient.GetFromJsonAsync<JsonResponse<ObjectHandoverProtocolReceiptIOModel>>(response);

                                    if (api?.IsSuccess == true)
                                    {
                                        objectHandoverProtocolReceiptInfo = api.Data;
                                        if (objectHandoverProtocolReceiptInfo != null)
                                        {
                                            // Uploading over an existing receipt moves
                                            // StatusReceipt_1 to StatusReceipt_2 and StatusEmail_1
                                            // to StatusEmail_2; other states stay as they are.
                                            // With no change no PUT is sent later, but the file is
                                            // still rewritten.
                                            if (objectHandoverProtocolReceiptInfo.StatusReceipt == StatusReceiptList.StatusReceipt_1)
                                            {
                                                objectHandoverProtocolReceiptInfo.StatusReceipt = StatusReceiptList.StatusReceipt_2;
                                                changedData = true;
                                            }
                                            if (objectHandoverProtocolReceiptInfo.StatusEmail == StatusReceiptList.StatusEmail_1)
                                            {
                                                objectHandoverProtocolReceiptInfo.StatusEmail = StatusReceiptList.StatusEmail_2;
                                                changedData = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A new record is made when no existing receipt was found or read, and
                        // only when there is an employee ID; a failed API read for a matching row
                        // therefore also leads to a new receipt.
                        if ((objectHandoverProtocolReceiptInfo == null) && employeeID != null)
                        {
                            // A folder path made of the separator alone leaves no folder to write
                            // into, so the file is skipped.
                            if (handoverReturnReceiptPath == Path.DirectorySeparatorChar.ToString())
                            {
                                continue;
                            }

                            // The ID is not set here, which the duplicate-name loop below uses to
                            // treat the record as new. Convert.ToInt32 throws for an employee ID
                            // outside the int range, and the catch logs and shows that error.
                            objectHandoverProtocolReceiptInfo = new ObjectHandoverProtocolReceiptIOModel()
                            {
                                EmployeeID = Convert.ToInt32(employeeID.Value),
                                FileName = fileName,
                                FilePathName = handoverReturnReceiptPath + fileName,
                                CreateDate = DateTime.Now,
                                LastUpdate = DateTime.Now,
                                StatusReceipt = StatusReceiptList.StatusReceipt_0
                            };
                            changedData = true;
                        }

                        // A record read from the API that lacks FileName or FilePathName is
                        // neither written nor saved.
                        if ((objectHandoverProtocolReceiptInfo?.FilePathName != null) && (objectHandoverProtocolReceiptInfo?.FileName != null))
                        {
                            using MemoryStream sourceStream = new();
                            // The whole upload, allowed up to its reported size, is buffered in
                            // memory before the write.
                            await file.OpenReadStream(file.Size).CopyToAsync(sourceStream);

                            // The directory part of the target path, used only for the share
                            // connection: for \\host\receipts\a.pdf it is \\host\receipts.
                            string fullfileName = objectHandoverProtocolReceiptInfo.FilePathName.Substring(0, objectHandoverProtocolReceiptInfo.FilePathName.LastIndexOf(Path.DirectorySeparatorChar));

                            EstablishConnection? establishConnection = null;
                            // A connection is made only for UNC paths and only when a username is
                            // set; a failed connect is logged with its error ID, and the write
                            // still goes ahead.
                            if (fullfileName.StartsWith(@"\\"))
                            {
                                if ((username ?? string.Empty) != String.Empty)
                                {
                                    establishConnection = new EstablishConnection(
                                        fullfileName,
                                        username,
                                        password ?? string.Empty
                                    );

                                    establishConnection.Connect();

                                    if (establishConnection.LastConnectionErrorID != 0)
                                    {
                                        LogToFileAssetDeskProtocol.LOGFILE._LogToFile("EstablishConnection WNetAddConnection2 Result " + establishConnection.LastConnectionErrorID.ToString(), true, false);
                                    }
                                }
                            }

                            // An existing receipt's own file is overwritten. A new receipt never
                            // overwrites an existing file: suffixes count up from 2, so "x.pdf"
                            // becomes "x_2.pdf", then "x_3.pdf", in FileName and FilePathName.
                            int iCheckFiles = 2;
                            while (objectHandoverProtocolReceiptInfo.ObjectHandoverProtocolReceiptID == 0 && File.Exists(objectHandoverProtocolReceiptInfo.FilePathName))
                            {
                                objectHandoverProtocolReceiptInfo.FileName = Path.GetFileNameWithoutExtension(fileName) + "_" + iCheckFiles.ToString() + Path.GetExtension(fileName);
                                objectHandoverProtocolReceiptInfo.FilePathName = handoverReturnReceiptPath + objectHandoverProtocolReceiptInfo.FileName;
                                iCheckFiles += 1;
                            }
                            // The buffered bytes are written in one synchronous call, and the save
                            // below runs only after the write has succeeded.
                            File.WriteAllBytes(objectHandoverProtocolReceiptInfo.FilePathName, sourceStream.ToArray());
                            sourceStream.Close();

                            if (establishConnection != null)
                            {
                                establishConnection.Disconnect();
                            }

                            // Only new records and records with a changed status are sent by PUT
                            // to ObjectHandoverProtocolReceipt; rewriting an unchanged receipt
                            // still counts as a successful upload.
                            if (changedData)
                            {
                                var response = apiClient.PutAsJsonAsync("ObjectHandoverProtocolReceipt", objectHandoverProtocolReceiptInfo);
                                var api = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

                                if (api?.IsSuccess == true)
                                {
                                    uploadSucess = true;
                                }
                                else
                                {
                                    await PopupMessageBox.ShowError(response, api?.Message);
                                }
                            }
                            else
                            {
                                uploadSucess = true;
                            }
                        }

                        objectHandoverProtocolReceiptInfo = null;
                    }
                    catch (Exception ex)
                    {
                        LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
                        await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskProtocol.LOGFILE.LogFileName);
                    }
                }

                // Checked after each file instead of once at the end; the flag stays true after
                // the first file that succeeds.
                if ((DRARIRAReportGrid != null) && uploadSucess)
                {
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                    await DRARIRAReportGrid.LoadDataFromAPI(false);
                }
            }
        }

        #endregion Upload  ***********************************************************

        #region Render ***********************************************************

        /// <summary>
        /// The grid block is rendered only when both gridSetting and DetailDataInfo exist, while
        /// the PDF viewer and the hidden file input need only gridSetting; the style block is
        /// always added. The sequence numbers are fixed literals, as the render tree diff expects.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                if (DetailDataInfo != null)
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", "h-treeDetailHeight px-2 flex flex-col gap-4");
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "max-h-treeDetailUpper min-h-treeDetailUpper grid grid-rows-[5rem_1fr_5rem] p-2 pt-8 py-4 px-10 gap-x-12 gap-y-1 w-full ronded-xl text-xl align-content-start");
                    builder.AddAttribute(4, "style", "overflow:auto !important;");
                    builder.OpenComponent<DRARIRADxReportGridExpando>(5);
                    builder.AddComponentParameter(6, "GridSet", gridSetting);
                    // This captured reference is what the handlers read as the grid field; it is
                    // set once this component has rendered.
                    builder.AddComponentReferenceCapture(7, value => DRARIRAReportGrid = (DRARIRADxReportGridExpando)value);
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenComponent<PdfViewerModal>(8);
                builder.AddComponentReferenceCapture(9, value => PdfViewer = (PdfViewerModal)value);
                builder.CloseComponent();

                // The input stays invisible and is opened only from AddReceipt. It accepts several
                // files at once and limits the picker to PDF by MIME type and by extension, and
                // OnFilesUploading checks the name again.
                builder.OpenComponent<DxFileInput>(10);
                builder.AddComponentParameter(11, "Visible", false);
                builder.AddComponentParameter(12, "AllowMultiFileUpload", true);
                builder.AddComponentParameter(13, "AcceptedFileTypes", new List<string>() { "application/pdf" });
                builder.AddComponentParameter(14, "AllowedFileExtensions", new List<string>() { ".pdf" });
                builder.AddComponentParameter(15, "FilesUploading", EventCallback.Factory.Create<FilesUploadingEventArgs>(this, OnFilesUploading));
                builder.AddComponentReferenceCapture(16, value => FileInput = (DxFileInput)value);
                builder.CloseComponent();
            }

            // Page-wide style overrides for the DevExpress grid, its detail cells, modal content
            // and the vertical scroll bar; since the block is emitted into the page, it also
            // applies to other grids and modals shown at the same time.
            builder.AddMarkupContent(17,
                "<style>\r\n" +
                "    .dxbl-grid-detail-cell {\r\n" +
                "        overflow: scroll !important;\r\n" +
                "        background: #e5e4e2 !important;\r\n" +
                "    }\r\n\r\n" +
                "        .dxbl-grid-detail-cell .dxbl-grid-empty-cell {\r\n" +
                "            background: #e5e4e2 !important;\r\n" +
                "        }\r\n\r\n" +
                "    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content {\r\n" +
                "        font-size: small !important;\r\n" +
                "        width: auto !important;\r\n" +
                "    }\r\n\r\n" +
                "    .dxbl-grid.dxbl-lg {\r\n" +
                "        overflow: auto !important;\r\n" +
                "        min-width: -webkit-fill-available !important;\r\n" +
                "        min-width: -moz-available !important;\r\n" +
                "        min-width: fill-available !important;\r\n" +
                "        min-height: -webkit-fill-available !important;\r\n" +
                "        min-height: -moz-available !important;\r\n" +
                "        min-height: fill-available !important;\r\n" +
                "        max-height: calc(100vh - 28.5rem) !important;\r\n" +
                "    }\r\n\r\n" +
                "    .dxbl-scroll-viewer > .dxbl-scroll-viewer-vert-scroll-bar:not(.dxbl-disabled):not(:disabled).dxbl-active {\r\n" +
                "        display: -webkit-box;\r\n" +
                "        display: -webkit-flex;\r\n" +
                "        display: -ms-flexbox;\r\n" +
                "        display: none;\r\n" +
                "    }\r\n" +
                "</style>");
        }

        #endregion Render ***********************************************************

    }
}
