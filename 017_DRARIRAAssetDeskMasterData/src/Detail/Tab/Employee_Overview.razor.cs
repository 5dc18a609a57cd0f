/*
 * Loads one employee's full record from the API into a form, lets the user edit it, and saves it
 * back. OnParametersSetAsync fetches the record once per component instance, using
 * DetailDataInfo.LstNotReload as the guard. It keeps EmployeeInfo bound to the form and
 * EmployeeOriginalInfo as a snapshot for change detection and cancel. The select handlers keep
 * location, building, floor and room consistent with each other. Store validates the data, asks
 * for a movement reason when placement or department changed, and PUTs the model. It then either
 * forces a page reload or refreshes the snapshot.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.MasterData;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.Tree.MovementReason;
using DRARIRA.CommonFunct;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab
{
    public partial class Employee_Overview : ComponentBase, IFormDetail
    {
        #region "Parameter"
        /// <summary>
        /// Shared with the parent form: its PKID picks the employee to load and is overwritten with
        /// the id returned by a save, and its LstNotReload list records which tabs have already
        /// loaded.
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [CascadingParameter]
        private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        /// <summary>
        /// When true, the form starts read-only with the fixed-height class, shows the loading
        /// panel while fetching, shows a toast after saving, and may navigate to the employee page
        /// after a save.
        /// </summary>
        [Parameter]
        public bool DetailFormWithEditBtn { get; set; } = false;

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Loading is skipped until this cascades in as non-null; CheckRights derives both right
        /// flags from it.
        /// </summary>
        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }
        #endregion "Parameter"

        #region "Property"
        /// <summary>
        /// Starts read-only so nothing is editable before rights and DemoMode have been checked.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;
        /// <summary>
        /// Set by GetTreeMovementReason when placement or department changed; a later successful
        /// save in edit-button mode then forces a full page load. Cancel_Click clears it.
        /// </summary>
        private bool Reload { get; set; }

        private bool ShowBtnEdit { get; set; }

        private string MasterdataClassValue = ADMasterDataRESX.MasterdataClass_VariableHeight;
        #endregion "Property"

        #region "Variable"
        /// <summary>
        /// Passed by ref to ValidateFieldHelper, so the validation call can change the CSS class
        /// used for the last-name field.
        /// </summary>
        private string css_Name = "text-black";
        #endregion "Variable"

        #region "Declares"
        /// <summary>
        /// Holds the duplicate-employee warning; cleared at the start of every Store and on cancel.
        /// </summary>
        private string warningDescription;

        private EmployeeFullInfoIOModel EmployeeInfo { get; set; }

        /// <summary>
        /// Snapshot of the last loaded or saved state, used by the change checks, by Cancel_Click
        /// to restore the form, and by GetTreeMovementReason to detect moves.
        /// </summary>
        private EmployeeFullInfoIOModel EmployeeOriginalInfo { get; set; }

        /// <summary>
        /// Component reference to the movement-reason popup; while it is null, no reason is
        /// requested and the save goes ahead.
        /// </summary>
        private TreeMovementReasonPopup treeMovementReasonPopup;
        #endregion "Declares"

        #region "Element-EventHandler"

        #region Select-Item-Changed

        /// <summary>
        /// A new location invalidates the lower levels, so building, floor and room are cleared and
        /// must be chosen again.
        /// </summary>
        private void OnSelectedItemChangedHandler_Location(LocationSelectListItem value)
        {

            if (EmployeeInfo != null)
            {
                EmployeeInfo.BaseInfo.BuildingID = null;
                EmployeeInfo.BaseInfo.FloorID = null;
                EmployeeInfo.BaseInfo.RoomID = null;
            }
        }
        /// <summary>
        /// Picking a building fills in its parent location and clears floor and room. Clearing the
        /// building (null) still clears floor and room but keeps the location.
        /// </summary>
        private void OnSelectedItemChangedHandler_Building(BuildingSelectListItem value)
        {
            if (EmployeeInfo != null)
            {
                if (value != null)
                {
                    EmployeeInfo.BaseInfo.LocationID = value?.LocationID;
                }
                EmployeeInfo.BaseInfo.FloorID = null;
                EmployeeInfo.BaseInfo.RoomID = null;
            }
        }
        /// <summary>
        /// Picking a floor fills in both parents and clears the room. A null value only clears the
        /// room.
        /// </summary>
        private void OnSelectedItemChangedHandler_Floor(FloorSelectListItem value)
        {
            if (EmployeeInfo != null)
            {
                if (value != null)
                {
                    EmployeeInfo.BaseInfo.LocationID = value?.LocationID;
                    EmployeeInfo.BaseInfo.BuildingID = value?.BuildingID;
                }
                EmployeeInfo.BaseInfo.RoomID = null;
            }
        }
        /// <summary>
        /// Picking a room fills in location, building and floor from the item. Clearing the room
        /// (null) leaves all three unchanged.
        /// </summary>
        private void OnSelectedItemChangedHandler_Room(RoomSelectListItem value)
        {
            if (EmployeeInfo != null && value != null)
            {
                EmployeeInfo.BaseInfo.LocationID = value?.LocationID;
                EmployeeInfo.BaseInfo.BuildingID = value?.BuildingID;
                EmployeeInfo.BaseInfo.FloorID = value?.FloorID;
            }
        }
        /// <summary>
        /// Keeps the shown company code in step with the chosen cost center; a null selection
        /// clears it.
        /// </summary>
        private void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
        {
            if (EmployeeInfo != null)
            {
                EmployeeInfo.CompanyCodeFullName = costcenter?.CompanyCodeFullName;
            }
        }
        #endregion Select-Item-Changed

        #region Button

        private void Edit_Click()
        {
            IsReadOnly = false;
            ShowBtnEdit = false;
        }

        /// <summary>
        /// Discards edits by replacing the bound model with a DeepClone of the snapshot. Also drops
        /// the warning and the pending Reload flag.
        /// </summary>
        private void Cancel_Click()
        {
            warningDescription = string.Empty;
            IsReadOnly = true;
            ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;
            Reload = false;
            EmployeeInfo = DataHelper.DeepClone<EmployeeFullInfoIOModel>(EmployeeOriginalInfo);
        }

        private async Task Save_Click()
        {
            await Store();
        }

        /// <summary>
        /// Returns null when none of the five placement and department IDs differ from the
        /// snapshot, or when the popup is missing. For example, a RoomID change from 5 to 7 opens
        /// the popup for this employee and returns its answer.
        /// </summary>
        private async Task<TreeMovementReasonResponseSet> GetTreeMovementReason()
        {
            TreeMovementReasonResponseSet movementReasonResponse = null;

            // Check for any differences
            if (EmployeeOriginalInfo?.BaseInfo?.LocationID != EmployeeInfo?.BaseInfo?.LocationID ||
                EmployeeOriginalInfo?.BaseInfo?.BuildingID != EmployeeInfo?.BaseInfo?.BuildingID ||
                EmployeeOriginalInfo?.BaseInfo?.FloorID != EmployeeInfo?.BaseInfo?.FloorID ||
                EmployeeOriginalInfo?.BaseInfo?.RoomID != EmployeeInfo?.BaseInfo?.RoomID ||
                EmployeeOriginalInfo?.BaseInfo?.DepartmentID != EmployeeInfo?.BaseInfo?.DepartmentID)
            {
                // Set even when the popup is missing, so a successful save still triggers the
                // reload navigation.
                Reload = true;

                // Ensure treeMovementReasonPopup is not null before calling ShowPopup
                if (treeMovementReasonPopup != null)
                {
                    movementReasonResponse = await treeMovementReasonPopup.ShowPopup(ConnectedNodeType.Employee, EmployeeInfo?.BaseInfo?.EmployeeID);
                }
            }

            return movementReasonResponse;
        }
        #endregion Button

        #endregion "Element-EventHandler"

        #region "EventHandler"
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        /// <summary>
        /// Returns NoDataChanged when the helper finds no change. It returns Yes only after a
        /// successful PUT. It returns No for a null model, a blank last name, a move refused in the
        /// popup, or a failed call.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            warningDescription = string.Empty;
            if (EmployeeInfo is not null)
            {
                if (DataIsChangedHelper.HasPropItemChanged(EmployeeInfo, EmployeeOriginalInfo))
                {
                    StringBuilder ErrorMessage = new StringBuilder();
                    // Flags a blank or whitespace last name, appending its message to ErrorMessage
                    // and updating css_Name.
                    ValidateFieldHelper.ValidateField((String.IsNullOrWhiteSpace(EmployeeInfo.BaseInfo.Name)), ADMasterDataRESX.LastName, ref css_Name, ErrorMessage);

                    if (ErrorMessage.Length > 0)
                    {
                        await PopupMessageBox.Show("Asset.Desk WEB", ErrorMessage.ToString(), DRARIRAPopupMessageBox.ButtonOk);
                        return TypeOfStoreResult.No;
                    }

                    // Runs after validation, so the movement popup is never shown for data that
                    // would be rejected anyway.
                    var movementReasonResponse = await GetTreeMovementReason();

                    // If movementReasonResponse is null OR CanMove is true, continue
                    if (movementReasonResponse == null || movementReasonResponse.CanMoveTarget)
                    {
                        // Ensure StoreMovementReason is either set or null if response is null
                        EmployeeInfo.BaseInfo.StoreMovementReason = null;
                        // The reason is reset to null first and set only when the popup answered,
                        // so a reason from an earlier save is not sent again.
                        if (movementReasonResponse != null)
                        {
                            EmployeeInfo.BaseInfo.StoreMovementReason = movementReasonResponse.MovementReason;
                        }

                        //Service-Call
                        var client = await apiHttpClient.GetAuthenticatedClient();

                        // The request task is passed unawaited to GetFromJsonAsync and reused by
                        // ShowError on failure.
                        Task<HttpResponseMessage> httpresponse = client.PutAsJsonAsync("employee/StoreFullInfo", EmployeeInfo);
                        var response = await apiHttpClient.GetFromJsonAsync<API.Core.Response.JsonResponse>(httpresponse);
                        if (response?.IsSuccess == true)
                        {
                            // Update PKID only if achievable
                            if (DetailDataInfo != null && response.Data != null && response.Data is long)
                            {
                                // Taken only when Data is a long; any other type leaves PKID
                                // unchanged.
                                DetailDataInfo.PKID = Convert.ToInt64(response.Data);
                            }

                            if (DetailFormWithEditBtn == true)
                            {
                                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
                            }
                            // Non-short-circuit OR of two bools. With DetailFormWithEditBtn false
                            // and Right_Editable true, the result is false and the form stays
                            // editable after saving.
                            IsReadOnly = DetailFormWithEditBtn | !((IFormDetail)this).Right_Editable;
                            ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;

                            // Only proceed with navigation if certain conditions are met
                            if (DetailFormWithEditBtn &&
                                EmployeeInfo?.BaseInfo?.EmployeeID != 0 &&
                                ((EmployeeOriginalInfo?.BaseInfo?.Name != EmployeeInfo?.BaseInfo?.Name &&
                                  EmployeeOriginalInfo?.BaseInfo?.Prename != EmployeeInfo?.BaseInfo?.Prename) ||
                                 Reload))
                            {
                                var url = $"/{(int)ConnectedNodeType.Employee}/{EmployeeInfo?.BaseInfo?.EmployeeID}";
                                // forceLoad true makes the browser fully load the employee page,
                                // built from the node-type number and the employee id.
                                Navigation.NavigateTo(url, true);
                            }
                            else
                            {
                                // The new snapshot makes the next change check and cancel compare
                                // against the saved state.
                                EmployeeOriginalInfo = DataHelper.DeepClone<EmployeeFullInfoIOModel>(EmployeeInfo);
                            }

                            return TypeOfStoreResult.Yes;
                        }
                        else
                        {
                            // A duplicate only sets the warning text; the form stays editable so
                            // the user can correct the data.
                            if (response != null && response.ErrorCode == API.Core.Enums.ErrCodes.Duplicate)
                            {
                                warningDescription = ADMasterDataRESX.DuplicateEmployee;
                            }
                            else if (response != null && response.ErrorCode == API.Core.Enums.ErrCodes.UnAuthorized)
                            {
                                // Removes the token from browser localStorage before the forced
                                // load of the login redirect page.
                                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                                Navigation.NavigateTo("/redirectToLogin", true);
                            }
                            else
                            {
                                ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;
                                IsReadOnly = true;
                                await PopupMessageBox.ShowError(httpresponse, response?.Message);
                            }
                        }
                    }
                    // Reached when the move was refused or the save failed.
                    return TypeOfStoreResult.No;
                }
                else
                {
                    return TypeOfStoreResult.NoDataChanged;
                }
            }
            return TypeOfStoreResult.No;
        }

        public async Task<TypeOfCancelResult> Cancel()
        {
            // The cascading warning component compares the current and original models and decides
            // the cancel result.
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(EmployeeInfo, EmployeeOriginalInfo);
        }

        #endregion "EventHandler"

        #region "CascadingParameter"

        #region EditFormWarningDataChanged
        [CascadingParameter]
        private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
        #endregion EditFormWarningDataChanged

        #endregion "CascadingParameter"

        #region OnParametersSetAsync

        protected override Task OnInitializedAsync()
        {
            // Removing this type name lets a newly created instance load again in
            // OnParametersSetAsync, even if an earlier instance had added it.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);

            }
            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            // Loads at most once per instance, because later parameter sets find the name already
            // listed. It also waits until RightsList has cascaded in.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                if (DetailFormWithEditBtn == true)
                {
                    this.MasterdataClassValue = ADMasterDataRESX.MasterdataClass_FixedHeight;
                }
                // Set before CheckRights, so DemoMode alone decides whether the edit button is
                // shown.
                ShowBtnEdit = !DetailDataInfo.DemoMode;
                await CheckRights();
                // Read-only if any one condition holds: edit-button mode, no edit right, or
                // DemoMode.
                IsReadOnly = DetailFormWithEditBtn | !((IFormDetail)this).Right_Editable | DetailDataInfo.DemoMode;

                // With no PKID there is nothing to fetch; EmployeeInfo stays null and Store
                // returns No.
                if (DetailDataInfo.PKID != null)
                {
                    if (DetailFormWithEditBtn == true)
                    {
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { Visible = true });
                    }

                    var client = await apiHttpClient.GetAuthenticatedClient();
                    Task<HttpResponseMessage> httpresponse = client.GetAsync($"employee/GetFullInfo/{DetailDataInfo.PKID}");
                    JsonResponse<EmployeeFullInfoIOModel> response = await apiHttpClient.GetFromJsonAsync<JsonResponse<EmployeeFullInfoIOModel>>(httpresponse);

                    if (DetailFormWithEditBtn == true)
                    {
                        // Hides the panel by passing a new argument object without Visible set.
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    }

                    if (response?.IsSuccess == true)
                    {
                        EmployeeInfo = response.Data;
                        // The snapshot is taken right after loading, so any edit made afterwards
                        // counts as a change.
                        EmployeeOriginalInfo = DataHelper.DeepClone<EmployeeFullInfoIOModel>(EmployeeInfo);
                    }
                    else
                    {
                        if (response?.ErrorCode == API.Core.Enums.ErrCodes.UnAuthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            // On a failed load, the form is made read-only and the error popup is
                            // shown.
                            ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(httpresponse, response?.Message);
                        }
                    }
                }
            }
        }
        #endregion OnParametersSetAsync

        #region CheckRights
        /// <summary>
        /// Sets both right flags from whether two fixed numeric IDs appear in RightsList. It leaves
        /// the flags as they were when the list is null, and always completes synchronously.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(34);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(20);

            return Task.CompletedTask;
        }
        #endregion CheckRights
    }
}
