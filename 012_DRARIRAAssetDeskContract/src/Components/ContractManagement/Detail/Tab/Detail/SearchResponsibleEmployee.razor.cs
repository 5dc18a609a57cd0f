/*
 * Shows a popup grid from which the user picks responsible employees for a contract, and hands the
 * picked rows back to the caller as the result of a task. ShowPopup creates a new
 * TaskCompletionSource, builds the grid settings on first use and opens the popup. The caller then
 * waits on that source. Apply completes it with the selected rows and then closes the popup.
 * Cancel or any other close reaches PopupClosed, which completes it with null.
 * DetailDataInfo.LstNotReload is shared with other code and holds this component's type name as a
 * marker: OnInitializedAsync removes the name and LoadGridSetting adds it.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

using DRARIRA.Controls.Classes;

using DRARIRA.Controls.Controls.Common;

using System.Linq;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRATreeList;

using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    /// <summary>
    /// The search responsible employee.
    /// </summary>
    public partial class SearchResponsibleEmployee
    {
        #region Private Variables

        /// <summary>
        /// The is loading.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// The grid setting.
        /// </summary>
        private DRARIRA.Controls.Classes.GridSetting gridSetting = null;

        /// <summary>
        /// The task completion source.
        /// </summary>
        private TaskCompletionSource<List<ContractAssignEmployeeSelectListItem>> _taskCompletionSource = new();

        #endregion Private Variables

        #region Public Variables

        /// <summary>
        /// The orga class value.
        /// </summary>
        public string OrgaClassValue = DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.OrgaClass_VariableHeight;

        #endregion Public Variables

        #region Parameters

        /// <summary>
        /// Gets or sets the detail data info.
        /// </summary>
        /// <value>The detail data info.</value>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        #endregion Parameters

        #region Components

        /// <summary>
        /// Gets or sets the responsible employee_ popup.
        /// </summary>
        /// <value>The responsible employee_ popup.</value>
        private DxPopup ResponsibleEmployee_Popup { get; set; }

        /// <summary>
        /// Gets or sets the dx report grid responsible.
        /// </summary>
        /// <value>The dx report grid responsible.</value>
        private DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridTValue<ContractAssignEmployeeSelectListItem>
            DxReportGridResponsible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the popup message box.
        /// </summary>
        /// <value>The popup message box.</value>
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        #endregion Components

        #region CallBacks & Events

        /// <summary>
        /// Called when [initialized asynchronous].
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // On initialization this component's marker is removed from the shared LstNotReload
            // list, so the first LoadGridSetting call does not return early and skip building the
            // settings.
            if (this.DetailDataInfo is not null)
            {
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Shows the popup.
        /// </summary>
        public async Task<List<ContractAssignEmployeeSelectListItem>> ShowPopup()
        {
            // Each call needs its own source, because a TaskCompletionSource can be completed only
            // once and the previous one may already hold a result.
            _taskCompletionSource = new TaskCompletionSource<List<ContractAssignEmployeeSelectListItem>>();

            // This is captured before the settings are built. On the first opening no explicit
            // load is requested here, while on later openings the grid is asked to fetch its data
            // from the API again.
            bool reload = gridSetting is not null;

            if (gridSetting is null)
            {
                await LoadGridSetting();
            }

            await ResponsibleEmployee_Popup.ShowAsync();

            // The reload runs only after the popup is shown. The null check covers a grid that has
            // not been rendered yet.
            if (reload && DxReportGridResponsible is not null)
                await DxReportGridResponsible.LoadDataFromAPI(false, false);

            // The caller waits here until Apply sets the selected list or a close of the popup
            // sets null.
            return await _taskCompletionSource.Task;
        }

        /// <summary>
        /// Loads the grid setting.
        /// </summary>
        private async Task LoadGridSetting()
        {
            // Without DetailDataInfo nothing is built, and gridSetting stays null.
            if (DetailDataInfo is not null)
            {
                // The marker is checked and then added before building, so a second call made
                // while the name is still in the list returns without building the settings again.
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    return;
                }

                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            }
            else
            {
                return;
            }
            try
            {
                // The request URI ends with the employee reference type number followed by the
                // contract key. For example, a PKID of 42 gives ".../{employee}/42", and a missing
                // PKID gives ".../0". ConfigureAwait(false) lets the continuation run away from
                // the renderer's context.
                await Task.Run(()
                    => gridSetting = new GridSetting
                    {
                        Name = "ListContractResponsible_Select",
                        SetHeaderInControl = false, // MUST
                        GridUISettingID = (int)AssetDeskGridUISettingEnum.ListContractResponsible_Select,
                        RequestUri = $"ContractAssignment/GetSelectListByAssignRefTypeAndContractID/" +
                            $"{(int)TypeOfContractAssignRefType.Employee}/{(DetailDataInfo.PKID.HasValue ? DetailDataInfo.PKID : 0)}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                        NewButtonRight = { (int)TypeOfRight.AD_Contract_Res_Employee_New },
                        DeleteButtonRight = (int)TypeOfRight.AD_Contract_Res_Employee_Delete,
                        PageSizeSelectorVisible = false,
                        AllowPrintAndExport = false,
                        DxGridDivClass = "w-[40rem]"
                    }
                ).ConfigureAwait(false);

                // InvokeAsync brings StateHasChanged back onto the renderer's context, which is
                // needed after the ConfigureAwait(false) above.
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                // Errors from building the settings are only logged, and gridSetting may then stay
                // null.
                DRARIRA.AssetDesk.Contract.Logging.LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Creates the column setting.
        /// </summary>
        /// <param name="lstgridData">The lstgridData.</param>
        /// <param name="dicColumnTypeCode">The dic column type code.</param>
        /// <param name="lstUserDefInfosSettingIOModel">The lst user definition infos setting input output model.</param>
        /// <returns>A List of GridColumnSetting.</returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
            Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // The column list is built from the loaded rows and their column types. Each Add below
            // registers a data field with its localized caption and a fixed width of 150px.
            var cols = new DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.GridColumnSettingList(lstgridData, dicColumnTypeCode);

            cols.Add("Name", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Name,
                true, null, "150px");

            cols.Add("Prename", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Prename,
                true, null, "150px");

            cols.Add("Department", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Department,
                true, null, "150px");

            cols.Add("Phone", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Phone,
                true, null, "150px");

            cols.Add("Mobile", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Mobile,
                true, null, "150px");

            cols.Add("EMail", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.EMail,
                true, null, "150px");

            // Gives the grid the six columns that were added above.
            return cols.LstGridColumnSetting;
        }

        /// <summary>
        /// Buttons the apply click.
        /// </summary>
        private async Task ButtonApplyClick()
        {
            try
            {
                // With no rows selected, Apply does nothing and the popup stays open.
                if (this.DxReportGridResponsible?.SelectedDataItems is not null &&
                        this.DxReportGridResponsible.SelectedDataItems.Count > 0)
                {
                    List<ContractAssignEmployeeSelectListItem> lstData = new();

                    foreach (var item in this.DxReportGridResponsible.SelectedDataItems)
                    {
                        // Selected items that are not of the expected item type are dropped by
                        // this pattern match.
                        if (item is ContractAssignEmployeeSelectListItem ADdata)
                        {
                            lstData.Add(ADdata);
                        }
                    }

                    // The result is set before the popup closes. The close then fires PopupClosed,
                    // whose TrySetResult(null) has no effect, so the caller receives this list.
                    this._taskCompletionSource.SetResult(lstData);

                    await ResponsibleEmployee_Popup.CloseAsync();
                }
            }
            catch (Exception ex)
            {
                DRARIRA.AssetDesk.Orga.Logging.LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
                // The exception message is shown to the user together with the name of the log
                // file.
                await PopupMessageBox.ShowError(ex.Message, DRARIRA.AssetDesk.Orga.Logging.LogToFileAssetDeskOrga.LOGFILE.LogFileName);
            }
        }

        /// <summary>
        /// Buttons the cancel click.
        /// </summary>
        private async Task ButtonCancelClick()
        {
            // Closing the popup triggers PopupClosed, which completes the pending task with null.
            await ResponsibleEmployee_Popup.CloseAsync();
        }

        /// <summary>
        /// Popups the closed.
        /// </summary>
        /// <param name="arg">The argument.</param>
        private void PopupClosed(PopupClosedEventArgs arg)
        {
            // TrySetResult is used here instead of SetResult, because Apply may already have
            // completed the source. In that case this call does nothing and does not throw.
            _taskCompletionSource.TrySetResult(null);
        }

        #endregion CallBacks & Events
    }
}
