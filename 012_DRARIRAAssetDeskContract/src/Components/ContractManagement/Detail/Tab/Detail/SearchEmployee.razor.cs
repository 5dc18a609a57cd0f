/*
 * Shows a popup grid for choosing employees for a contract and hands the chosen rows back to the
 * caller as an awaited list. ShowPopup creates a fresh completion source, builds the grid setting
 * on first use, opens the popup and then waits on that source. Apply fills the source with the
 * selected rows and closes the popup. PopupClosed completes it with null, so cancelling ends the
 * wait with null. DetailDataInfo.LstNotReload holds this component's type name as a marker that
 * decides whether the grid setting gets built.
 */
using DevExpress.Blazor;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using System.Text.Json;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using static DRARIRA.AssetDesk.Contract.Logging.LogToFileAssetDeskContract;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    public partial class SearchEmployee
    {
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        private DxPopup Employee_Popup { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        private DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridTValue<ContractAssignEmployeeSelectListItem> DxReportGridEmployee { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [Parameter]
        public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }
        /// <summary>
        /// Initialized here so that PopupClosed never meets a null source, even before ShowPopup
        /// has run.
        /// </summary>
        private TaskCompletionSource<List<ContractAssignEmployeeSelectListItem>> _taskCompletionSource = new TaskCompletionSource<List<ContractAssignEmployeeSelectListItem>>();
        private bool isLoading;
        private GridSetting gridSetting;
        public string OrgaClassValue = DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.OrgaClass_VariableHeight;
        protected override async Task OnInitializedAsync()
        {
            // Clears the marker that an earlier instance may have left behind. Otherwise
            // LoadGridSetting would return at once and gridSetting would stay null for this
            // instance.
            if (DetailDataInfo != null  && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }
        public async Task<List<ContractAssignEmployeeSelectListItem>> ShowPopup()
        {
            // A completed task cannot be reset, so each call needs a new source. Reusing the old
            // one would return the previous result immediately.
            _taskCompletionSource = new TaskCompletionSource<List<ContractAssignEmployeeSelectListItem>>();
            // Read before loading. The grid fetches its data from the API again only when the
            // setting already existed before this call.
            bool reload = gridSetting != null;
            if (gridSetting == null)
            {
                await LoadGridSetting();
            }
            await Employee_Popup.ShowAsync();
            if (reload && DxReportGridEmployee != null)
            {
                await DxReportGridEmployee.LoadDataFromAPI(false);
            }

            // Waits until Apply supplies a list or PopupClosed supplies null, so callers must
            // handle a null result.
            return await _taskCompletionSource.Task;
        }
        private async Task LoadGridSetting()
        {
            if(DetailDataInfo == null)
            {
                return;
            }
            // If the marker is already present, the method returns without building anything, and
            // gridSetting keeps its current value, which may be null.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            try
            {
                await Task.Run(() =>
                {
                    // A null PKID becomes 0, so a contract without an ID requests the URI ending
                    // in /5/0.
                    long PKID = (DetailDataInfo.PKID == null ? 0 : (long)DetailDataInfo.PKID);
                    gridSetting = new GridSetting
                    {
                        Name = "ListContractResponsible_Select",
                        SetHeaderInControl = false,
                        GridUISettingID = 1013, // Sachbearbeiter Auswahl
                        RequestUri = $"ContractAssignment/GetSelectListByAssignRefTypeAndContractID/5/{PKID}", // Data-Source for the DxGrid
                                OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        NewButtonRight = { 102 },
                        DeleteButtonRight = 103,
                        ShowGroupPanel = false,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        DxGridDivClass = "w-[40rem]"
                    };
                }).ConfigureAwait(false);
                // ConfigureAwait(false) may resume away from the renderer's context, so
                // StateHasChanged is marshalled back through InvokeAsync to re-render with the new
                // setting.
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }
        }
        /// <summary>
        /// Adds the six columns in the order listed, each with a localized header. The other two
        /// parameters are not used here.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null,
                                                            object? lstUserDefInfosSettingIOModel = null)
        {
            var gridColumnSet = new DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.GridColumnSettingList(lstgridData, dicColumnTypeCode);

            gridColumnSet.Add("Name", ADContractRESX.Name);
            gridColumnSet.Add("Prename", ADContractRESX.Prename);
            gridColumnSet.Add("Department", ADContractRESX.Department);
            gridColumnSet.Add("Phone", ADContractRESX.Phone);
            gridColumnSet.Add("Mobile", ADContractRESX.Mobile);
            gridColumnSet.Add("EMail", ADContractRESX.EMail);
            return gridColumnSet.LstGridColumnSetting;
        }
        private async Task ButtonApplyClick()
        {
            try
            {
                // With nothing selected, the method returns without closing, and the caller's task
                // stays pending.
                if (DxReportGridEmployee?.SelectedDataItems == null || DxReportGridEmployee.SelectedDataItems.Count == 0)
                {
                    return; // Keine Datensätze ausgewählt, nichts zu tun
                }

                List<ContractAssignEmployeeSelectListItem> employees = new List<ContractAssignEmployeeSelectListItem>();

                foreach (var item in DxReportGridEmployee.SelectedDataItems)
                {
                    // Items of any other type are skipped, so the result can be shorter than the
                    // selection.
                    if (item is ContractAssignEmployeeSelectListItem employee)
                    {
                        employees.Add(employee);
                    }
                }

                // SetResult throws if the source is already completed. Such an exception is caught
                // below, logged and shown in the message box.
                _taskCompletionSource.SetResult(employees);

                await Employee_Popup.CloseAsync();
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, DRARIRA.AssetDesk.Orga.Logging.LogToFileAssetDeskOrga.LOGFILE.LogFileName);
            }
        }


        private async Task ButtonCancelClick()
        {
            // Only closes the popup. The caller's result comes from PopupClosed.
            await Employee_Popup.CloseAsync();
        }
        private void PopupClosed(PopupClosedEventArgs arg)
        {
            // Uses Try because after Apply the result is already set and this call does nothing.
            // In every other case null tells the caller that nothing was chosen.
            _taskCompletionSource.TrySetResult(null);
        }
    }
}
