/*
 * Lets the user pick objects for a contract from a grid inside a modal popup, and returns the
 * choice to a caller that awaits it. A caller awaits ShowPopup, which builds the grid setting on
 * first use, opens the popup and then waits on a TaskCompletionSource. Apply completes that task
 * with the selected rows; closing the popup completes it with null if nothing was set yet. The
 * popup and grid instances come from reference captures in BuildRenderTree, so the component must
 * have rendered before ShowPopup is called. An entry holding this type's name in the shared
 * DetailDataInfo.LstNotReload list decides whether the setting is built, and initialization
 * removes it again.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Orga.Logging;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http;
using ADOrgaResources = DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    public class SearchObject : ComponentBase
    {
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        [Inject]
        private SaleTaxHelper SaleTaxClassic { get; set; } = default!;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private HttpClient httpClient { get; set; } = default!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

        private bool isLoading = false;

        [Parameter]
        public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; } = default!;

        /// <summary>
        /// Completed once per ShowPopup call, and replaced at the start of each call so that a
        /// result from an earlier opening is not returned again.
        /// </summary>
        private TaskCompletionSource<List<ContractAssignObjectSelectListItem>?> _taskCompletionSource = new();

        private DevExpress.Blazor.DxPopup Object_Popup { get; set; } = default!;
        /// <summary>
        /// Stays null until LoadGridSetting assigns it; ShowPopup uses that null state to tell a
        /// first opening from a later one.
        /// </summary>
        private GridSetting gridSetting = null!;
        /// <summary>
        /// Set by the reference capture inside the popup body, so it is null until the popup
        /// content has rendered.
        /// </summary>
        private DRARIRADxReportGridTValue<ContractAssignObjectSelectListItem> DxReportGridObject { get; set; } = null!;

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            // Removes this component's name from the shared list so the next LoadGridSetting is
            // not skipped; LoadGridSetting is what adds the name.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Resolves with the chosen items when the user applies a selection, or with null when the
        /// popup closes without one. Only when a setting already existed does it call
        /// LoadDataFromAPI on the existing grid after showing the popup.
        /// </summary>
        public async Task<List<ContractAssignObjectSelectListItem>?> ShowPopup()
        {
            _taskCompletionSource = new TaskCompletionSource<List<ContractAssignObjectSelectListItem>?>();

            // Captured before LoadGridSetting runs, so a setting built on this call does not also
            // cause the LoadDataFromAPI call below.
            var reload = gridSetting != null;
            if (gridSetting == null)
            {
                await LoadGridSetting();
            }

            await Object_Popup.ShowAsync();

            if (reload && DxReportGridObject != null)
            {
                await DxReportGridObject.LoadDataFromAPI(false, false);
            }
            // Suspends until ButtonApplyClick or PopupClosed completes the task.
            return await _taskCompletionSource.Task;
        }

        /// <summary>
        /// Returns without building when DetailDataInfo is null or this type's name is already in
        /// LstNotReload, which leaves gridSetting as it was (null on a first call).
        /// </summary>
        private async Task LoadGridSetting()
        {
            if (DetailDataInfo == null) { return; }
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name)) { return; }
            // The name is added before the build starts, so a second call arriving during the
            // build returns early.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            try
            {
                // ConfigureAwait(false) lets the code after this await run off the renderer's
                // context, which is why the re-render below goes through InvokeAsync.
                await Task.Run(() =>
                {
                    // A missing PKID becomes 0, so the request still has a contract segment, e.g.
                    // ".../GetSelectListByAssignRefTypeAndContractID/{Object}/0".
                    long? pkid = DetailDataInfo.PKID == null ? 0 : DetailDataInfo.PKID;
                    gridSetting = new GridSetting()
                    {
                        Name = "ListContractObject_Select",
                        SetHeaderInControl = false,
                        GridUISettingID = (int)AssetDeskGridUISettingEnum.Contract_Assign_Object_Select,
                        RequestUri = "ContractAssignment/GetSelectListByAssignRefTypeAndContractID/" + (int)TypeOfContractAssignRefType.Object + "/" + pkid,
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        NewButtonRight = { (int)TypeOfRight.New },
                        DeleteButtonRight = (int)TypeOfRight.Delete,
                        ShowGroupPanel = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        DxGridDivClass = "w-[40rem]"
                    };
                }).ConfigureAwait(false);
                // The popup may already be open, so it is rendered again with the new settings.
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                // Failures are only logged. If the build threw before assigning, gridSetting stays
                // null, and because the name stays in LstNotReload, later calls return early until
                // OnInitializedAsync removes it.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Handed to the grid as OnCreateColumnSetting. The grid data and optional type codes go
        /// into GridColumnSettingList, and the twelve fixed columns are then added to it.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstColumn = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            lstColumn.Add("AssetName", ADDeviceRESX.Name, true, null, "150px");
            lstColumn.Add("InventoryNo", ADDeviceRESX.InventoryNo, true, null, "150px");
            lstColumn.Add("AssetTypeName", ADDeviceRESX.DeviceType, true, null, "150px");
            lstColumn.Add("Model", ADDeviceRESX.Model, true, null, "150px");
            lstColumn.Add("Manufacturer", ADDeviceRESX.Manufacturer, true, null, "150px");
            lstColumn.Add("Type", ADDeviceRESX.Model, true, null, "150px");
            lstColumn.Add("SerialNo", ADDeviceRESX.SerialNo, true, null, "150px");
            lstColumn.Add("DeliveryNote", ADDeviceRESX.DeliveryNote, true, null, "150px");
            lstColumn.Add("PurchaseDate", ADDeviceRESX.PurchaseDate, false, null, "150px");
            // The two price columns are the only ones passing the extra flag and TypeCode.Decimal.
            lstColumn.Add("PurchasePrice", ADDeviceRESX.PurchasePrice, false, null, "150px", true, TypeCode.Decimal);
            lstColumn.Add("PurchasePriceWithTax", ADDeviceRESX.PurchasePriceWithTax, false, null, "150px", true, TypeCode.Decimal);
            lstColumn.Add("Employee", ADDeviceRESX.Employee, true, null, "150px");

            return lstColumn.LstGridColumnSetting;
        }
        /// <summary>
        /// Does nothing when no rows are selected, so the popup stays open.
        /// </summary>
        private async Task ButtonApplyClick()
        {
            try
            {
                if (DxReportGridObject?.SelectedDataItems != null && DxReportGridObject.SelectedDataItems.Count > 0)
                {
                    List<ContractAssignObjectSelectListItem> selectedItem = new List<ContractAssignObjectSelectListItem>();

                    // Selected entries that are not ContractAssignObjectSelectListItem are
                    // skipped.
                    foreach (object dataItem in DxReportGridObject.SelectedDataItems)
                    {
                        if (dataItem is ContractAssignObjectSelectListItem item)
                        {
                            selectedItem.Add(item);
                        }
                    }
                    // The result is set before closing. The Closed callback that follows calls
                    // TrySetResult(null), which leaves this list in place.
                    _taskCompletionSource.SetResult(selectedItem);

                    await Object_Popup.CloseAsync();
                }
            }
            catch (Exception ex)
            {
                // Written to the Orga log file, whose name is also shown in the error box.
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskOrga.LOGFILE.LogFileName);
            }
        }

        /// <summary>
        /// Closing raises the popup's Closed callback, so PopupClosed completes the pending
        /// ShowPopup with null.
        /// </summary>
        private async Task ButtonCancelClick()
        {
            await Object_Popup.CloseAsync();
        }

        public string OrgaClassValue = ADOrgaResources.OrgaClass_VariableHeight;

        private void PopupClosed(DevExpress.Blazor.PopupClosedEventArgs arg)
        {
            // TrySetResult does nothing if Apply already completed the task, so the caller gets
            // null only when no selection was applied.
            _taskCompletionSource.TrySetResult(null);
        }

        /// <summary>
        /// The integers passed to the builder are sequence numbers that Blazor uses to match frames
        /// between renders. They must stay unique and in ascending order when the tree is edited.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DevExpress.Blazor.DxPopup>(0);
            builder.AddComponentParameter(1, "HeaderText", ADContractRESX.Header_SearchObject);
            builder.AddComponentParameter(2, "ShowFooter", true);
            builder.AddComponentParameter(3, "CssClass", "specialModal");
            builder.AddComponentParameter(4, "FooterCssClass", "adduser-popup-footer");
            builder.AddComponentParameter(5, "Scrollable", false);
            // Escape, outside clicks and the header close button are all turned off, leaving the
            // footer's Apply and Cancel buttons to close the popup.
            builder.AddComponentParameter(6, "CloseOnEscape", false);
            builder.AddComponentParameter(7, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(8, "ShowCloseButton", false);
            builder.AddComponentParameter(9, "Closed", EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, PopupClosed));
            builder.AddAttribute(10, "BodyContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(popupInfo => body =>
            {
                body.OpenComponent<DRARIRALoadingPanel>(11);
                body.AddComponentParameter(12, "Visible", isLoading);
                body.AddComponentParameter(13, "IsContentBlocked", true);
                body.AddComponentParameter(14, "Text", "OnLoading");
                body.AddAttribute(15, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenElement(16, "div");
                    content.AddAttribute(17, "class", "w-full border rounded-xl text-xl align-content-start p-4");
                    content.AddAttribute(18, "style", "overflow-y: auto; height: calc(100vh - 40rem) !important; min-width: 0;");
                    content.OpenElement(19, "div");
                    content.AddAttribute(20, "style", "grid-column: 1 / -1; max-width: 100%; overflow-x: auto; min-width: 0;");
                    content.OpenComponent<DRARIRADxReportGridTValue<ContractAssignObjectSelectListItem>>(21);
                    // Null until LoadGridSetting has run; the re-render that LoadGridSetting
                    // requests passes the built setting here.
                    content.AddComponentParameter(22, "GridSet", gridSetting);
                    content.AddComponentReferenceCapture(23, grid => DxReportGridObject = (DRARIRADxReportGridTValue<ContractAssignObjectSelectListItem>)grid);
                    content.CloseComponent();
                    content.CloseElement();
                    content.CloseElement();
                }));
                body.CloseComponent();
            }));
            builder.AddAttribute(24, "FooterContentTemplate", (RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(popupInfo => footer =>
            {
                footer.OpenComponent<DRARIRAButton>(25);
                footer.AddComponentParameter(26, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Primary);
                footer.AddComponentParameter(27, "Text", ADContractRESX.Apply);
                footer.AddComponentParameter(28, "CssClass", "fcsbtn-green text-xl align-self-end");
                footer.AddComponentParameter(29, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonApplyClick));
                footer.CloseComponent();
                footer.AddMarkupContent(30, "\r\n        ");
                footer.OpenComponent<DRARIRAButton>(31);
                footer.AddComponentParameter(32, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Primary);
                footer.AddComponentParameter(33, "Text", ADContractRESX.Cancel);
                footer.AddComponentParameter(34, "CssClass", "fcsbtn-green text-xl align-self-end");
                footer.AddComponentParameter(35, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
                footer.CloseComponent();
            }));
            // Assigns Object_Popup, which ShowPopup and both footer buttons call.
            builder.AddComponentReferenceCapture(36, popup => Object_Popup = (DevExpress.Blazor.DxPopup)popup);
            builder.CloseComponent();
            builder.AddMarkupContent(37, "\r\n\r\n");
            // Styles the specialModal and adduser-popup-footer classes set on the popup above: a
            // maximum width of 70vw and a right-aligned footer.
            builder.AddMarkupContent(38, "<style>\r\n    .specialModal {\r\n        max-width: 70vw !important;\r\n    }\r\n\r\n    .adduser-popup-footer {\r\n        justify-content: flex-end !important;\r\n    }\r\n</style>");
        }
    }
}
