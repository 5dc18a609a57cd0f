/*
 * Shows a user role's detail form as a Blazor component with a DevExpress tab control of seven tab
 * pages. Six are always rendered, and the contracts tab appears only when that license module is
 * active. Rendering captures each tab component into a field, and Store and Cancel walk those
 * fields in a fixed order, starting with the overview tab, and fold their results into one. The
 * overview tab's system-role flag and the rights tab's checkbox changes are held here and passed
 * down to the other tabs on the next render. The edit and read flags are set once per instance,
 * when the cascaded rights list first arrives, using the shared not-reload list in the detail data
 * as a guard.
 */
using System.Net.Http;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Orga.Detail.Tab;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using IFormDetail = DRARIRA.Controls.Classes.IFormDetail;



namespace DRARIRA.AssetDesk.Orga.Detail
{
    public class DetailUserRole: ComponentBase, IFormDetail
    {
        /// <summary>
        /// Shared detail state; its LstNotReload list is keyed by this component's type name to
        /// mark whether rights were already checked.
        /// </summary>
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }



        [Inject]
        private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Implemented explicitly, so this class reads these members only through a cast to
        /// IFormDetail; the cascaded list feeds CheckRights.
        /// </summary>
        [CascadingParameter]
        List<int>? IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// Read during rendering to decide whether the contracts tab exists.
        /// </summary>
        [CascadingParameter]
        public LicenseDataManagerAssetDesk LicenseData { get; set; } = null!;

        /// <summary>
        /// Each tab field is assigned only by a reference capture in BuildRenderTree, so it stays
        /// null until that tab has rendered or when the tab is not rendered at all; Store and
        /// Cancel check every field for null.
        /// </summary>
        private UserRole_Rights userRole_Rights = null!;
        private UserRole_CompanyCode userRole_CompanyCode = null!;
        private UserRole_Groups userRole_Groups = null!;
        private UserRole_Overview userRole_Overview = null!;
        private UserRole_ObjectType userRole_ObjectType = null!;
        private UserRole_UserDefinedFields userRole_UserDefinedFields = null!;
        private UserRole_Contract userRole_Contract = null!;
        /// <summary>
        /// Clearing the type name here means the next OnParametersSetAsync runs CheckRights again
        /// for this new instance, even if an earlier instance had already marked it.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            // Remove name because changing tabs creates new copmponent at current implementation
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;
            // Returning before the name is added lets a later parameter update that carries the
            // cascaded rights list still run the check.
            if (((IFormDetail)this).RightsList == null)
                return;
            // A name already in the list means this instance has checked its rights, so later
            // parameter updates skip the work.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            await CheckRights();
        }


        /// <summary>
        /// Without a cascading value this stays a default callback, and invoking it does nothing.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; } = new EventCallback<DRARIRAToastNotificationArguments>();

        public async Task<TypeOfStoreResult> Store()
        {
            // Starts as Error and takes the first result that is not Error; later tab results
            // never replace it, but an Error of any later tab makes the combined result Error.
            // An Overview Error (a missing or taken name) ends the store, so the form stays open
            // with its message.
            TypeOfStoreResult resultState = TypeOfStoreResult.Error;
            // Collects an Error from any tab after the overview, so the combined result is forced
            // to Error only after every tab has had its chance to store.
            bool tabFailed = false;
            if (userRole_Overview != null)
            {
                TypeOfStoreResult loopResult = await userRole_Overview.Store();
                if (loopResult == TypeOfStoreResult.Error)
                    return loopResult;
                if (resultState == TypeOfStoreResult.Error)
                    resultState = loopResult;
            }

            if (userRole_Rights != null)
            {
                TypeOfStoreResult loopResult = await userRole_Rights.Store();
                tabFailed |= loopResult == TypeOfStoreResult.Error;
                if (resultState == TypeOfStoreResult.Error)
                    resultState = loopResult;
            }
            if (userRole_CompanyCode != null)
            {
                TypeOfStoreResult loopResult = await userRole_CompanyCode.Store();
                tabFailed |= loopResult == TypeOfStoreResult.Error;
                if (resultState == TypeOfStoreResult.Error)
                    resultState = loopResult;
            }
            if (userRole_Groups != null)
            {
                // The groups tab is skipped only when the all-log-groups right is set and no
                // earlier tab has produced a non-Error result. For example, with no overview tab
                // and Error from both rights and company codes, groups is not stored; once an
                // earlier tab has succeeded, it is stored.
                if (!HasRightOnAllLogGroups || resultState != TypeOfStoreResult.Error)
                {
                    TypeOfStoreResult loopResult = await userRole_Groups.Store();
                    tabFailed |= loopResult == TypeOfStoreResult.Error;
                    if (resultState == TypeOfStoreResult.Error)
                        resultState = loopResult;
                }
            }
            if (userRole_ObjectType != null)
            {
                TypeOfStoreResult loopResult = await userRole_ObjectType.Store();
                tabFailed |= loopResult == TypeOfStoreResult.Error;
                if (resultState == TypeOfStoreResult.Error)
                    resultState = loopResult;
            }
            if (userRole_UserDefinedFields != null)
            {
                TypeOfStoreResult loopResult = await userRole_UserDefinedFields.Store();
                tabFailed |= loopResult == TypeOfStoreResult.Error;
                if (resultState == TypeOfStoreResult.Error)
                    resultState = loopResult;
            }
            if (userRole_Contract != null)
            {
                TypeOfStoreResult loopResult = await userRole_Contract.Store();
                tabFailed |= loopResult == TypeOfStoreResult.Error;
                if (resultState == TypeOfStoreResult.Error)
                    resultState = loopResult;
            }

            // Example: overview succeeds and rights returns Error. The result already holds the
            // overview value, and this step turns it into Error, so no success toast appears.
            if (tabFailed)
                resultState = TypeOfStoreResult.Error;

            // Only SuccessfullySaved raises the toast; any other non-Error result is returned
            // silently.
            if (resultState == TypeOfStoreResult.SuccessfullySaved)
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                {
                    ShowSavedDataSuccess = true
                });
               
            return resultState;
        }
        /// <summary>
        /// Each later tab is cancelled only while every earlier one reported SuccessfullyClosed, so
        /// the first other result stops the chain and is returned. With no overview tab the result
        /// stays Error and no tab is cancelled.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            TypeOfCancelResult resultStateOverview = TypeOfCancelResult.Error;
            if (userRole_Overview != null)
                resultStateOverview = await userRole_Overview.Cancel();

            if (resultStateOverview == TypeOfCancelResult.SuccessfullyClosed && userRole_Rights != null)
                resultStateOverview = await userRole_Rights.Cancel();

            if (resultStateOverview == TypeOfCancelResult.SuccessfullyClosed && userRole_CompanyCode != null)
                resultStateOverview = await userRole_CompanyCode.Cancel();

            if (resultStateOverview == TypeOfCancelResult.SuccessfullyClosed && userRole_Groups != null)
                resultStateOverview = await userRole_Groups.Cancel();

            if (resultStateOverview == TypeOfCancelResult.SuccessfullyClosed && userRole_ObjectType != null)
                resultStateOverview = await userRole_ObjectType.Cancel();

            if (resultStateOverview == TypeOfCancelResult.SuccessfullyClosed && userRole_UserDefinedFields != null)
                resultStateOverview = await userRole_UserDefinedFields.Cancel();

            if (resultStateOverview == TypeOfCancelResult.SuccessfullyClosed && userRole_Contract != null)
                resultStateOverview = await userRole_Contract.Cancel();

            return resultStateOverview;
        }
        /// <summary>
        /// Editable and readable are both taken from the same entry of the rights list, so they are
        /// always equal. A null list leaves both flags unchanged.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(13);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(13);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Set only by OnRightCheckChanged; both flags disable their tab and are passed into it as
        /// parameters.
        /// </summary>
        private bool HasRightOnAllCompanyCodes { get; set; } = false;
        private bool HasRightOnAllLogGroups { get; set; } = false;
        /// <summary>
        /// Called from the rights tab. Key 261 drives the company-code flag and key 6 drives the
        /// log-group flag, a null value counts as false, and other keys or a null key change
        /// nothing. The callback is created with this component as receiver, so each call
        /// re-renders it and the new flags reach the tabs.
        /// </summary>
        private void OnRightCheckChanged(KeyValuePair<int?, bool?> keyValuePair)
        {
            if (!keyValuePair.Key.HasValue)
                return;

            if (keyValuePair.Key.Value == 261)
                HasRightOnAllCompanyCodes = keyValuePair.Value ?? false;
            else if (keyValuePair.Key.Value == 6)
                HasRightOnAllLogGroups = keyValuePair.Value ?? false;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed constants, so the renderer can match tabs between
            // renders; the contracts tab keeps its numbers whether or not it is emitted.
            builder.OpenComponent<DxTabs>(0);
            builder.AddComponentParameter(1, "SizeMode", SizeMode.Large);
            // Asks the tab control to render every tab page, so each tab component and its
            // captured reference can exist before the user opens that tab.
            builder.AddComponentParameter(2, "RenderMode", TabsRenderMode.AllTabs);
            builder.AddComponentParameter(3, "style", "padding:0.2rem !important;");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<DxTabPage>(5);
                tabs.AddComponentParameter(6, "Text", ADOrgaRESX.General);
                tabs.AddComponentParameter(7, "TabIconUrl", "./Images/Icons/DetailTabs/Overview.png");
                tabs.AddComponentParameter(8, "CssClass", "tabPage");
                tabs.AddComponentParameter(9, "TabIconCssClass", "tabPageIcon");
                tabs.AddAttribute(10, "ChildContent", (RenderFragment)(page =>
                {
                    page.OpenElement(11, "div");
                    page.AddAttribute(12, "class", "my-2");
                    page.OpenComponent<UserRole_Overview>(13);
                    page.AddComponentParameter(14, "DetailDataInfo", DetailDataInfo);
                    // Two-way binding: the overview tab reports changes through ValueChanged,
                    // which stores the flag here and re-renders this component, passing the new
                    // value as IsSystemRole to every other tab.
                    page.AddComponentParameter(15, "Value", isSystemRole);
                    page.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => isSystemRole = value));
                    page.AddComponentReferenceCapture(17, reference => userRole_Overview = (UserRole_Overview)reference);
                    page.CloseComponent();
                    page.CloseElement();
                }));
                tabs.CloseComponent();
                tabs.AddMarkupContent(18, "\r\n    ");

                tabs.OpenComponent<DxTabPage>(19);
                tabs.AddComponentParameter(20, "Text", ADOrgaRESX.Rights);
                tabs.AddComponentParameter(21, "TabIconUrl", "./Images/Icons/DetailTabs/permission.png");
                tabs.AddComponentParameter(22, "CssClass", "tabPage");
                tabs.AddComponentParameter(23, "TabIconCssClass", "tabPageIcon");
                tabs.AddAttribute(24, "ChildContent", (RenderFragment)(page =>
                {
                    page.OpenElement(25, "div");
                    page.AddAttribute(26, "class", "my-2");
                    page.OpenComponent<UserRole_Rights>(27);
                    page.AddComponentParameter(28, "IsSystemRole", isSystemRole);
                    page.AddComponentParameter(29, "DetailDataInfo", DetailDataInfo);
                    // Checkbox changes in the rights tab arrive here and can enable or disable the
                    // company-code and groups tabs on the next render.
                    page.AddComponentParameter(30, "OnRightCheckChanged", EventCallback.Factory.Create<KeyValuePair<int?, bool?>>(this, OnRightCheckChanged));
                    page.AddComponentReferenceCapture(31, reference => userRole_Rights = (UserRole_Rights)reference);
                    page.CloseComponent();
                    page.CloseElement();
                }));
                tabs.CloseComponent();
                tabs.AddMarkupContent(32, "\r\n    ");

                tabs.OpenComponent<DxTabPage>(33);
                tabs.AddComponentParameter(34, "Text", RightRESX.CompanyCodes);
                tabs.AddComponentParameter(35, "TabIconUrl", "./Images/Icons/DetailTabs/statements.png");
                tabs.AddComponentParameter(36, "CssClass", "tabPage");
                tabs.AddComponentParameter(37, "TabIconCssClass", "tabPageIcon");
                // The tab is disabled while the role holds the right on all company codes; the
                // flag is also passed to the tab itself.
                tabs.AddComponentParameter(38, "Enabled", !HasRightOnAllCompanyCodes);
                tabs.AddAttribute(39, "ChildContent", (RenderFragment)(page =>
                {
                    page.OpenElement(40, "div");
                    page.AddAttribute(41, "class", "my-2");
                    page.OpenComponent<UserRole_CompanyCode>(42);
                    page.AddComponentParameter(43, "IsSystemRole", isSystemRole);
                    page.AddComponentParameter(44, "DetailDataInfo", DetailDataInfo);
                    page.AddComponentParameter(45, "HasRightOnAllCompanyCodes", HasRightOnAllCompanyCodes);
                    page.AddComponentReferenceCapture(46, reference => userRole_CompanyCode = (UserRole_CompanyCode)reference);
                    page.CloseComponent();
                    page.CloseElement();
                }));
                tabs.CloseComponent();
                tabs.AddMarkupContent(47, "\r\n    ");

                tabs.OpenComponent<DxTabPage>(48);
                tabs.AddComponentParameter(49, "Text", RightRESX.Groups);
                tabs.AddComponentParameter(50, "TabIconUrl", "./Images/Icons/DetailTabs/hierachy.png");
                tabs.AddComponentParameter(51, "CssClass", "tabPage");
                tabs.AddComponentParameter(52, "TabIconCssClass", "tabPageIcon");
                // Disabled while the role holds the right on all log groups, matching the flag
                // that Store also checks before storing this tab.
                tabs.AddComponentParameter(53, "Enabled", !HasRightOnAllLogGroups);
                tabs.AddAttribute(54, "ChildContent", (RenderFragment)(page =>
                {
                    page.OpenElement(55, "div");
                    page.AddAttribute(56, "class", "my-2");
                    page.OpenComponent<UserRole_Groups>(57);
                    page.AddComponentParameter(58, "IsSystemRole", isSystemRole);
                    page.AddComponentParameter(59, "DetailDataInfo", DetailDataInfo);
                    page.AddComponentParameter(60, "HasRightOnAllLogGroups", HasRightOnAllLogGroups);
                    page.AddComponentReferenceCapture(61, reference => userRole_Groups = (UserRole_Groups)reference);
                    page.CloseComponent();
                    page.CloseElement();
                }));
                tabs.CloseComponent();
                tabs.AddMarkupContent(62, "\r\n    ");

                tabs.OpenComponent<DxTabPage>(63);
                tabs.AddComponentParameter(64, "Text", ADOrgaRESX.ObjectTypes);
                tabs.AddComponentParameter(65, "TabIconUrl", "./Images/Icons/DetailTabs/shapes.png");
                tabs.AddComponentParameter(66, "CssClass", "tabPage");
                tabs.AddComponentParameter(67, "TabIconCssClass", "tabPageIcon");
                tabs.AddAttribute(68, "ChildContent", (RenderFragment)(page =>
                {
                    page.OpenElement(69, "div");
                    page.AddAttribute(70, "class", "my-2");
                    page.OpenComponent<UserRole_ObjectType>(71);
                    page.AddComponentParameter(72, "IsSystemRole", isSystemRole);
                    page.AddComponentParameter(73, "DetailDataInfo", DetailDataInfo);
                    page.AddComponentReferenceCapture(74, reference => userRole_ObjectType = (UserRole_ObjectType)reference);
                    page.CloseComponent();
                    page.CloseElement();
                }));
                tabs.CloseComponent();

                // Missing license data or a missing module hides the tab. userRole_Contract then
                // stays null and Store and Cancel skip it.
                if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Contracts)?.IsActive ?? false)
                {
                    tabs.OpenComponent<DxTabPage>(75);
                    tabs.AddComponentParameter(76, "Text", ADOrgaRESX.Contracts);
                    tabs.AddComponentParameter(77, "TabIconUrl", "./Images/Icons/DetailTabs/contract.png");
                    tabs.AddComponentParameter(78, "CssClass", "tabPage");
                    tabs.AddComponentParameter(79, "TabIconCssClass", "tabPageIcon");
                    tabs.AddAttribute(80, "ChildContent", (RenderFragment)(page =>
                    {
                        page.OpenElement(81, "div");
                        page.AddAttribute(82, "class", "my-2");
                        page.OpenComponent<UserRole_Contract>(83);
                        page.AddComponentParameter(84, "IsSystemRole", isSystemRole);
                        page.AddComponentParameter(85, "DetailDataInfo", DetailDataInfo);
                        page.AddComponentReferenceCapture(86, reference => userRole_Contract = (UserRole_Contract)reference);
                        page.CloseComponent();
                        page.CloseElement();
                    }));
                    tabs.CloseComponent();
                }

                tabs.OpenComponent<DxTabPage>(87);
                tabs.AddComponentParameter(88, "Text", ADOrgaRESX.UserDefFields);
                tabs.AddComponentParameter(89, "TabIconUrl", "./Images/Icons/DetailTabs/UserDefFields.png");
                tabs.AddComponentParameter(90, "CssClass", "tabPage");
                tabs.AddComponentParameter(91, "TabIconCssClass", "tabPageIcon");
                tabs.AddAttribute(92, "ChildContent", (RenderFragment)(page =>
                {
                    page.OpenElement(93, "div");
                    page.AddAttribute(94, "class", "my-2");
                    page.OpenComponent<UserRole_UserDefinedFields>(95);
                    page.AddComponentParameter(96, "IsSystemRole", isSystemRole);
                    page.AddComponentParameter(97, "DetailDataInfo", DetailDataInfo);
                    page.AddComponentReferenceCapture(98, reference => userRole_UserDefinedFields = (UserRole_UserDefinedFields)reference);
                    page.CloseComponent();
                    page.CloseElement();
                }));
                tabs.CloseComponent();
            }));
            builder.CloseComponent();
        }



        /// <summary>
        /// Starts false for a new form; only the overview tab's ValueChanged callback changes it.
        /// </summary>
        private bool isSystemRole = false;

    }
}
