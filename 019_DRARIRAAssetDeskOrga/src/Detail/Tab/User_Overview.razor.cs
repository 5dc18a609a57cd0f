/*
 * Shows and edits the overview tab of one user record. It loads the user and the selectable roles
 * from the API and saves changes back with a PUT. OnParametersSetAsync loads only once per tab
 * instance, guarded by this type's name in the shared DetailDataInfo.LstNotReload list. It
 * computes rights, fetches the roles, then fetches the user and keeps a deep clone as the baseline
 * for change checks. Store and Cancel compare UserInfo against that baseline, and both first drop
 * the AD link if the AD text was cleared. An Unauthorized error code on any call removes the
 * stored access token and reloads into the login redirect.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.JSInterop;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab {
    /// <summary>
    /// Form tab that the surrounding detail form drives through IFormDetail. The form calls Store
    /// and Cancel, and the tab's rights come from a cascaded RightsList.
    /// </summary>
    public class User_Overview : ComponentBase, IFormDetail {

        /// <summary>
        /// Shared with the host form. It carries PKID (null for a new user), DemoMode and the
        /// LstNotReload marker list, and Store writes a newly assigned PKID back into it.
        /// </summary>
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Raised with the user's role list after the user has loaded and whenever the tag box
        /// selection changes, so the parent sees the current roles.
        /// </summary>
        [Parameter] public EventCallback<IEnumerable<UserRoleIOModel>> OnUserRoleChanged { get; set; }

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        /// <summary>
        /// Starts true so the fields stay locked until rights are known. It is recomputed after
        /// rights load and after a successful save, and forced back to true by load or save
        /// failures.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;


        #region Localization

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }

        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Shown inline in a red box under the fields when non-empty. Store clears it first, then
        /// sets it for an empty role list or a duplicate user name.
        /// </summary>
        protected string errorMessage;

        private string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;

        #endregion Localization

        /// <summary>
        /// Display text of the read-only AD user input, kept apart from UserInfo.ADUsername.
        /// Clearing it with the cross button changes nothing in UserInfo until Store or Cancel
        /// turns an empty text into nulled AD fields.
        /// </summary>
        private string adUsernameText = string.Empty;

        /// <summary>
        /// Working copy that every editor binds to directly.
        /// </summary>
        private UserAdminIOModel UserInfo { get; set; }
        /// <summary>
        /// Deep clone of UserInfo taken right after a successful load. Store and Cancel compare
        /// against it to detect edits.
        /// </summary>
        private UserAdminIOModel UserOriginalInfo { get; set; }
        /// <summary>
        /// Explicit interface member, so the code reaches it through a cast to IFormDetail.
        /// OnParametersSetAsync does nothing while it is still null.
        /// </summary>
        [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// Removing the marker means a newly created instance always loads again, even if an
        /// earlier instance left its type name in the shared list.
        /// </summary>
        protected override async Task OnInitializedAsync() {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name)) {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync() {
            // The marker is added before any await. Later parameter passes, such as parent
            // re-renders, then skip reloading and do not overwrite the user's unsaved edits.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name)) {
                DetailDataInfo.LstNotReload.Add(GetType().Name);

                await CheckRights();
                // Editable only with the edit right and outside demo mode.
                IsReadOnly = !((IFormDetail)this).Right_Editable | DetailDataInfo.DemoMode;

                // The role list is fetched even when there is no PKID, so a new user also gets tag
                // box items.
                await LoadUserRoleList();

                // A new user has no PKID and is not fetched. BuildRenderTree then supplies an
                // empty UserAdminIOModel to bind to.
                if (DetailDataInfo.PKID is not null) {
                    try {
                        HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient();
                        // The request task is handed to the factory's GetFromJsonAsync rather than
                        // awaited here. The same task also goes to ShowError if the response is
                        // not a success.
                        Task<HttpResponseMessage> responseMessage = httpClient.GetAsync($"UserAdmin/{DetailDataInfo.PKID}");
                        JsonResponse<UserAdminIOModel> response = await apiHttpClient.GetFromJsonAsync<JsonResponse<UserAdminIOModel>>(responseMessage);
                        if (response?.IsSuccess == true) {
                            UserInfo = response.Data;
                            adUsernameText = UserInfo?.ADUsername ?? string.Empty;
                            // Turns an empty AD guid into null before the baseline is cloned.
                            // Example: a loaded user with ADguid "" and no AD name gets
                            // adUsernameText "", and Store then sets ADguid to null. Against a ""
                            // baseline that would count as a change on every save.
                            if (UserInfo?.ADguid != null) {
                                if (UserInfo?.ADguid == string.Empty) UserInfo.ADguid = null;
                            }
                            // The clone is taken after the normalisation above, so the baseline
                            // and UserInfo start out identical.
                            UserOriginalInfo = UserInfo.DeepClone();
                            await OnUserRoleChanged.InvokeAsync(UserInfo?.UserRoles);
                        }
                        else if (response != null && response.ErrorCode == ErrorCodes.Unauthorized) {
                            // Removes the token from the browser's localStorage through JS
                            // interop. The forced navigation then does a full page load of the
                            // login redirect.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else {
                            // Any other failed response locks the tab and shows the server's
                            // message in a popup.
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(responseMessage, response?.Message);
                        }
                    }
                    catch (Exception ex) {
                        // A failed load locks the tab and allows a later parameter pass to load again.
                        IsReadOnly = true;
                        DetailDataInfo.LstNotReload.Remove(GetType().Name);
                        await PopupMessageBox.Show("Asset.Desk WEB", ex.Message, [DRARIRAPopupMessageBox.ButtonOk]);
                    }
                }
            }
        }

        #region Popup
        /// <summary>
        /// Only clears the display text. The AD fields on UserInfo are nulled later, by Store or
        /// Cancel.
        /// </summary>
        private void OnRemoveADUserClick() {
            adUsernameText = string.Empty;
        }
        #endregion

        /// <summary>
        /// Runs in order: apply a cleared AD link, check for changes, validate the name, require at
        /// least one role, then PUT. It returns NoChanges, Error or Stored, and only a Stored
        /// result means the server accepted the data.
        /// </summary>
        public async Task<TypeOfStoreResult> Store() {
            errorMessage = string.Empty;

            // Example: the user clicks the cross, so the text is "" while UserInfo still has
            // ADguid "g1". Both AD fields become null, and the change check below then sees the
            // removed link as an edit.
            if (adUsernameText == string.Empty && UserInfo != null) {
                UserInfo.ADguid = null;
                UserInfo.ADUsername = null;
            }

            // Returns before any validation or request when nothing differs from the baseline, so
            // an untouched invalid record still reports NoChanges.
            if (!DataIsChangedHelper.HasPropItemChanged(UserInfo, UserOriginalInfo)) {
                return TypeOfStoreResult.NoChanges;
            }

            StringBuilder lstMessages = new StringBuilder();
            // Passes a true condition when the name is null or whitespace. css_Name goes in by
            // ref, so the helper can change the Name label's class and the message is collected in
            // lstMessages.
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(UserInfo?.UserName), ADOrgaRESX.Name, ref css_Name, lstMessages);

            // Any collected validation text is shown in one popup and the save stops without a
            // request.
            if (lstMessages.Length > 0) {
                await PopupMessageBox.Show("Asset.Desk WEB", lstMessages.ToString(), [DRARIRAPopupMessageBox.ButtonOk]);
                return TypeOfStoreResult.Error;
            }

            // An empty or null role list is rejected. The message appears inline through
            // errorMessage, not in a popup.
            if (UserInfo != null && (UserInfo?.UserRoles?.Count() ?? 0) == 0) {
                errorMessage = ADOrgaRESX.UserRoles_ErrorMsg;
                return TypeOfStoreResult.Error;
            }

            HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient();
            // The whole UserInfo, including any new passwords set by the password popup, is sent
            // as JSON to the same UserAdmin endpoint for new and existing users.
            Task<HttpResponseMessage> responseMessage = httpClient.PutAsJsonAsync("UserAdmin", UserInfo);
            JsonResponse response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responseMessage);
            if (response?.IsSuccess == true) {
                // Takes the returned key only when Data is a boxed long. Example: a new user is
                // saved and the server returns 42L, so PKID becomes 42.
                if (DetailDataInfo != null && response.Data != null && response.Data is long) {
                    DetailDataInfo.PKID = Convert.ToInt64(response.Data);
                }
                // After a successful save the lock follows the edit right again, which lifts a
                // lock set by an earlier failure.
                IsReadOnly = !((IFormDetail)this).Right_Editable;
                return TypeOfStoreResult.Stored;
            }
            // A duplicate user name is reported inline and leaves the tab editable, so the name
            // can be corrected and saved again.
            if (response != null && response.ErrorCode == ErrorCodes.UserNameExist) {
                errorMessage = ADOrgaRESX.DuplicateUser;
            } else if (response != null && response.ErrorCode == ErrorCodes.Unauthorized) {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else {
                // Other failures lock the tab and show the server message in a popup.
                IsReadOnly = true;

                await PopupMessageBox.ShowError(responseMessage, response?.Message);
            }

            // Every path that did not store, including the duplicate-name and unauthorized paths,
            // ends here.
            return TypeOfStoreResult.Error;
        }

        /// <summary>
        /// Cascaded from an ancestor. Cancel passes the working copy and the baseline to it.
        /// </summary>
        [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
        /// <summary>
        /// Applies the same AD clearing as Store first, so a cleared AD field counts as unsaved
        /// data. The decision is then left to CheckForDataChangedAsync.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel() {
            if (adUsernameText == string.Empty && UserInfo != null) {
                UserInfo.ADguid = null;
                UserInfo.ADUsername = null;
            }
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(UserInfo, UserOriginalInfo);
        }

        /// <summary>
        /// Both flags come from whether RightsList contains 13, so readable and editable are always
        /// equal here. A null list leaves both flags as they were, false by default, and then only
        /// the style block renders.
        /// </summary>
        public Task CheckRights() {
            if (((IFormDetail)this).RightsList == null) {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(13);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(13);

            return Task.CompletedTask;
        }

        #region dropdown field values
        // Die Property "UserRole" wird nachher bei dir Property "Items" des DRARIRATagBox zugewiesen
        private List<UserRoleIOModel> UserRoles { get; set; }
        /// <summary>
        /// Ignored while UserInfo is null. Otherwise it stores the tag box selection on the user
        /// and passes the same list to the parent.
        /// </summary>
        private void OnValuesChangedHandler_UserRoles(IEnumerable<UserRoleIOModel> lstValues) { ;
            if (UserInfo != null) {
                UserInfo.UserRoles = lstValues;
                OnUserRoleChanged.InvokeAsync(lstValues);
            }
        }

        /// <summary>
        /// Fills UserRoles for the tag box. On a failed response or an exception UserRoles keeps
        /// its previous value (null on the first load), and OnParametersSetAsync still goes on to
        /// load the user.
        /// </summary>
        private async Task LoadUserRoleList() {
            try {
                HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient();
                Task<HttpResponseMessage> responseMessage = httpClient.GetAsync("UserRole");
                JsonResponse<List<UserRoleIOModel>> response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserRoleIOModel>>>(responseMessage);
                if (response?.IsSuccess == true) {
                    UserRoles = response.Data;
                }
                else if (response != null && response.ErrorCode == ErrorCodes.Unauthorized) {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else {
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(responseMessage, response?.Message);
                }
            }
            catch (Exception ex) {
            }
        }

        #endregion

        #region css
        /// <summary>
        /// CSS class of the Name label. Validation in Store can replace it through the ref
        /// argument.
        /// </summary>
        private string css_Name = "text-black";

        #endregion

        #region UserPasswordPopup

        /// <summary>
        /// Set by the reference capture in BuildRenderTree. It stays null until the tab has
        /// rendered with the read right.
        /// </summary>
        private UserPasswordPopup userPsw_PopUp;
        /// <summary>
        /// Opens the password popup for the current user. A null result leaves the passwords
        /// untouched. Otherwise both the new password and the web password are copied into
        /// UserInfo, to be sent by the next Store.
        /// </summary>
        private async Task OpenPasswordPopup() {
            if (userPsw_PopUp != null && UserInfo != null) {
                UserPasswordPopup.UserPasswordModel userPasswordModel = await userPsw_PopUp.ShowPopup(UserInfo);
                if (userPasswordModel != null && UserInfo != null) {
                    UserInfo.UserPassword = userPasswordModel.NewPassword;
                    UserInfo.UserPasswordForWeb = userPasswordModel.NewWEBPassword;
                }
            }
        }

        #endregion

        #region SearchActiveDirectoryUsers

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, like the password popup.
        /// </summary>
        private SearchActiveDirectoryUsers ADU_PopUp;
        /// <summary>
        /// Copies the chosen AD guid and name into UserInfo and shows the name. If the chosen entry
        /// has a null UserName, the text becomes "", and Store or Cancel would then null both AD
        /// fields again.
        /// </summary>
        private async Task OpenSearchADUserPopup() {
            if (ADU_PopUp != null && UserInfo != null) {
                ActiveDirectoryUserDataResponseModel? retValue = await ADU_PopUp.ShowPopup();
                if (retValue != null) {
                    if (UserInfo != null) {
                        UserInfo.ADguid = retValue.ADguid;
                        UserInfo.ADUsername = retValue.UserName;
                    }
                    adUsernameText = retValue.UserName ?? string.Empty;
                }
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Added at the end of every render, even without the read right. It lays out the AD input
        /// as a grid of the text plus a 2.5rem cross button, and swaps the light and dark cross
        /// icon on hover.
        /// </summary>
        private const string StyleMarkup = @"<style>
    .dxbl-list-box-render-container > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content, 
    .dxbl-list-box > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content {
        overflow-anchor: none;
        font-size: larger;
    }

    .dxbl-row {
        display: inherit !important;
    }
    .aDUserTextBox{
        border: 1px solid lightgray;
        display: grid;
        grid-template-columns: 1fr 2.5rem;
        align-items: center;
    }
    .aDUserTextBox-input{
        padding: 0 0.5rem;
    }
    .aDUserTextBox-button{
        color: white;
        justify-items: center;
        text-align: center;
        padding-right: 3px;
        height: 100%;
        width: 100%;
    }
    .aDUserTextBox-button:hover{
        background-color: #d2d2d2;
        border-color: #d2d2d2;
        color: black;
        cursor: pointer;
    }

    .aDUserTextBox-buttonImage {
        background-image: url('../Images/Icons/cross-light.png');
        background-size: 17px;
        height:100%;
        width: 100%;
        background-position: center;
        background-repeat: no-repeat;
    }

    .aDUserTextBox-buttonImage:hover {
        background: url('../Images/Icons/cross-dark.png');
        background-size: 17px;
        height:100%;
        width: 100%;
        background-position: center;
        background-repeat: no-repeat;
    }
</style>";

        /// <summary>
        /// Hand-built markup with fixed sequence numbers. A null UserInfo is replaced with an empty
        /// model first, so the bindings have a target before the load finishes or for a new user.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            if (UserInfo == null) {
                UserInfo = new UserAdminIOModel();
            }

            // Without the read right only the style block is emitted: no fields, no error box and
            // no popups, so the popup references stay null.
            if (((IFormDetail)this).Right_Readable) {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "px-2");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", OrgaClassValue);
                builder.AddAttribute(4, "style", "overflow:auto; height: calc(100vh - 40rem) !important");

                RenderLabel(builder, 5, "font-medium my-auto " + css_Name, "user-name", ADOrgaRESX.Name);
                // The name is also locked when it is exactly "Administrator", so that account's
                // name can't be edited here.
                RenderTextBox(builder, 6, "user-name", IsReadOnly || UserInfo.UserName == "Administrator", UserInfo.UserName, value => UserInfo.UserName = value, () => UserInfo.UserName);

                RenderLabel(builder, 7, "font-medium my-auto", "user-completename", ADOrgaRESX.CompleteName);
                RenderTextBox(builder, 8, "user-completename", IsReadOnly, UserInfo.UserFullName, value => UserInfo.UserFullName = value, () => UserInfo.UserFullName);

                RenderLabel(builder, 9, "font-medium my-auto", "user-descr", ADOrgaRESX.Description);
                RenderTextBox(builder, 10, "user-descr", IsReadOnly, UserInfo.Description, value => UserInfo.Description = value, () => UserInfo.Description);

                RenderLabel(builder, 11, "font-medium my-auto", "user-phone", ADOrgaRESX.Phone);
                RenderTextBox(builder, 12, "user-phone", IsReadOnly, UserInfo.Phone, value => UserInfo.Phone = value, () => UserInfo.Phone);

                RenderLabel(builder, 13, "font-medium my-auto", "user-mail", ADOrgaRESX.Mail);
                RenderTextBox(builder, 14, "user-mail", IsReadOnly, UserInfo.Email, value => UserInfo.Email = value, () => UserInfo.Email);

                RenderLabel(builder, 15, "font-medium my-auto float-right", "user-employee", ADOrgaRESX.Employee);
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "col-span-3");
                // Employee picker bound to the nullable EmployeeID of the user.
                builder.OpenComponent<DRARIRAComboBoxEmployee>(18);
                builder.AddComponentParameter(19, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(20, "Value", UserInfo.EmployeeID);
                builder.AddComponentParameter(21, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => UserInfo.EmployeeID = value));
                builder.AddComponentParameter(22, "ValueExpression", (Expression<Func<int?>>)(() => UserInfo.EmployeeID));
                builder.CloseComponent();
                builder.CloseElement();

                RenderLabel(builder, 23, "font-medium my-auto float-right", "user-ADUsername", ADOrgaRESX.ADUser);
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "col-span-3 grid grid-cols-4 gap-x-4");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "col-span-3 text-2xl aDUserTextBox");
                // The input is read-only, so its text changes only through the AD search popup or
                // the cross button.
                builder.OpenElement(28, "input");
                builder.AddAttribute(29, "id", "user-ADUsername");
                builder.AddAttribute(30, "class", "text-2xl aDUserTextBox-input");
                builder.AddAttribute(31, "readonly", "readonly");
                builder.AddAttribute(32, "value", BindConverter.FormatValue(adUsernameText));
                // Standard Blazor binding for the value attribute. SetUpdatesAttributeName tells
                // the renderer that onchange updates "value", keeping the rendered value in sync.
                builder.AddAttribute(33, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => adUsernameText = value), adUsernameText));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "aDUserTextBox-button");
                builder.AddAttribute(36, "readonly", "readonly");
                // The cross clears the shown AD name. It has no read-only check of its own.
                builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRemoveADUserClick));
                builder.AddMarkupContent(38, "<div class=\"aDUserTextBox-buttonImage\"><img src=\"../Images/Icons/cross-light.png\" style=\"visibility: hidden;\"></div>");
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenComponent<DRARIRAButton>(39);
                // AD search is possible only while the tab is editable.
                builder.AddComponentParameter(40, "Enabled", !IsReadOnly);
                builder.AddComponentParameter(41, "Text", ADOrgaRESX.Search);
                builder.AddComponentParameter(42, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenSearchADUserPopup));
                builder.AddComponentParameter(43, "CssClass", "rounded-lg text-xl bg-greyLight");
                builder.CloseComponent();
                builder.CloseElement();

                RenderLabel(builder, 44, "font-medium my-auto", "user-userrole", ADOrgaRESX.UserRoles);
                builder.OpenElement(45, "div");
                builder.AddAttribute(46, "class", "col-span-3");
                // Items are all roles from LoadUserRoleList and Values are the user's roles,
                // matched by UserRoleID and shown by UserRoleName. Changes go through
                // OnValuesChangedHandler_UserRoles.
                builder.OpenComponent<DRARIRATagBox<UserRoleIOModel, UserRoleIOModel>>(47);
                builder.AddComponentParameter(48, "Items", UserRoles);
                builder.AddComponentParameter(49, "Values", UserInfo.UserRoles);
                builder.AddComponentParameter(50, "ValuesExpression", (Expression<Func<IEnumerable<UserRoleIOModel>>>)(() => UserInfo.UserRoles));
                builder.AddComponentParameter(51, "TextFieldName", "UserRoleName");
                builder.AddComponentParameter(52, "ValueFieldName", "UserRoleID");
                builder.AddComponentParameter(53, "ValuesChanged", EventCallback.Factory.Create<IEnumerable<UserRoleIOModel>>(this, OnValuesChangedHandler_UserRoles));
                builder.AddComponentParameter(54, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(55, "Columns", new RenderFragment(RenderUserRoleColumns));
                builder.CloseComponent();
                builder.CloseElement();

                RenderLabel(builder, 56, "font-medium my-auto", "user-deactivated", ADOrgaRESX.IsDeactivated);
                // Binds the InActive flag. The checkbox is disabled while the tab is locked.
                builder.OpenComponent<DRARIRACheckBox<bool>>(57);
                builder.AddComponentParameter(58, "Id", "user-deactivated");
                builder.AddComponentParameter(59, "Enabled", !IsReadOnly);
                builder.AddComponentParameter(60, "Checked", UserInfo.InActive);
                builder.AddComponentParameter(61, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => UserInfo.InActive = value));
                builder.AddComponentParameter(62, "CheckedExpression", (Expression<Func<bool>>)(() => UserInfo.InActive));
                builder.CloseComponent();

                // Two empty labels fill the label columns of the grid so the password button lines
                // up with the editors.
                builder.AddMarkupContent(63, "<label class=\"font-medium my-auto\" for=\"user-placeholder\"></label><label></label>");
                builder.OpenComponent<DRARIRAButton>(64);
                // The password button is enabled only when the user has no AD guid (null or
                // empty), whatever the lock state.
                builder.AddComponentParameter(65, "Enabled", (UserInfo?.ADguid ?? string.Empty) == string.Empty);
                builder.AddComponentParameter(66, "Text", ADOrgaRESX.Edit_Password);
                builder.AddComponentParameter(67, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenPasswordPopup));
                builder.AddComponentParameter(68, "CssClass", "fcsbtn-third rounded-lg text-xl");
                builder.CloseComponent();

                // Shown only for a non-empty errorMessage, spanning grid columns 1 to 5 under the
                // fields.
                if (errorMessage != null && errorMessage != string.Empty) {
                    builder.OpenElement(69, "div");
                    builder.AddAttribute(70, "class", "text-red-500 text-2xl col-start-1 col-end-5 m-auto p-4 border border-red-500 rounded-2xl p-2");
                    builder.AddAttribute(71, "style", "justify-items: center;");
                    builder.AddContent(72, errorMessage);
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();

                // The popups render outside the scrolling grid but inside the read-right branch.
                // Their captured references let the Open methods call ShowPopup.
                builder.OpenComponent<UserPasswordPopup>(73);
                builder.AddComponentReferenceCapture(74, value => userPsw_PopUp = (UserPasswordPopup)value);
                builder.CloseComponent();
                builder.OpenComponent<SearchActiveDirectoryUsers>(75);
                builder.AddComponentReferenceCapture(76, value => ADU_PopUp = (SearchActiveDirectoryUsers)value);
                builder.CloseComponent();
            }

            builder.AddMarkupContent(77, StyleMarkup);
        }

        /// <summary>
        /// The region makes the inner sequence numbers 0–4 local, so each call only needs one
        /// number from the caller. A colon is appended after the label text.
        /// </summary>
        private static void RenderLabel(RenderTreeBuilder builder, int sequence, string cssClass, string forId, string text) {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", cssClass);
            builder.AddAttribute(2, "for", forId);
            builder.AddContent(3, text);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps a DRARIRATextBox in a three-column cell. The setter and the expression give it a
        /// two-way binding to the given UserInfo property. Example: for the phone field,
        /// TextChanged writes UserInfo.Phone.
        /// </summary>
        private void RenderTextBox(RenderTreeBuilder builder, int sequence, string id, bool readOnly, string text, Action<string> setText, Expression<Func<string>> textExpression) {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-span-3");
            builder.OpenComponent<DRARIRATextBox>(2);
            builder.AddComponentParameter(3, "Id", id);
            builder.AddComponentParameter(4, "ReadOnly", readOnly);
            builder.AddComponentParameter(5, "Text", text);
            builder.AddComponentParameter(6, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
            builder.AddComponentParameter(7, "TextExpression", textExpression);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Dropdown columns of the role tag box: the role name under a fixed "Name" caption and the
        /// description under a localized caption.
        /// </summary>
        private void RenderUserRoleColumns(RenderTreeBuilder builder) {
            builder.OpenComponent<DxListEditorColumn>(0);
            builder.AddComponentParameter(1, "FieldName", "UserRoleName");
            builder.AddComponentParameter(2, "Caption", "Name");
            builder.CloseComponent();
            builder.OpenComponent<DxListEditorColumn>(3);
            builder.AddComponentParameter(4, "FieldName", "Description");
            builder.AddComponentParameter(5, "Caption", ADOrgaRESX.Description);
            builder.CloseComponent();
        }

        #endregion
    }
}
