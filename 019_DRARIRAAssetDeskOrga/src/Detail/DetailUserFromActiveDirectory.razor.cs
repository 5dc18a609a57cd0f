/*
 * Shows a popup where the user searches Active Directory through the API, ticks rows in a grid,
 * picks user roles and stores the ticked people as user admins, within the licensed number of AD
 * users. ShowPopup resets the search, builds the grid settings on first use, loads the role list,
 * opens the popup and then waits on a TaskCompletionSource that PopupClosed completes with null.
 * Each API helper shares one lazily obtained HttpClient and handles replies the same way: on
 * success it keeps the data; on Unauthorized it deletes the stored access token and forces a
 * reload to the login page; otherwise it shows an error box. ButtonApplyClick loads employees and
 * license data once, re-reads the existing user admins on every click, and sends all accepted
 * users in one PUT.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.Http.Json;

using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.License;

namespace DRARIRA.AssetDesk.Orga.Detail
{
    public partial class DetailUserFromActiveDirectory : ComponentBase
    {
        private HttpClient _apiClient;
        /// <summary>
        /// Replaced on every ShowPopup call, so each caller waits on its own close rather than on
        /// an already completed task from an earlier opening.
        /// </summary>
        private TaskCompletionSource<string?> _taskCompletionSource = new();
        private DevExpress.Blazor.DxPopup? ADUser_Popup { get; set; }
        public async Task<string?> ShowPopup()
        {
            // A new source is needed because a completed TaskCompletionSource cannot be reset;
            // reusing the old one would make the await below return at once.
            _taskCompletionSource = new TaskCompletionSource<string?>();
            lstActiveDirectoryUserData = null;

            // A non-null gridSetting means the popup was opened before, so the grid exists and
            // must reload its data once the popup is shown again.
            bool reload = gridSetting == null ? false : true;
            if (gridSetting is null)
            {
                LoadGridSetting();
            }

            // Fetched anew on each opening; the other helpers only fetch a client when none is
            // held yet.
            _apiClient = await apiHttpClient.GetAuthenticatedClient(false);
            await LoadUserRoleList();

            await ADUser_Popup.ShowAsync();

            // The reload runs after ShowAsync so it acts on the grid that is now shown.
            if (reload && DxReportGridActiveDirectoryUser != null)
            {
                await DxReportGridActiveDirectoryUser.LoadDataFromAPI(false, false);
            }

            // Completes when the popup closes; PopupClosed sets the result to null.
            return await _taskCompletionSource.Task;
        }

        GridSetting gridSetting;
        private void LoadGridSetting()
        {
            // Built only once per component instance; OnGrid_EditModelSaving is wired so that
            // editing a cell, such as ticking IsChecked, re-evaluates whether Apply is enabled.
            gridSetting = new GridSetting()
            {
                // Needs this ID to store the settings of the Grid
                Name = "ListUserFromActiveDirectory",
                GridUISettingID = 901,
                OnCreateColumnSetting = CreateColumnSetting,
                OpenTreeBtn = false,
                GridEditMode = GridEditMode.EditCell,
                ShowGroupPanel = false,
                ShowSearchBox = false,
                AllowPrintAndExport = false,
                OnGrid_EditModelSaving = Grid_EditModelSaving,
            };
        }

        /// <summary>
        /// Creates the column list from the grid data and adds the columns in display order, with
        /// the tick column IsChecked first and 150px wide; the OU caption is a literal rather than
        /// a resource text.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, Object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, Object lstUserDefInfosSettingIOModel = null)
        {
            var lstGridSettingColumns = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            lstGridSettingColumns.Add("IsChecked", ADOrgaRESX.Add, true, null, "150px", false);
            lstGridSettingColumns.Add("Name", ADOrgaRESX.Name, true);
            lstGridSettingColumns.Add("Prename", ADOrgaRESX.Prename, true);
            lstGridSettingColumns.Add("UserName", ADOrgaRESX.UserName, true);
            lstGridSettingColumns.Add("OU", "OU", true);

            lstGridSettingColumns.Add("Phone", ADOrgaRESX.Phone, true);
            lstGridSettingColumns.Add("Fax", ADOrgaRESX.Fax, true);
            lstGridSettingColumns.Add("Mobile", ADOrgaRESX.Mobile, true);
            lstGridSettingColumns.Add("Email", ADOrgaRESX.Email, true);

            return lstGridSettingColumns.LstGridColumnSetting;
        }

        // User Admin
        // ***********
        private List<UserRoleIOModel> UserRoles { get; set; }
        /// <summary>
        /// Set from the role selector; every user stored by ButtonApplyClick receives this same
        /// role set.
        /// </summary>
        public IEnumerable<UserRoleIOModel> SelectedUserRoles { get; set; }

        private async Task LoadUserRoleList()
        {
            _apiClient ??= (await apiHttpClient.GetAuthenticatedClient(false));

            var response = await _apiClient.GetAsync("UserRole");

            // A null reply fails both checks and falls into the error branch.
            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserRoleIOModel>>>(response);
            if (jsonResponse?.IsSuccess == true)
            {
                UserRoles = jsonResponse.Data;                
            }
            else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
            {
                // The token is removed before the forced navigation, since the full reload
                // discards this component.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);
            }
        }

        /// <summary>
        /// The message box, loading panel and toast callbacks come from an enclosing component.
        /// </summary>
        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [CascadingParameter] EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Reference to the grid, reloaded by ShowPopup when the popup is reopened.
        /// </summary>
        DRARIRADxReportGridTValue<ActiveDirectoryUserDataResponseModel>? DxReportGridActiveDirectoryUser { get; set; }

        // Searching for Active Directory Users
        // ************************************
        private List<ActiveDirectoryUserDataResponseModel>? lstActiveDirectoryUserData { get; set; }
        /// <summary>
        /// Empty or null text requests the endpoint without a suffix; otherwise the text is
        /// appended as a path segment.
        /// </summary>
        private string SearchText { get; set; }

        protected async Task OnKeyUp(KeyboardEventArgs e)
        {
            // Only the Enter key starts a search; other keys only update the text.
            if (e.Key == "Enter")
            {
                await OnSearchActiveDirectoryUser();
            }
        }


        private async Task OnSearchActiveDirectoryUser()
        {
            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { Visible = true });

            _apiClient ??= (await apiHttpClient.GetAuthenticatedClient(false));
            var response = await _apiClient.GetAsync(SearchText != null && SearchText != string.Empty ? "UserAdmin/GetActiveDirectoryUser/" + SearchText : "UserAdmin/GetActiveDirectoryUser");

            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<ActiveDirectoryUserDataResponseModel>>>(response);
            if (jsonResponse?.IsSuccess == true)
            {
                lstActiveDirectoryUserData = jsonResponse.Data;
                // Re-renders so the grid shows the new result list.
                await InvokeAsync(StateHasChanged);
            }
            else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);
            }            

            // Passing arguments without Visible = true hides the loading panel shown at the start.
            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
        }


        /// <summary>
        /// Loaded only when LstEmployee is still null; used to link new user admins to an employee
        /// with the same ADguid.
        /// </summary>
        private async Task LoadEmployeeList()
        {
            _apiClient ??= (await apiHttpClient.GetAuthenticatedClient(false));

            var response = await _apiClient.GetAsync("Employee");

            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<EmployeeIOModel>>>(response);
            if (jsonResponse?.IsSuccess == true)
            {
                LstEmployee = jsonResponse.Data;
            }
            else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);
            }

        }

        private List<EmployeeIOModel> LstEmployee;

        private LicenseDataManagerAssetDesk LicenseInfo;

        /// <summary>
        /// Loaded only when LicenseInfo is null; if loading fails, LicenseInfo stays null and
        /// ButtonApplyClick skips all license checks.
        /// </summary>
        private async Task LoadLicenseInfo()
        {
            _apiClient ??= (await apiHttpClient.GetAuthenticatedClient(false));

            var response = await _apiClient.GetAsync("AssetDeskLicense/GetInfo");

            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<LicenseDataManagerAssetDesk>>(response);
            if (jsonResponse?.IsSuccess == true)
            {
                LicenseInfo = jsonResponse.Data;
            }
            else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);
            }

        }

        /// <summary>
        /// Returns null on any failure; callers then get a null user count and no existing match
        /// for any user.
        /// </summary>
        private async Task<List<UserAdminIOModel>> GetExistingUserAdmins()
        {
            _apiClient ??= (await apiHttpClient.GetAuthenticatedClient(false));

            var response = await _apiClient.GetAsync("UserAdmin");

            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserAdminIOModel>>>(response);
            if (jsonResponse?.IsSuccess == true)
            {
                return jsonResponse.Data;
            }
            else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);
            }

            return null;
        }
        private bool IsApplyEnabled { get; set; }

        /// <summary>
        /// Runs after a grid cell edit is saved, so ticking or unticking a row updates the Apply
        /// button.
        /// </summary>
        private void Grid_EditModelSaving(GridEditModelSavingEventArgs e)
        {
            SetIsApplyEnabled();
        }

        void OnValuesChangedHandler_UserRoles(IEnumerable<UserRoleIOModel> lstValues)
        {
            SelectedUserRoles = lstValues;
            SetIsApplyEnabled();
        }

        private void SetIsApplyEnabled()
        {
            // Apply needs at least one selected role and at least one ticked row; for example two
            // roles and zero ticked rows gives false.
            IsApplyEnabled = SelectedUserRoles != null && SelectedUserRoles.Count() > 0 && lstActiveDirectoryUserData?.Where(x => x.IsChecked).Any() == true;
        }

        private async Task ButtonApplyClick()
        {
            try
            {
                // A deferred query: it is evaluated again wherever it is enumerated, so it
                // reflects IsChecked at that moment.
                IEnumerable<ActiveDirectoryUserDataResponseModel> lstCheckedADUser = lstActiveDirectoryUserData?.Where(x => x.IsChecked);
                if (lstCheckedADUser != null && lstCheckedADUser.Any() == true)
                {
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { Visible = true });

                    if (LstEmployee == null)
                    {
                        await LoadEmployeeList();
                    }

                    if (LicenseInfo == null)
                    {
                        await LoadLicenseInfo();
                    }

                    // Read on every click rather than cached, so the count includes users stored
                    // by earlier clicks.
                    List<UserAdminIOModel> lstExistingUserAdmin = await GetExistingUserAdmins();
                    // Only admins with a non-empty ADguid count against the license; the count is
                    // null when the list could not be loaded.
                    int? existingUserCount = lstExistingUserAdmin?.Where(x => x.ADguid != null && x.ADguid != string.Empty).Count();
                    bool licenseExceeded = false;
                    List<UserAdminIOModel> lstUserAdminToStore = new List<UserAdminIOModel>();
                    string? msgBoxText = null;

                    foreach (ActiveDirectoryUserDataResponseModel user in lstCheckedADUser)
                    {
                        // Matches by ADguid or by user name and takes the first hit, so a user
                        // added without AD can be linked by name.
                        UserAdminIOModel existingUserAdmin = lstExistingUserAdmin?.Where(x => x.ADguid == user.ADguid || x.UserName == user.UserName).FirstOrDefault();
                        UserAdminIOModel userAdmin = existingUserAdmin ?? new UserAdminIOModel();

                        // && binds tighter than ||: the license is checked for a new user, or for
                        // a matched admin whose ADguid is empty and so gets linked now; a match
                        // whose non-empty ADguid differs skips the check and is updated.
                        if (existingUserAdmin == null || existingUserAdmin.ADguid != user.ADguid && (existingUserAdmin.ADguid == null || existingUserAdmin.ADguid == string.Empty))
                        {
                            // Check if licensed user are exceeded
                            // ************************************
                            if (!licenseExceeded && LicenseInfo != null)
                            {
                                // Limits are checked when the module is inactive, treated as demo,
                                // or active with a count above zero; an active module with no
                                // count or zero places no limit.
                                if (!(LicenseInfo.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDeskADLoaderUser)?.IsActive ?? false) ||
                                    LicenseInfo.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDeskADLoaderUser)?.GetPropertyValueInt(TypeOfLicenseProperty.Count) > 0)
                                {
                                    // Check for Demo License
                                    int? licenseCount = LicenseInfo.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDeskADLoaderUser)?.GetPropertyValueInt(TypeOfLicenseProperty.Count);
                                    if (!(LicenseInfo.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDeskADLoaderUser)?.IsActive ?? false))
                                    {
                                        // Demo mode allows five AD users.
                                        licenseCount = 5;
                                    }
                                    // Example: 4 existing with limit 5, two new users: the first
                                    // passes 4 >= 5 as false and raises the count to 5, the second
                                    // hits 5 >= 5. A null count never compares true.
                                    if (existingUserCount >= licenseCount)
                                    {
                                        licenseExceeded = true;
                                    }
                                }

                            }

                            // Once set, the flag stays set, so every later user needing a license
                            // is dropped, while already linked users are still updated.
                            if (licenseExceeded)
                            {
                                userAdmin = null;
                            }
                            else
                            {
                                // Counts the user just accepted; a null count stays null.
                                existingUserCount++;
                            }
                        }

                        if (userAdmin != null)
                        {
                            userAdmin.UserName = user.UserName;
                            userAdmin.ADguid = user.ADguid;
                            userAdmin.Description = user.Description;
                            // Stored as "Name, Prename".
                            userAdmin.UserFullName = user.Name + ", " + user.Prename;
                            userAdmin.InActive = false;

                            if (userAdmin.EmployeeID == null)
                            {
                                // Only fills an empty EmployeeID, so an existing link is kept.
                                userAdmin.EmployeeID = LstEmployee?.Where(x => x.ADguid == user.ADguid).FirstOrDefault()?.EmployeeID;
                            }

                            // Replaces whatever roles the admin had with the current selection.
                            userAdmin.UserRoles = SelectedUserRoles;

                            lstUserAdminToStore.Add(userAdmin);

                            // A new admin always sets the success text, overriding an earlier
                            // update text; the update text is only used when no text is set yet.
                            if (userAdmin.UserAdminID == 0)
                            {
                                msgBoxText = ADOrgaRESX.MsgBoxApplyUserSucessfully;
                            }
                            else if (msgBoxText == null)
                            {
                                msgBoxText = ADOrgaRESX.MsgBoxUserRoleUpdated;
                            }

                        }
                    }

                    if (lstUserAdminToStore.Count > 0)
                    {
                        _apiClient ??= (await apiHttpClient.GetAuthenticatedClient(false));

                        // The request task is not awaited here; that task is what the helper and,
                        // on failure, ShowError receive.
                        var response = _apiClient.PutAsJsonAsync("UserAdmin/StoreAsList", lstUserAdminToStore);

                        var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
                        // The loading panel is hidden before the toast or error is shown.
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                        if (jsonResponse?.IsSuccess == true)
                        {
                            // Unticking the stored rows keeps a second click from storing them
                            // again.
                            foreach (ActiveDirectoryUserDataResponseModel user in lstCheckedADUser)
                            {
                                user.IsChecked = false;
                            }

                            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { Text = msgBoxText, RenderStyle = DevExpress.Blazor.ToastRenderStyle.Info });

                            // With no row ticked any more, this disables Apply.
                            SetIsApplyEnabled();
                            await InvokeAsync(StateHasChanged);

                        }
                        else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                        }
                        else
                        {
                            await PopupMessageBox.ShowError(response, jsonResponse?.Message);
                        }
                    }
                    else
                    {
                        // Nothing to store, for example when every ticked user exceeded the
                        // license, so only the panel is hidden.
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    }

                    // The warning comes after the accepted users were stored; XXX in the resource
                    // text is replaced by the limit.
                    if (licenseExceeded && LicenseInfo != null)
                    {
                        string msg;
                        if (!(LicenseInfo.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDeskADLoaderUser)?.IsActive ?? false))
                        {
                            msg = ADOrgaRESX.MsgBoxADLoaderDemoUser.Replace("XXX", "5");
                        }
                        else
                        {
                            // The licensed count is inserted; if the module or count is missing
                            // the placeholder becomes empty.
                            msg = ADOrgaRESX.MsgBoxADLoaderLicenseFullUser.Replace("XXX", LicenseInfo.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetDeskADLoaderUser)?.GetPropertyValueInt(TypeOfLicenseProperty.Count).ToString());
                        }

                        await PopupMessageBox.ShowWarning(msg);
                    }

                    lstUserAdminToStore = null;
                    msgBoxText = null;
                }

                lstCheckedADUser = null;
            }
            catch (Exception ex)
            {
                // Any exception is logged, the loading panel hidden and the message shown together
                // with the log file name.
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskOrga.LOGFILE.LogFileName);
            }

        }

        private async Task ButtonCancelClick()
        {
            // Closing the popup raises PopupClosed, which releases the caller awaiting ShowPopup.
            await ADUser_Popup.CloseAsync();
        }

        private void PopupClosed(DevExpress.Blazor.PopupClosedEventArgs arg)
        {
            // TrySetResult does not throw if the task was already completed by an earlier close.
            _taskCompletionSource.TrySetResult(null);

        }
    }
    }
