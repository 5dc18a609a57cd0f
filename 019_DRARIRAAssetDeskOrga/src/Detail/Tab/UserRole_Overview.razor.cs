/*
 * A Blazor detail tab that loads one user role by its key, shows the users allocated to it in a
 * grid, and lets the user add or remove those users and save the role. OnParametersSetAsync loads
 * only while this component's type name is absent from DetailDataInfo.LstNotReload, adding it
 * before loading. OnInitializedAsync removes that name so a newly created instance loads again.
 * Loading checks rights, fetches the role, deep-clones it as the baseline that Cancel and Store
 * compare against, reports IsSystem to the parent and builds the grid settings. The add and remove
 * buttons edit UserRoleInfo.AllocatedUsers in place, and Store sends the whole role with a PUT
 * only when it differs from the baseline.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using static DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public partial class UserRole_Overview : ComponentBase, IFormDetail
    {
        #region DependencyInjection

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;

        [Parameter] public FormDetailBaseData? DetailDataInfo { get; set; } = null!;
        [Inject] private NavigationManager Navigation { get; set; } = default!;
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;
        [Inject] private HttpClient httpClient { get; set; } = null!;
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        #endregion

        #region Fields

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        /// <summary>
        /// Starts read-only and stays so until loading finds the editable right outside demo mode.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        public string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;

        /// <summary>
        /// UserRoleInfo is the copy bound to the form and edited in place. UserRoleOriginalInfo is
        /// a deep clone taken right after loading and is only used for change detection.
        /// </summary>
        private UserRoleIOModel? UserRoleInfo { get; set; } = null!;
        private UserRoleIOModel? UserRoleOriginalInfo { get; set; } = null!;

        /// <summary>
        /// Value and ValueChanged form a two-way binding. Loading sets Value to the role's IsSystem
        /// flag and raises ValueChanged so the parent sees it.
        /// </summary>
        [Parameter] public bool Value { get; set; } = false;
        [Parameter] public EventCallback<bool> ValueChanged { get; set; }

        protected string? errorMessage;

        GridSetting gridSetting = null!;

        /// <summary>
        /// These rights members are explicit interface implementations, so the class reads and
        /// writes them through casts to IFormDetail.
        /// </summary>
        bool IFormDetail.Right_Editable { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        [CascadingParameter] List<int>? IFormDetail.RightsList { get; set; }
        private bool ShowBtnEdit { get; set; }

        /// <summary>
        /// Assigned users and a deep-cloned baseline, filled only by LoadGridData.
        /// </summary>
        private List<AllocatedUser> userAdminAssignedToUserRoles = new List<AllocatedUser>();
        private List<AllocatedUser> userAdminAssignedToUserRolesOriginal = new List<AllocatedUser>();

        /// <summary>
        /// Passed by ref to ValidateFieldHelper in Store, so validation can change the CSS class of
        /// the name field.
        /// </summary>
        private string css_Name = "text-black";

        private DRARIRADxReportGridTValue<AllocatedUser>? DxReportGridUserAdminAssignedToUserRole { get; set; } = null!;
        #endregion

        #region LoadData

        private void LoadGridSetting()
        {
            // The request URI puts the role key directly after "GetByUserRoleId", the same pattern
            // LoadGridData uses. With a null key the URI ends right after that text.
            gridSetting = new GridSetting()
            {
                Name = "ListUserAdminAssignedToUserRole",
                RequestUri = $"UserAdminToUserRole/GetByUserRoleId{DetailDataInfo?.PKID}",
                OnCreateColumnSetting = CreateColumnSetting,
                OpenTreeBtn = false,
                AllowPrintAndExport = false,
            };
        }

        private async Task LoadGridData()
        {
            // The GetAsync task is passed unawaited to the factory's GetFromJsonAsync, and the
            // same task object is later handed to ShowError on failure.
            var client = await apiHttpClient.GetAuthenticatedClient(false);
            var response = client.GetAsync($"UserAdminToUserRole/GetByUserRoleId{DetailDataInfo?.PKID}");
            var json = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AllocatedUser>?>>(response);

            if (json?.Data != null && json?.IsSuccess == true)
            {
                userAdminAssignedToUserRoles = json.Data;
                // If the clone comes back null, an empty list becomes the baseline, so the
                // baseline is never null.
                userAdminAssignedToUserRolesOriginal = DRARIRA.AssetDesk.API.BLL.Extentions.DataHelper.DeepClone<List<AllocatedUser>?>(userAdminAssignedToUserRoles) ?? new List<AllocatedUser>();
            }
            else
            {
                if (json != null && json.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // An unauthorized reply removes the stored access token from localStorage and
                    // forces a full page load of the login redirect route.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // On other failures, the edit button stays available outside demo mode, but
                    // the form is forced to read-only before the error popup opens.
                    ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(response, json?.Message);
                }
            }
        }

        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            var lst = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            // Four columns at 20% each use 80% of the grid width. The "IsActive" field takes the
            // InActive resource text as its caption.
            lst.Add("UserName", ADOrgaRESX.Name, true, null, "20%");
            lst.Add("CompleteName", ADOrgaRESX.CompleteName, true, null, "20%");
            lst.Add("Description", ADOrgaRESX.Description, true, null, "20%");
            lst.Add("IsActive", ADOrgaRESX.InActive, true, null, "20%");

            return lst.LstGridColumnSetting;
        }

        protected override async Task OnInitializedAsync()
        {
            // Clearing the mark means the first parameter pass after this instance is created will
            // load data, even if an earlier instance had set it.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Nothing loads until the cascaded RightsList arrives. Once loading begins, the name
            // added to LstNotReload blocks later parameter updates from reloading and overwriting
            // edits.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == false)
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);

                ShowBtnEdit = DetailDataInfo.DemoMode == false;

                // Rights must be checked before IsReadOnly, because IsReadOnly reads
                // Right_Editable.
                await CheckRights();

                // Read-only unless the editable right is present and demo mode is off. The |
                // operator evaluates both bool sides, which gives the same result as ||.
                IsReadOnly = ((IFormDetail)this).Right_Editable == false | DetailDataInfo.DemoMode == true;

                if (DetailDataInfo.PKID != null)
                {
                    var client = await apiHttpClient.GetAuthenticatedClient(false);
                    var response = client.GetAsync($"UserRole/{DetailDataInfo.PKID}");
                    var json = await apiHttpClient.GetFromJsonAsync<JsonResponse<UserRoleIOModel?>>(response);

                    if (json?.IsSuccess == true)
                    {
                        UserRoleInfo = json.Data;
                        // The clone is taken before any edits, so Cancel and Store compare later
                        // changes against the server state.
                        UserRoleOriginalInfo = DRARIRA.AssetDesk.API.BLL.Extentions.DataHelper.DeepClone<UserRoleIOModel>(UserRoleInfo);

                        if (UserRoleInfo != null)
                        {
                            // Value is only updated when the role data is not null. A successful
                            // reply with null data still builds the grid settings.
                            Value = UserRoleInfo.IsSystem;
                            await ValueChanged.InvokeAsync(Value);
                        }

                        LoadGridSetting();
                    }
                    else
                    {
                        if (json != null && json.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(response, json?.Message);
                        }
                    }
                }
                else
                {
                    // A new role lists the members added to it as well.
                    LoadGridSetting();
                }
            }
        }
        #endregion
        /// <summary>
        /// This is the cascaded component that Cancel uses to compare the current role with its
        /// baseline.
        /// </summary>
        [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; } = null!;

        #region Popup

        /// <summary>
        /// This popup reference is assigned through the component's markup. While it is null,
        /// ButtonAddClick does nothing.
        /// </summary>
        private SearchUserAdmin UA_PopUp = null!;

        private async Task ButtonAddClick()
        {
            if (UA_PopUp != null)
            {
                var res = await UA_PopUp.ShowPopup();

                if (res != null && res.Count > 0)
                {
                    // The role is created on demand so users can be added even if loading produced
                    // no data.
                    UserRoleInfo ??= new UserRoleIOModel();
                    if (UserRoleInfo != null && UserRoleInfo.AllocatedUsers == null)
                    {
                        UserRoleInfo.AllocatedUsers = new List<AllocatedUser>();
                    }

                    foreach (var item in res)
                    {
                        // Adding skips duplicates by UserAdminID. If a user with ID 5 is already
                        // allocated, picking that user again adds nothing.
                        var fnd = UserRoleInfo?.AllocatedUsers?.Where(x => x.UserAdminID == item.UserAdminID).FirstOrDefault();

                        if (fnd == null)
                        {
                            UserRoleInfo?.AllocatedUsers?.Add(item);
                        }
                    }
                }
            }
        }

        private async Task ButtonRemoveClick()
        {
            try
            {
                // Does nothing when the grid reference is missing or no rows are selected.
                // Selected items that are not AllocatedUser are ignored.
                if (DxReportGridUserAdminAssignedToUserRole?.SelectedDataItems != null && DxReportGridUserAdminAssignedToUserRole.SelectedDataItems.Count > 0)
                {
                    List<AllocatedUser>? lstToRemove = new List<AllocatedUser>();

                    foreach (var data in DxReportGridUserAdminAssignedToUserRole.SelectedDataItems)
                    {
                        var sRow = data as AllocatedUser;
                        if (sRow != null)
                        {
                            lstToRemove.Add(sRow);
                        }
                    }

                    if (lstToRemove != null)
                    {
                        UserRoleInfo ??= new UserRoleIOModel();
                        if (UserRoleInfo != null && UserRoleInfo.AllocatedUsers == null)
                        {
                            UserRoleInfo.AllocatedUsers = new List<AllocatedUser>();
                        }

                        foreach (var item in lstToRemove)
                        {
                            // List.Remove drops the first element equal to the selected row. If no
                            // element is equal, it returns false and the list is left unchanged.
                            UserRoleInfo?.AllocatedUsers?.Remove(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the log file, and the popup shows its message with
                // the log file name.
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);

                await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskOrga.LOGFILE.LogFileName);
            }
        }
        #endregion

        #region Funktion
        /// <summary>
        /// Returns whatever the warning component decides after comparing the edited role with its
        /// baseline. This component's state is left unchanged.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(UserRoleInfo, UserRoleOriginalInfo);
        }

        /// <summary>
        /// Right 13 grants both editing and reading. Without it, both become false. When RightsList
        /// is null, both flags keep their previous values.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(13) ? true : false;
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(13) ? true : false;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns NoChangedDataFound when no property differs from the baseline. Returns Error on
        /// a validation or server failure, and OK after a successful PUT.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            errorMessage = string.Empty;
            if (DataIsChangedHelper.HasPropItemChanged(UserRoleInfo, UserRoleOriginalInfo))
            {
                StringBuilder? res = new StringBuilder();

                // The only validation is a non-blank UserRoleName. A null role also fails this
                // check, because the ?. operator yields null.
                ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(UserRoleInfo?.UserRoleName), ADOrgaRESX.Name, ref css_Name, res);

                if (res.Length > 0)
                {
                    await PopupMessageBox.Show("Asset.Desk WEB", res.ToString(), new string[] { ButtonOk });
                    return TypeOfStoreResult.Error;
                }

                var client = await apiHttpClient.GetAuthenticatedClient(false);
                var response = client.PutAsJsonAsync($"UserRole", UserRoleInfo);
                var json = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

                if (json?.IsSuccess == true)
                {
                    // A new key comes back in Data. PKID is updated only when Data is a long, so
                    // later loads use the saved role's key.
                    if (DetailDataInfo != null && json.Data != null && json.Data is long)
                        DetailDataInfo.PKID = Convert.ToInt64(json.Data);

                    // A successful save leaves the form editable only with the editable right.
                    // Demo mode is not checked here.
                    IsReadOnly = ((IFormDetail)this).Right_Editable == false;

                    return TypeOfStoreResult.OK;
                }
                else
                {
                    // Error code 641 sets errorMessage to the DuplicateUserRole text instead of
                    // opening a popup and leaves IsReadOnly unchanged. Then Error is returned.
                    if (json != null && (int)json.ErrorCode == 641)
                    {
                        errorMessage = ADOrgaRESX.DuplicateUserRole;
                    }
                    else
                    {

                        if (json != null && json.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(response, json?.Message);
                        }
                    }
                }

                return TypeOfStoreResult.Error;
            }

            return TypeOfStoreResult.NoChangedDataFound;
        }
        #endregion
    }
}
