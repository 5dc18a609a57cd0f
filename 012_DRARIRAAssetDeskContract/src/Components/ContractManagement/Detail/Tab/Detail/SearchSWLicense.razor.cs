/*
 * Presents a modal popup with a grid of software licenses for the current contract and hands the
 * rows the user picks back to the caller as an awaited list. A caller awaits ShowPopup, which
 * builds the grid settings on first use, opens the popup and waits on a TaskCompletionSource. The
 * Apply button completes that source with the selected rows, and the popup's Closed handler
 * completes it with null if nothing was set yet. The render tree is built by hand, and it captures
 * references to the popup and grid so that ShowPopup and the button handlers can drive them.
 * DetailDataInfo.LstNotReload, which comes from the parent, holds this component's type name as a
 * marker that OnInitializedAsync clears and LoadGridSetting sets.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Orga.Logging;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    /// <summary>
    /// Must have rendered before ShowPopup is called, because the popup reference that ShowPopup
    /// uses is captured during rendering.
    /// </summary>
    public class SearchSWLicense : ComponentBase
    {

        /// <summary>
        /// Supplies the contract PKID for the request URI and the LstNotReload marker list; while
        /// it is null, LoadGridSetting never creates grid settings.
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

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

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Replaced at the start of each ShowPopup so each opening has its own result; Apply uses
        /// SetResult and the Closed handler uses TrySetResult, so whichever runs first decides the
        /// value.
        /// </summary>
        TaskCompletionSource<List<ContractAssignSWLicenseSelectListItem>> _taskCompletionSource = new TaskCompletionSource<List<ContractAssignSWLicenseSelectListItem>>();

        public string OrgaClassValue = DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.OrgaClass_VariableHeight;

        /// <summary>
        /// Bound to the Visible parameter of the loading panel in the popup body.
        /// </summary>
        bool isLoading;



        /// <summary>
        /// Captured only when the popup body renders, so it is null until the popup has been shown
        /// once.
        /// </summary>
        private DRARIRADxReportGridTValue<ContractAssignSWLicenseSelectListItem> DxReportGridSWLicense { get; set; }


        /// <summary>
        /// Captured in BuildRenderTree; ShowPopup and both footer handlers open or close the popup
        /// through it.
        /// </summary>
        private DxPopup SWLicense_Popup { get; set; }

        /// <summary>
        /// Null until LoadGridSetting creates it; ShowPopup also reads it to tell a first opening
        /// from a later one.
        /// </summary>
        GridSetting gridSetting = null;

        protected override async Task OnInitializedAsync()
        {
            // Removes this component's marker when a new instance initializes, so a marker left by
            // an earlier instance does not stop LoadGridSetting here.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }
        /// <summary>
        /// Returns the chosen rows after Apply, or null once the popup closes without Apply; the
        /// returned task does not finish while the popup stays open.
        /// </summary>
        public async Task<List<ContractAssignSWLicenseSelectListItem>> ShowPopup()
        {

            _taskCompletionSource = new TaskCompletionSource<List<ContractAssignSWLicenseSelectListItem>>();

            // Read before loading, so it is true only when settings already existed before this
            // call, that is, on the second and later openings.
            var reload = gridSetting != null;
            if (gridSetting == null)
            {
                await LoadGridSetting();
            }
            await SWLicense_Popup.ShowAsync();
            // On later openings the grid was already created by an earlier render, so it is told
            // to fetch its rows from the API again; the null check covers a grid that has not been
            // captured yet.
            if (reload && DxReportGridSWLicense != null)
            {
                await DxReportGridSWLicense.LoadDataFromAPI();
            }
            // Waits here until Apply sets the list or the Closed handler sets null.
            return await _taskCompletionSource.Task;
        }

        /// <summary>
        /// Returns without creating settings when DetailDataInfo is null or the marker is already
        /// present, and gridSetting then stays null; otherwise it adds the marker first and then
        /// builds the settings.
        /// </summary>
        async Task LoadGridSetting()
        {
            if (DetailDataInfo == null)
                return;
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;
            // Added before the first await, so a second call that arrives while this one is still
            // running finds the marker and returns.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            try
            {
                // ConfigureAwait(false) lets the code after this await run off the renderer's
                // context, which is why the re-render below goes through InvokeAsync.
                await Task.Run(() =>
                {
                    // With PKID 42 the request URI becomes
                    // ContractAssignment/GetSelectListByAssignRefTypeAndContractID/3/42, and with
                    // no PKID it ends in /3/0, because the interpolated {3} is the constant 3;
                    // CreateColumnSetting is handed over as the callback that builds the columns.
                    gridSetting = new GridSetting()
                    {
                        Name = "ListContractResponsible_Select",
                        SetHeaderInControl=false,
                        GridUISettingID = 1019,
                        RequestUri = $"ContractAssignment/GetSelectListByAssignRefTypeAndContractID/{3}/{(DetailDataInfo.PKID.HasValue ? DetailDataInfo.PKID : 0)}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        NewButtonRight = { 102 },
                        DeleteButtonRight = 103,
                        ShowGroupPanel=false,
                        PageSizeSelectorVisible=false,
                        AllowPrintAndExport=false,
                        DxGridDivClass= "w-[40rem]"

                    };

                }).ConfigureAwait(false);
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                // Failures are only written to the contract log file and are not shown to the
                // user.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }

        }



        /// <summary>
        /// Wraps the grid's row data and optional type map in a GridColumnSettingList, then adds
        /// each column under one of four bands: software catalog, license, license counts and
        /// commercial data; lstUserDefInfosSettingIOModel is not read here.
        /// </summary>
        List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstColumnSettings = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // Each Add takes the band caption, the data field name and the localized column
            // caption; some calls pass false as the fourth argument and the others keep its
            // default.
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CategoryName", ADLicenseRESX.Category, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatCatalogNo", ADLicenseRESX.CatalogNumber, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdName", ADLicenseRESX.Name, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatSupportTo", ADLicenseRESX.SupportTo, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatIsLicenseRequired", ADLicenseRESX.IsLicenseRequired, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdVersion", ADLicenseRESX.Version, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdLanguage", ADLicenseRESX.Language, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWCatalog, "CatProdVendor", ADLicenseRESX.Manufacturer, allowAutoSizeColumn: true);


            //SWLicense
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "InventoryNo", ADLicenseRESX.InventoryNo, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "Descr", ADLicenseRESX.Description, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "LicenseNo", ADLicenseRESX.LicenseKey, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "LicenseGroupName", ADLicenseRESX.LicenseGroup, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "SWLicenseMetricName", ADLicenseRESX.Metric, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "AllocationPeriod", ADLicenseRESX.AllocationPeriod, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "Setupmedia", ADLicenseRESX.Setupmedia, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicense, "IsActivated", ADLicenseRESX.IsActivated, false, allowAutoSizeColumn: true);

            //SWLicenseRuleCount
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseRuleCount, "Quantity", ADLicenseRESX.Bought, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseRuleCount, "Usable", ADLicenseRESX.Usable, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseRuleCount, "AllocatedLicenses", ADLicenseRESX.Used, false, allowAutoSizeColumn: true);

            // Commercial band: organisation, cost center, company code, purchase and invoice data.
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "Department", ADLicenseRESX.Department, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CostCenterName", ADContractRESX.CostCenter, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CostCenterDescription", ADContractRESX.CostCenterDescription, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeCode", ADContractRESX.CompanyCode, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeName", ADContractRESX.CompanyCodeName, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeDescription", ADContractRESX.CompanyCodeDescription, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "RegionName", ADLicenseRESX.RegionName, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "ResponsibleEmployee", ADLicenseRESX.Responsible, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "Vendor", ADLicenseRESX.Vendor, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "PurchaseDate", ADLicenseRESX.PurchaseDate, false, allowAutoSizeColumn: true);
            // SWValue and SWValueWithTax are the only columns here that pass TypeCode.Decimal
            // explicitly.
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "SWValue", ADLicenseRESX.SWValue, allowAutoSizeColumn: true, typeCode: TypeCode.Decimal);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "SWValueWithTax", ADLicenseRESX.SWValueWithTax, allowAutoSizeColumn: true, typeCode: TypeCode.Decimal);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "TaxRate", ADLicenseRESX.TaxRate, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "OrderNumber", ADLicenseRESX.OrderNumber, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "ExtOrderNumber", ADLicenseRESX.ExtOrderNumber, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "DeliveryNote", ADLicenseRESX.DeliveryNote, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "InvoiceNo", ADLicenseRESX.InvoiceNumber, false, allowAutoSizeColumn: true);
            lstColumnSettings.Add(ADContractRESX.GridSettingBand_SWLicenseCommercial, "InvoiceDate", ADLicenseRESX.InvoiceDate, false, allowAutoSizeColumn: true);

            // Hands back the plain list accumulated by the helper, which the grid uses as its
            // column definitions.
            return lstColumnSettings.LstGridColumnSetting;

        }

        /// <summary>
        /// Does nothing when no rows are selected, so the popup stays open and the caller keeps
        /// waiting.
        /// </summary>
        private async Task ButtonApplyClick()
        {
            try
            {
                if (DxReportGridSWLicense?.SelectedDataItems != null && DxReportGridSWLicense.SelectedDataItems.Count != 0)
                {

                    var retValue = new List<ContractAssignSWLicenseSelectListItem>();
                    // Keeps only items of the expected row type and skips any others.
                    foreach (var item in DxReportGridSWLicense.SelectedDataItems)
                        if (item is ContractAssignSWLicenseSelectListItem dataItem)
                            retValue.Add(dataItem);
                    // The result is set before the popup closes, so the TrySetResult(null) in the
                    // Closed handler that follows finds the task already completed and the list
                    // stays as the result.
                    _taskCompletionSource.SetResult(retValue);

                    await SWLicense_Popup.CloseAsync();
                }
            }
            catch (Exception ex)
            {

                // Errors are written to the Orga log and shown in the cascaded message box
                // together with that log's file name.
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskOrga.LOGFILE.LogFileName);

            }
        }
        /// <summary>
        /// Only closes the popup; the null result reaches ShowPopup through PopupClosed.
        /// </summary>
        private async Task ButtonCancelClick()
        {
            await SWLicense_Popup.CloseAsync();
        }

        /// <summary>
        /// Runs on every close; TrySetResult has no effect if Apply already set the list, and
        /// otherwise the waiting ShowPopup receives null.
        /// </summary>
        private void PopupClosed(PopupClosedEventArgs arg)
        {

            _taskCompletionSource.TrySetResult(null);
        }

        /// <summary>
        /// Sequence numbers are fixed literals because Blazor's diffing needs them stable across
        /// renders; keep them unique and in step with the structure when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxPopup>(0);
            builder.AddComponentParameter(1, "HeaderText", ADContractRESX.Header_SearchSWLicense);
            builder.AddComponentParameter(2, "ShowFooter", true);
            builder.AddComponentParameter(3, "CssClass", "specialModal");
            builder.AddComponentParameter(4, "FooterCssClass", "adduser-popup-footer");
            builder.AddComponentParameter(5, "Scrollable", false);
            // Escape, outside click and the close button are all disabled, so the popup closes
            // only through the CloseAsync calls in the footer handlers.
            builder.AddComponentParameter(6, "CloseOnEscape", false);
            builder.AddComponentParameter(7, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(8, "ShowCloseButton", false);
            builder.AddComponentParameter(9, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            // The body wraps a scrolling container holding the grid inside a blocking loading
            // panel; the grid receives gridSetting, which can still be null on a render before
            // LoadGridSetting finishes.
            builder.AddAttribute(10, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => bodyBuilder =>
            {
                bodyBuilder.OpenComponent<DRARIRALoadingPanel>(11);
                bodyBuilder.AddComponentParameter(12, "Visible", isLoading);
                bodyBuilder.AddComponentParameter(13, "IsContentBlocked", true);
                bodyBuilder.AddComponentParameter(14, "Text", "OnLoading");
                bodyBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.OpenElement(16, "div");
                    contentBuilder.AddAttribute(17, "class", "w-full border rounded-xl text-xl align-content-start p-4");
                    // The height follows the viewport; for example, a 1080px viewport with a 16px
                    // rem gives 1080 − 640 = 440px of grid area.
                    contentBuilder.AddAttribute(18, "style", "overflow-y: auto; height: calc(100vh - 40rem) !important; min-width: 0;");
                    contentBuilder.OpenElement(19, "div");
                    contentBuilder.AddAttribute(20, "style", "grid-column: 1 / -1; max-width: 100%; overflow-x: auto; min-width: 0;");
                    contentBuilder.OpenComponent<DRARIRADxReportGridTValue<ContractAssignSWLicenseSelectListItem>>(21);
                    contentBuilder.AddComponentParameter(22, "GridSet", gridSetting);
                    // Stores the grid instance so Apply can read its SelectedDataItems and
                    // ShowPopup can reload it.
                    contentBuilder.AddComponentReferenceCapture(23, value => DxReportGridSWLicense = (DRARIRADxReportGridTValue<ContractAssignSWLicenseSelectListItem>)value);
                    contentBuilder.CloseComponent();
                    contentBuilder.CloseElement();
                    contentBuilder.CloseElement();
                }));
                bodyBuilder.CloseComponent();
            }));
            // The footer holds two buttons with the same styling, Apply and Cancel, each wired to
            // its handler above.
            builder.AddAttribute(24, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footerBuilder =>
            {
                footerBuilder.OpenComponent<DRARIRAButton>(25);
                footerBuilder.AddComponentParameter(26, "RenderStyle", ButtonRenderStyle.Primary);
                footerBuilder.AddComponentParameter(27, "Text", ADContractRESX.Apply);
                footerBuilder.AddComponentParameter(28, "CssClass", "fcsbtn-green text-xl align-self-end");
                footerBuilder.AddComponentParameter(29, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonApplyClick));
                footerBuilder.CloseComponent();
                footerBuilder.AddMarkupContent(30, "\r\n        ");
                footerBuilder.OpenComponent<DRARIRAButton>(31);
                footerBuilder.AddComponentParameter(32, "RenderStyle", ButtonRenderStyle.Primary);
                footerBuilder.AddComponentParameter(33, "Text", ADContractRESX.Cancel);
                footerBuilder.AddComponentParameter(34, "CssClass", "fcsbtn-green text-xl align-self-end");
                footerBuilder.AddComponentParameter(35, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
                footerBuilder.CloseComponent();
            }));
            // Stores the popup instance that ShowPopup opens and the footer handlers close.
            builder.AddComponentReferenceCapture(36, value => SWLicense_Popup = (DxPopup)value);
            builder.CloseComponent();
            builder.AddMarkupContent(37, "\r\n\r\n");
            // Defines the specialModal and adduser-popup-footer classes named in CssClass and
            // FooterCssClass above: they cap the popup at 70% of the viewport width and push the
            // footer buttons to the right.
            builder.AddMarkupContent(38, "<style>\r\n    .specialModal {\r\n        max-width: 70vw !important;\r\n    }\r\n\r\n    .adduser-popup-footer {\r\n        justify-content: flex-end !important;\r\n    }\r\n</style>");
        }
    }
}
