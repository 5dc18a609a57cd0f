/*
 * Shows a modal DevExpress popup with a grid of contracts and returns the rows the user selects to
 * whoever awaits ShowPopup. ShowPopup builds the grid settings on first use, opens the popup and
 * then waits on a task completion source. The Apply button completes that source with the selected
 * list when at least one row is selected, and the popup's Closed handler completes it with null.
 * The grid's request address is built from the current record's PKID, and its columns come from
 * CreateColumnSetting. BuildRenderTree writes the markup by hand and captures the popup and grid
 * references that the other methods use.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using DRARIRA.AssetDesk.Contract.Logging;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    public class SearchContract : ComponentBase
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; } = default!;
        #region Injects
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        [Inject]
        private SaleTaxHelper SaleTaxClassic { get; set; } = default!;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private HttpClient httpClient { get; set; } = default!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;
        #endregion


        // Only the Dialog GUI logic which is completely agnostic of any business concerns.

        private TaskCompletionSource<List<ContractAssignContractSelectListItem>?> _taskCompletionSource = new TaskCompletionSource<List<ContractAssignContractSelectListItem>?>();

        /// <summary>
        /// Bound to the loading panel's Visible parameter in BuildRenderTree, so the grid area is
        /// blocked while this is true.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// Stays null until LoadGridSetting runs. ShowPopup uses a non-null value to mean the popup
        /// was opened before and the grid data should be reloaded.
        /// </summary>
        private GridSetting? gridSetting;

        /// <summary>
        /// Removes this component's type name from LstNotReload if it is there, so that the next
        /// LoadGridSetting call is not skipped by its guard.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo != null
                && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Must be called after the component has rendered once, because Contract_Popup is only set
        /// by the reference capture in BuildRenderTree. Awaiting the result blocks the caller until
        /// Apply or a close of the popup completes the task.
        /// </summary>
        public async Task<List<ContractAssignContractSelectListItem>?> ShowPopup()
        {
            // A fresh source for each call, so a result set by an earlier popup session cannot
            // complete this one.
            _taskCompletionSource = new TaskCompletionSource<List<ContractAssignContractSelectListItem>?>();

            // Read before LoadGridSetting can assign gridSetting. On the first opening the grid
            // loads with its new settings, so only later openings force a reload.
            bool reload = gridSetting != null;
            if (gridSetting == null)
            {
                await LoadGridSetting();
            }

            await Contract_Popup.ShowAsync();
            if (reload && DxReportGridContract != null)
            {
                // Refreshes the rows on later openings so that assignments changed since the last
                // opening show up.
                await DxReportGridContract.LoadDataFromAPI(false, false);
            }

            // Completes with the selected list from ButtonApplyClick or with null from
            // PopupClosed, whichever sets the result first.
            return await _taskCompletionSource.Task;
        }

        private DxPopup Contract_Popup { get; set; } = default!;
        private DRARIRADxReportGridTValue<ContractAssignContractSelectListItem> DxReportGridContract { get; set; } = default!;

        /// <summary>
        /// Does nothing when DetailDataInfo is null or this component's type name is already
        /// in LstNotReload.
        /// </summary>
        private async Task LoadGridSetting()
        {
            // Without DetailDataInfo there is no PKID to build the request address from, so
            // gridSetting stays null.
            if (DetailDataInfo == null)
            {
                return;
            }
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                return;
            }
            // Added before the settings are built, so a second call during the await falls into
            // the guard above instead of building the settings twice.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            try
            {
                // gridSetting is assigned on a thread-pool thread. ConfigureAwait(false) means the
                // code after it may not run on the renderer's context.
                await Task.Run(() =>
                {
                    // A null PKID becomes 0. For example, PKID 42 gives the request address
                    // ContractAssignment/GetSelectListByAssignRefTypeAndContractID/1/42, and a
                    // null PKID gives .../1/0.
                    long? contractID = DetailDataInfo.PKID ?? 0;

                    gridSetting = new GridSetting()
                    {
                        Name = "ListContractContract_Select",
                        SetHeaderInControl = false,
                        GridUISettingID = 1017,
                        RequestUri = $"ContractAssignment/GetSelectListByAssignRefTypeAndContractID/{1}/{contractID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        NewButtonRight = { 102 },
                        DeleteButtonRight = 103,
                        ShowGroupPanel = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        DxGridDivClass = "w-[40rem]",
                    };
                }).ConfigureAwait(false);
                // InvokeAsync moves the re-render back onto the renderer's dispatcher, which is
                // needed because of ConfigureAwait(false) above.
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                // Failures are only logged. gridSetting may stay null, and the popup still opens.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        public string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;
        /// <summary>
        /// Passed to the grid as OnCreateColumnSetting. Fourteen columns are added in display
        /// order. The first eleven are added with true as the third argument, and the three
        /// company-code columns at the end are added with false.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            #region columns
            gridColumnSettingList.Add("InventoryNo", ADContractRESX.InventoryNo, true, width: "150px");
            gridColumnSettingList.Add("ContractNo", ADContractRESX.ContractNo, true, width: "150px"); //Vertragsnummer
            gridColumnSettingList.Add("ContractGroupName", ADContractRESX.ContractGroup, true, width: "150px"); //Vertragsgruppe
            gridColumnSettingList.Add("Description", ADContractRESX.Description, true, width: "150px"); //Beschreibung
            gridColumnSettingList.Add("ContractTypeName", ADContractRESX.ContractType, true, width: "150px"); //Vertragsart
            gridColumnSettingList.Add("Partner", ADContractRESX.Partner, true, width: "150px"); //Partner
            gridColumnSettingList.Add("ContractRiskClassName", ADContractRESX.RiskClass, true, width: "150px"); //Risikoklasse
            gridColumnSettingList.Add("ContractStatusName", ADContractRESX.ContractStatus, true, width: "150px"); //Status
            // The two contract value columns are given TypeCode.Decimal explicitly. The other
            // columns are added without a typeCode argument.
            gridColumnSettingList.Add("ContractValue", ADContractRESX.ContractValue, true, width: "150px", typeCode: TypeCode.Decimal);//Vertragswert
            gridColumnSettingList.Add("ContractValueWithTax", ADContractRESX.ContractValueWithTax, true, width: "150px", typeCode: TypeCode.Decimal); //Vertragswert mit MwSt
            gridColumnSettingList.Add("TaxRate", ADContractRESX.TaxRate, true, width: "150px"); //Steuersatz

            gridColumnSettingList.Add("CompanyCodeCode", ADContractRESX.CompanyCode, false, width: "150px");
            gridColumnSettingList.Add("CompanyCodeName", ADContractRESX.CompanyCodeName, false, width: "150px");
            gridColumnSettingList.Add("CompanyCodeDescription", ADContractRESX.CompanyCodeDescription, false, width: "150px");

            #endregion
            return gridColumnSettingList.LstGridColumnSetting;
        }

        private async Task ButtonApplyClick()
        {
            try
            {
                // With no selection nothing happens, and the popup stays open with its task still
                // pending.
                if (DxReportGridContract?.SelectedDataItems != null && DxReportGridContract.SelectedDataItems.Count > 0)
                {
                    List<ContractAssignContractSelectListItem> lstINS = new();
                    foreach (object item in DxReportGridContract.SelectedDataItems)
                    {
                        // Selected items of any other type are skipped, so the list may be shorter
                        // than the selection count.
                        if (item is ContractAssignContractSelectListItem contr)
                        {
                            lstINS.Add(contr);
                        }
                    }

                    // The result is set before CloseAsync. When the Closed event then reaches
                    // PopupClosed, its TrySetResult(null) does not replace the list.
                    _taskCompletionSource.SetResult(lstINS);
                    await Contract_Popup.CloseAsync();
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
                // Shows the exception text to the user and names the log file, with the popup left
                // open.
                await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskOrga.LOGFILE.LogFileName);
            }
        }
        private async Task ButtonCancelClick()
        {
            // The task is not completed here. It completes as null through the Closed event that
            // PopupClosed handles.
            await Contract_Popup.CloseAsync();
        }

        private void PopupClosed(PopupClosedEventArgs arg)
        {
            // TrySetResult returns false without throwing when Apply has already set a result.
            _taskCompletionSource.TrySetResult(null);
        }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;

        /// <summary>
        /// The sequence numbers passed to each builder call are fixed per call site. Blazor uses
        /// them to match elements when it compares renders, so changing or reusing them alters how
        /// updates are applied.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxPopup>(0);
            builder.AddComponentParameter(1, "HeaderText", ADContractRESX.Header_SearchContract);
            builder.AddComponentParameter(2, "ShowFooter", true);
            builder.AddComponentParameter(3, "CssClass", "specialModal");
            builder.AddComponentParameter(4, "FooterCssClass", "adduser-popup-footer");
            builder.AddComponentParameter(5, "Scrollable", false);
            // Escape, outside clicks and the header close button are all turned off, so the footer
            // buttons are the only ways for the user to end the dialog.
            builder.AddComponentParameter(6, "CloseOnEscape", false);
            builder.AddComponentParameter(7, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(8, "ShowCloseButton", false);
            // Connects the popup's Closed event to PopupClosed, which completes ShowPopup's task
            // with null on any close not preceded by Apply.
            builder.AddComponentParameter(9, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            builder.AddAttribute(10, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => body =>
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
                    content.OpenComponent<DRARIRADxReportGridTValue<ContractAssignContractSelectListItem>>(21);
                    // Passes gridSetting as it stands at render time. The render triggered after
                    // LoadGridSetting hands the grid its settings.
                    content.AddComponentParameter(22, "GridSet", gridSetting);
                    // Gives ShowPopup and ButtonApplyClick access to the grid's reload method and
                    // its selected rows.
                    content.AddComponentReferenceCapture(23, value => DxReportGridContract = (DRARIRADxReportGridTValue<ContractAssignContractSelectListItem>)value);
                    content.CloseComponent();
                    content.CloseElement();
                    content.CloseElement();
                }));
                body.CloseComponent();
            }));
            builder.AddAttribute(24, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footer =>
            {
                footer.OpenComponent<DRARIRAButton>(25);
                footer.AddComponentParameter(26, "RenderStyle", ButtonRenderStyle.Primary);
                footer.AddComponentParameter(27, "Text", ADContractRESX.Apply);
                footer.AddComponentParameter(28, "CssClass", "fcsbtn-green text-xl align-self-end");
                footer.AddComponentParameter(29, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonApplyClick));
                footer.CloseComponent();
                footer.AddMarkupContent(30, "\r\n        ");
                footer.OpenComponent<DRARIRAButton>(31);
                footer.AddComponentParameter(32, "RenderStyle", ButtonRenderStyle.Primary);
                footer.AddComponentParameter(33, "Text", ADContractRESX.Cancel);
                footer.AddComponentParameter(34, "CssClass", "fcsbtn-green text-xl align-self-end");
                footer.AddComponentParameter(35, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
                footer.CloseComponent();
            }));
            // Captures the popup instance that ShowPopup, ButtonApplyClick and ButtonCancelClick
            // open and close.
            builder.AddComponentReferenceCapture(36, value => Contract_Popup = (DxPopup)value);
            builder.CloseComponent();
            builder.AddMarkupContent(37, " \r\n\r\n");
            // The specialModal and adduser-popup-footer classes set on the popup are defined in
            // this inline style block.
            builder.AddMarkupContent(38, "<style>\r\n    .specialModal {\r\n        max-width: 70vw !important;\r\n    }\r\n\r\n    .adduser-popup-footer {\r\n        justify-content: flex-end !important;\r\n    }\r\n</style>");
        }

    }

}
