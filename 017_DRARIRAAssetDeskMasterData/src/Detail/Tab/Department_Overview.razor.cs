/*
 * Shows and edits one department's name, leader, cost center, company code and description inside
 * a detail form, loading the record from the web API and saving it back. OnParametersSetAsync
 * checks rights, picks read-only mode and fetches the record once per form visit, keeping a
 * deep-cloned snapshot beside the bound copy. BuildRenderTree binds the input controls straight to
 * the bound copy, and Store, Cancel and Cancel_Click compare against or restore from the snapshot.
 * When DetailFormWithEditBtn is set the component draws its own Edit, Save and Cancel buttons;
 * otherwise read-only mode follows rights and demo mode, and Store and Cancel are public for a
 * caller to drive.
 */
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab
{
    public class Department_Overview : ComponentBase, IFormDetail
    {
        /// <summary>
        /// Text of the red warning box drawn under the fields. Store clears it on every call and
        /// sets it only when the API answers with error code 630; Cancel_Click also clears it. Null
        /// or empty hides the box.
        /// </summary>
        private string warningDescription;

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        [Parameter] public bool DetailFormWithEditBtn { get; set; }

        /// <summary>
        /// The copy bound to the input controls and sent by Store. The controls' change callbacks
        /// write into it directly, so it holds unsaved edits.
        /// </summary>
        private DepartmentFullInfoIOModel DepartmentInfo { get; set; }
        /// <summary>
        /// Deep-cloned snapshot of the last loaded or saved state. It has to be a separate clone:
        /// if it shared references with DepartmentInfo, edits would change both, and the change
        /// checks in Store and Cancel would never see a difference.
        /// </summary>
        private DepartmentFullInfoIOModel DepartmentOriginalInfo { get; set; }

        /// <summary>
        /// Supplied by a cascading value. While it is null, OnParametersSetAsync loads nothing and
        /// CheckRights sets no rights, so the form renders empty.
        /// </summary>
        [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }
        /// <summary>
        /// Starts true so the controls stay locked until OnParametersSetAsync has decided the mode.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;
        private bool ShowBtnEdit { get; set; }
        /// <summary>
        /// CSS class for the field grid. It switches to the fixed-height variant when the component
        /// shows its own buttons.
        /// </summary>
        private string MasterdataClassValue = ADMasterDataRESX.MasterdataClass_VariableHeight;
        /// <summary>
        /// Extra class on the Name label. Store passes it by ref to the validation helper so the
        /// helper can restyle the label when the name is missing.
        /// </summary>
        private string css_Name = "text-black";

        protected override async Task OnInitializedAsync()
        {
            // Removing this component's type name on first init lets OnParametersSetAsync load
            // data again for a new instance, even if an earlier instance left the name in the
            // shared list.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // The type name in LstNotReload acts as a load-once flag. Later parameter updates find
            // it and skip the reload, so unsaved edits in DepartmentInfo are not overwritten.
            // Nothing happens until RightsList has arrived.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && DetailDataInfo.LstNotReload.Contains(GetType().Name) == false)
            {
                DetailDataInfo.LstNotReload.Add(GetType().Name);
                if (DetailFormWithEditBtn)
                {
                    MasterdataClassValue = ADMasterDataRESX.MasterdataClass_FixedHeight;
                }

                ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);
                // CheckRights must run before IsReadOnly is computed, because it sets
                // Right_Editable. Example: with its own buttons the form always opens read-only;
                // without them, a rights list lacking 50, or demo mode, also gives read-only.
                await CheckRights();
                IsReadOnly = DetailFormWithEditBtn || !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode;
                // With no PKID nothing is fetched, and BuildRenderTree works on an empty model it
                // creates itself.
                if (DetailDataInfo.PKID != null)
                {
                    //Load data from WEB API
                    if (DetailFormWithEditBtn)
                    {
                        // The loading panel is shown and hidden only in the own-buttons layout.
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });
                    }
                    var httpClient = await apiHttpClient.GetAuthenticatedClient();
                    // The request task is not awaited here. It is handed to
                    // apiHttpClient.GetFromJsonAsync, and the same task goes to ShowError if the
                    // call fails.
                    var responseMessage = httpClient.GetAsync($"department/GetFullInfo/{DetailDataInfo.PKID}");
                    var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<DepartmentFullInfoIOModel>>(responseMessage);

                    if (DetailFormWithEditBtn)
                    {
                        // Default arguments are sent here, in contrast to the Visible = true call
                        // above.
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    }

                    // A null result counts as failure.
                    if (result?.IsSuccess ?? false)
                    {
                        DepartmentInfo = result.Data;
                        DepartmentOriginalInfo = DataHelper.DeepClone(DepartmentInfo);
                    }
                    else
                    {
                        // Unauthorized goes to the login redirect. Any other failure, including a
                        // null result, locks the form and shows the error popup with the request
                        // task and the server message, if there is one.
                        if (result != null && result.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            //Unauthorized
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            // Passing true forces a full page load rather than in-app navigation;
                            // this happens after the token has been removed from browser
                            // localStorage.
                            Navigation.NavigateTo("/redirectToLogin",true);
                        }
                        else
                        {
                            ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);
                            IsReadOnly = true;
                            await PopupMessageBox.ShowError(responseMessage, result?.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the read-only Company code box in step with the chosen cost center; a null
        /// selection clears it. Only CompanyCodeFullName changes here, since ValueChanged sets
        /// CostCenterID separately.
        /// </summary>
        private void OnSelectedItemChangedHandler_CostCenter(CostCenterSelectListItem value)
        {
            if (DepartmentInfo != null)
            {
                if (DepartmentInfo.CompanyCodeFullName != value?.CompanyCodeFullName)
                {
                    DepartmentInfo.CompanyCodeFullName = value?.CompanyCodeFullName;
                }
            }
        }

        /// <summary>
        /// Unlocks the fields and hides Edit, so BuildRenderTree shows Save and Cancel instead.
        /// </summary>
        private void Edit_Click()
        {
            IsReadOnly = false;
            ShowBtnEdit = false;
        }

        /// <summary>
        /// Discards edits by replacing the bound copy with a fresh clone of the snapshot. Cloning
        /// again leaves the snapshot untouched for the next cancel.
        /// </summary>
        private void Cancel_Click()
        {
            warningDescription = string.Empty;
            IsReadOnly = true;
            ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);
            DepartmentInfo = DataHelper.DeepClone(DepartmentOriginalInfo);
        }

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Any result except StoreError refreshes the snapshot, including NothingToStore, where the
        /// two copies already match.
        /// </summary>
        private async Task Save_Click()
        {
            var storeResult = await Store();
            if (storeResult != TypeOfStoreResult.StoreError)
            {
                DepartmentOriginalInfo = DataHelper.DeepClone(DepartmentInfo);
            }
        }

        /// <summary>
        /// Returns NothingToStore when no property differs from the snapshot, StoreError when
        /// validation or the request fails, and StoreOk after a successful PUT. The change check
        /// comes first, so an unchanged record is never validated or sent.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            warningDescription = String.Empty;
            //Check if something is to update
            if (DataIsChangedHelper.HasPropItemChanged(DepartmentInfo, DepartmentOriginalInfo) == false)
            {
                return TypeOfStoreResult.NothingToStore;
            }

            #region validate
            StringBuilder sbError = new StringBuilder();
            // Only the department name is required. A null or whitespace name adds the Name label
            // text to sbError.
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(DepartmentInfo?.BaseInfo.DepartmentName), ADMasterDataRESX.Name, ref css_Name, sbError);
            if (sbError.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", sbError.ToString(), DRARIRAPopupMessageBox.ButtonOk);
                return TypeOfStoreResult.StoreError;
            }
            #endregion

            var httpClient = await apiHttpClient.GetAuthenticatedClient();
            // All of DepartmentInfo, BaseInfo and CompanyCodeFullName included, is sent as JSON.
            // As with the load, the task goes unawaited to the parsing helper.
            var responseMessage = httpClient.PutAsJsonAsync("department/StoreFullInfo", DepartmentInfo);
            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responseMessage);

            if (result?.IsSuccess == true)
            {
                //We need Id for saving UDF
                if (DetailDataInfo != null && result.Data != null && result.Data is long)
                {
                    // Only a boxed long is accepted; any other type leaves PKID as it was.
                    DetailDataInfo.PKID = Convert.ToInt64(result.Data);
                }

                if (DetailFormWithEditBtn)
                {
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
                    { ShowSavedDataSuccess = true });
                }

                // After a save the own-buttons layout returns to read-only; without it, the mode
                // follows Right_Editable alone.
                IsReadOnly = DetailFormWithEditBtn || !((IFormDetail)this).Right_Editable;
                ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);
                if (DetailFormWithEditBtn)
                {
                    // A renamed existing department triggers a full reload of a path built from
                    // its ID; otherwise only the snapshot is refreshed. Example: ID 12 renamed
                    // from A to B navigates to /7/12.
                    if (DepartmentInfo?.BaseInfo?.DepartmentID != 0 && DepartmentOriginalInfo?.BaseInfo?.DepartmentName != DepartmentInfo?.BaseInfo?.DepartmentName)
                    {
                        var urlRedirect = $"/7/{DepartmentInfo?.BaseInfo?.DepartmentID}";
                        Navigation.NavigateTo(urlRedirect,true);
                    }
                    else
                    {
                        DepartmentOriginalInfo = DataHelper.DeepClone(DepartmentInfo);
                    }
                }
                else
                {
                    DepartmentOriginalInfo = DataHelper.DeepClone(DepartmentInfo);
                }

                return TypeOfStoreResult.StoreOk;
            }

            // Error code 630 is shown inline as the DuplicateDepartment text instead of in a
            // popup, and IsReadOnly is left as it was, so the user can correct the entry.
            if (result != null && (int)result.ErrorCode == 630)
            {
                warningDescription = ADMasterDataRESX.DuplicateDepartment;
            }
            else
            {
                //Unauthorized
                if (result != null && result.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin",true);
                }
                else
                {
                    ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(responseMessage, result?.Message);
                }
            }

            return TypeOfStoreResult.StoreError;
        }

        [CascadingParameter]
        private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        /// <summary>
        /// Delegates to the cascading warning component, passing the bound copy and the snapshot,
        /// and returns its TypeOfCancelResult.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(DepartmentInfo, DepartmentOriginalInfo);
        }

        /// <summary>
        /// Sets editable when RightsList contains 50 and readable when it contains 122. With a null
        /// list both flags keep their current values. Runs synchronously and returns a completed
        /// task.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(50);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(122);
            return Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Creating empty models before any markup keeps the bound lambdas below from hitting
            // null while the record is still loading, has no PKID or failed to load.
            DepartmentInfo ??= new DepartmentFullInfoIOModel();
            DepartmentInfo.BaseInfo ??= new API.BLL.IOModels.GenerateFromClassic.DepartmentIOModel();

            // Without the readable right nothing is rendered at all, buttons included.
            if (((IFormDetail)this).Right_Readable)
            {
                // Each sequence number is fixed to its position so the renderer can diff frames.
                // The numbers must stay unique and constant when markup is added or moved.
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "px-2");
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", MasterdataClassValue);
                __builder.AddAttribute(4, "style", "overflow:auto");

                __builder.OpenElement(5, "label");
                __builder.AddAttribute(6, "class", "font-medium my-auto " + css_Name);
                __builder.AddAttribute(7, "for", "department-name");
                __builder.AddContent(8, ADMasterDataRESX.Name);
                __builder.AddContent(9, ":");
                __builder.CloseElement();
                __builder.OpenElement(11, "div");
                __builder.AddAttribute(12, "class", "col-span-3");
                __builder.OpenComponent<DRARIRATextBox>(13);
                __builder.AddComponentParameter(14, "Id", "department-name");
                __builder.AddComponentParameter(15, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(16, "Text", DepartmentInfo.BaseInfo.DepartmentName);
                // Each TextChanged or ValueChanged callback writes straight into DepartmentInfo,
                // and the Expression parameters point the control at the same member.
                __builder.AddComponentParameter(17, "TextChanged", EventCallback.Factory.Create<string>(this, value => DepartmentInfo.BaseInfo.DepartmentName = value));
                __builder.AddComponentParameter(18, "TextExpression", (Expression<Func<string>>)(() => DepartmentInfo.BaseInfo.DepartmentName));
                __builder.CloseComponent();
                __builder.CloseElement();

                __builder.OpenElement(20, "label");
                __builder.AddAttribute(21, "class", "font-medium my-auto");
                __builder.AddAttribute(22, "for", "department-leader");
                __builder.AddContent(23, ADMasterDataRESX.Leader);
                __builder.AddContent(24, ":");
                __builder.CloseElement();
                __builder.OpenElement(26, "div");
                __builder.AddAttribute(27, "class", "col-span-3");
                __builder.OpenComponent<DRARIRAComboBoxEmployee>(28);
                __builder.AddComponentParameter(29, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(30, "NullText", ADMasterDataRESX.Leader);
                __builder.AddComponentParameter(31, "Value", DepartmentInfo.BaseInfo.EmployeeID);
                __builder.AddComponentParameter(32, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => DepartmentInfo.BaseInfo.EmployeeID = value));
                __builder.AddComponentParameter(33, "ValueExpression", (Expression<Func<int?>>)(() => DepartmentInfo.BaseInfo.EmployeeID));
                __builder.CloseComponent();
                __builder.CloseElement();

                __builder.OpenElement(35, "label");
                __builder.AddAttribute(36, "class", "font-medium my-auto");
                __builder.AddAttribute(37, "for", "department-costcenter");
                __builder.AddContent(38, ADMasterDataRESX.CostCenterNameFull);
                __builder.AddContent(39, ":");
                __builder.CloseElement();
                // The cost center and company code controls are added without the col-span-3
                // wrapper used by the other fields.
                __builder.OpenComponent<DRARIRAComboBoxCostCenter>(41);
                __builder.AddComponentParameter(42, "ReadOnly", IsReadOnly);
                // SelectedItemChanged fills in the company code, while ValueChanged stores the
                // cost center ID.
                __builder.AddComponentParameter(43, "SelectedItemChanged", EventCallback.Factory.Create<CostCenterSelectListItem>(this, OnSelectedItemChangedHandler_CostCenter));
                __builder.AddComponentParameter(44, "Value", DepartmentInfo.BaseInfo.CostCenterID);
                __builder.AddComponentParameter(45, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => DepartmentInfo.BaseInfo.CostCenterID = value));
                __builder.AddComponentParameter(46, "ValueExpression", (Expression<Func<int?>>)(() => DepartmentInfo.BaseInfo.CostCenterID));
                __builder.CloseComponent();

                __builder.OpenElement(48, "label");
                __builder.AddAttribute(49, "class", "font-medium my-auto");
                __builder.AddAttribute(50, "for", "department-companyCode");
                __builder.AddContent(51, ADMasterDataRESX.CompanyCode);
                __builder.AddContent(52, ":");
                __builder.CloseElement();
                __builder.OpenComponent<DRARIRATextBox>(54);
                __builder.AddComponentParameter(55, "Id", "department-companyCode");
                // Always read-only, because OnSelectedItemChangedHandler_CostCenter derives this
                // value from the selected cost center.
                __builder.AddComponentParameter(56, "ReadOnly", true);
                __builder.AddComponentParameter(57, "Text", DepartmentInfo.CompanyCodeFullName);
                __builder.AddComponentParameter(58, "TextChanged", EventCallback.Factory.Create<string>(this, value => DepartmentInfo.CompanyCodeFullName = value));
                __builder.AddComponentParameter(59, "TextExpression", (Expression<Func<string>>)(() => DepartmentInfo.CompanyCodeFullName));
                __builder.CloseComponent();

                __builder.OpenElement(61, "label");
                __builder.AddAttribute(62, "class", "font-medium my-auto");
                __builder.AddAttribute(63, "for", "department-description");
                __builder.AddContent(64, ADMasterDataRESX.Description);
                __builder.AddContent(65, ":");
                __builder.CloseElement();
                __builder.OpenElement(67, "div");
                __builder.AddAttribute(68, "class", "col-span-3");
                __builder.OpenComponent<DRARIRATextBox>(69);
                __builder.AddComponentParameter(70, "Id", "department-description");
                __builder.AddComponentParameter(71, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(72, "Text", DepartmentInfo.BaseInfo.Description);
                __builder.AddComponentParameter(73, "TextChanged", EventCallback.Factory.Create<string>(this, value => DepartmentInfo.BaseInfo.Description = value));
                __builder.AddComponentParameter(74, "TextExpression", (Expression<Func<string>>)(() => DepartmentInfo.BaseInfo.Description));
                __builder.CloseComponent();
                __builder.CloseElement();

                // Rendered inside the field grid, spanning its columns, only when a warning text
                // is set.
                if (warningDescription != null && warningDescription != string.Empty)
                {
                    __builder.OpenElement(75, "div");
                    __builder.AddAttribute(76, "class", "col-start-1 col-end-5 m-32 border border-red-500 p-4 text-red-500");
                    __builder.AddContent(77, warningDescription);
                    __builder.CloseElement();
                }
                __builder.CloseElement();

                if (DetailFormWithEditBtn)
                {
                    __builder.OpenElement(78, "div");
                    __builder.AddAttribute(79, "class", "flex px-10 pb-6");
                    // Edit needs both the editable right and ShowBtnEdit. Edit_Click clears
                    // ShowBtnEdit, and the load, Cancel_Click and Store set it again based on demo
                    // mode.
                    if (ShowBtnEdit && ((IFormDetail)this).Right_Editable)
                    {
                        __builder.OpenComponent<DRARIRAButton>(80);
                        __builder.AddComponentParameter(81, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
                        __builder.AddComponentParameter(82, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
                        __builder.AddAttribute(83, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(84, ADMasterDataRESX.Edit)));
                        __builder.CloseComponent();
                    }
                    // Save and Cancel follow IsReadOnly, so they appear after Edit_Click and
                    // disappear when Store or Cancel_Click locks the form again.
                    if (!IsReadOnly)
                    {
                        __builder.OpenElement(85, "div");
                        __builder.AddAttribute(86, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                        __builder.OpenComponent<DRARIRAButton>(87);
                        __builder.AddComponentParameter(88, "CssClass", "fcsbtn-green rounded-lg text-xl");
                        __builder.AddComponentParameter(89, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Save_Click));
                        __builder.AddAttribute(90, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(91, ADMasterDataRESX.Save)));
                        __builder.CloseComponent();
                        __builder.OpenComponent<DRARIRAButton>(93);
                        __builder.AddComponentParameter(94, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                        __builder.AddComponentParameter(95, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
                        __builder.AddAttribute(96, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(97, ADMasterDataRESX.Cancel)));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
        }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// OnParametersSetAsync and Store declare local httpClient variables that shadow this
        /// property; their requests use the client obtained from apiHttpClient.
        /// </summary>
        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Provides the authenticated client and the JSON parsing for both the load request and the
        /// save request.
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
    }
}
