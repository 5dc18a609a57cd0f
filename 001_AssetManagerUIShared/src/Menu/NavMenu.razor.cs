/*
 * Builds the side navigation menu straight into a Blazor render tree. Each top-level group appears
 * as an expandable link, a greyed-out entry, or nothing, depending on the right IDs in the
 * cascaded RightsList and the modules active in the cascaded license data. OnParametersSetAsync
 * waits until both cascades are present, refreshes the bot flag on every parameter set, and
 * computes the per-group Menu_ flags once through CheckRight_MenuItems. BuildRenderTree then
 * places each Build*Group in its own region; clicking a group or sub-group header flips that
 * item's expand field, so the next render shows or hides its children. Most leaf entries route
 * through NavigateToTarget, which turns a numeric target type and a sub type into a route.
 */
using AntDesign;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Reports.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;

namespace AssetManagerUI.Shared.Menu
{
    /// <summary>
    /// Written as a plain ComponentBase with a hand-built render tree, so all markup comes from
    /// BuildRenderTree and the helper methods below. Expansion state lives only in the fields of
    /// this instance.
    /// </summary>
    public class NavMenu: ComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; }

        #region Cascading parameter
        [CascadingParameter(Name = "LoginUser")] protected UserIOModel LoginUser { get; set; }

        /// <summary>
        /// Expand flags, one per collapsible item. They all start false, so every group starts
        /// collapsed. Click lambdas flip them, and the next render reads them. As instance fields,
        /// they keep their values across re-renders but reset whenever a new component instance is
        /// created.
        /// </summary>
        bool expandStartSubNav = false;
        bool expandStartGroupInTreeSubNav = false;
        bool expandStartEnBlocSubNav = false;

        bool expandOrganisationSubNav = false;
        bool expandOrganisationOrgaSubNav = false;
        bool expandOrganisationMasterDataSubNav = false;
        bool expandOrganisationUserAdministrationSubNav = false;

        bool expandLifecycleSubNav = false;
        bool expandLifecyclePerformanceSubNav = false;
        bool expandLifecycleHandoverSubNav = false;
        bool expandLifecycleDisposalSubNav = false;

        bool expandContractManagementSubNav = false;
        bool expandContractsSubNav = false;
        bool expandContractReportsSubNav = false;

        bool expandReportsSubNav = false;
        bool expandReportsDeviceSubNav = false;
        bool expandReportsChattelSubNav = false;
        bool expandReportsEnterpriseSubNav = false;
        bool expandOpSubNav = false;
        bool expandSoftwareSubNav = false;
        bool expandHardwareSubNav = false;
        bool expandUpuidSubNav = false;
        bool expandOthersSubNav = false;
        bool expandHelpdeskSubNav = false;
        bool expandLoaderSubNav = false;


        bool expandLicenseManagementSubNav = false;

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        /// <summary>
        /// Unnamed cascading parameter, matched by its type List&lt;int&gt;. It holds the user's
        /// right IDs, which are tested with Contains. While it is null, BuildRenderTree emits only
        /// the empty container and OnParametersSetAsync returns early.
        /// </summary>
        [CascadingParameter] private List<int> RightsList { get; set; }

        [Inject] private Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; }
        [Inject] private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        /// <summary>
        /// Stays false, so every NavigateTo call from this menu uses client-side routing rather
        /// than a full page reload.
        /// </summary>
        bool forceLoad = false;
        [CascadingParameter]
        protected LicenseDataManagerAssetDesk LicenseData { get; set; } = null;

        #endregion

        #region parameter
        /// <summary>
        /// Used directly by the lifecycle Performance link instead of going through
        /// NavigateToTarget, and navigated to without a forced reload.
        /// </summary>
        const string LifeCycleUri = "/PerformanceView";
        /// <summary>
        /// Refreshed from the bot setting on each parameter set once both cascades exist.
        /// BuildAskBotGroup renders its entry only while this is true.
        /// </summary>
        bool isLumiActive = false;
        #endregion

        #region eventHandler
        /// <summary>
        /// Supplied by the parent and raised when the user clicks the "generate tree" link under
        /// the Start group; this component does no tree work itself.
        /// </summary>
        [Parameter] public EventCallback GenerateTree { get; set; }
        #endregion

        #region rightCheck
        /// <summary>
        /// Per-group visibility flags filled by CheckRight_MenuItems. Until that has run they are
        /// all false, so any render before then shows those groups as disabled.
        /// </summary>
        protected bool Menu_Organisation;
        protected bool Menu_Orga_MasterData;
        protected bool Menu_Orga_Orga;
        protected bool Menu_Report;
        protected bool Menu_Lifecycle;
        protected bool Menu_ContractManagement;
        protected bool Menu_Loader;
        protected bool Menu_LicenseManagement;
        /// <summary>
        /// Set before the flags are first computed, so CheckRight_MenuItems runs at most once per
        /// instance. A later, different RightsList does not recompute the Menu_ flags, although the
        /// per-link Contains checks during rendering still read the current list.
        /// </summary>
        private bool IsParametersSetLoaded = false;
        #endregion

        #region markup
        /// <summary>
        /// CSS class strings shared by the render helpers, which keeps the header, sub-group and
        /// link styling the same across groups.
        /// </summary>
        private const string ItemClass = "navMenu__item leading-14";
        private const string GroupLinkClass = "navMenu__item-group text-2xl bg-greyLight1 bg-opacity-10 rounded-md py-2 px-5 text-primaryLight1 leading-14 cursor-pointer grid grid-cols-[2rem_1fr] gap-x-6";
        private const string DisabledGroupClass = "navMenu__item-group text-2xl bg-greyLight1 bg-opacity-10 rounded-md py-2 px-5 text-disable leading-14 grid grid-cols-[2rem_1fr] gap-x-6";
        private const string GroupIconClass = "navMenu__item-group-icon mt-3 text-3xl w-8";
        private const string SubMenuClass = "navMenu__item--sub leading-14 list-none rounded-md py-2";
        private const string SubItemClass = "navMenu__item--sub-link bg-grey bg-opacity-10 whitespace-nowrap py-4 px-8";
        private const string SubItemContentClass = "navMenu__item-content text-greyLight text-xl cursor-pointer";
        private const string SubListClass = "navMenu__item--sub  list-none py-1 px-12 whitespace-nowrap";
        private const string SubLinkItemClass = "navMenu__item--sub-link border-b border-greyLight border-opacity-10 ";
        private const string SubLinkClass = "navMenu__item-content text-greyLight whitespace-nowrap text-lg cursor-pointer";
        private const string UserAdministrationLinkClass = "navMenu__item-content text-greyLight whitespace-nowrap text-lg";

        /// <summary>
        /// The order of the AddMenuGroup calls is the on-screen order. Each group gets its own
        /// sequence number from 2 to 9 and runs inside a region, so the helpers can restart their
        /// sequence numbers at 0 without clashing during render-tree diffing. With a null
        /// RightsList only the outer div is emitted.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "navMenu grid h-max mt-4 gap-y-2");
            if (RightsList != null)
            {
                AddMenuGroup(builder, 2, BuildStartGroup);
                AddMenuGroup(builder, 3, BuildOrganisationGroup);
                AddMenuGroup(builder, 4, BuildReportsGroup);
                AddMenuGroup(builder, 5, BuildLoaderGroup);
                AddMenuGroup(builder, 6, BuildLifecycleGroup);
                AddMenuGroup(builder, 7, BuildContractManagementGroup);
                AddMenuGroup(builder, 8, BuildLicenseManagementGroup);
                AddMenuGroup(builder, 9, BuildAskBotGroup);
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Has no disabled variant, so it is shown to every user once RightsList exists. Its header
        /// href is "/", so a click both navigates home and toggles expandStartSubNav. While the
        /// group is collapsed, only the header is rendered.
        /// </summary>
        private void BuildStartGroup(RenderTreeBuilder builder)
        {
            AddGroupLink(builder, "/", "start.svg", "Start", () => expandStartSubNav = !expandStartSubNav);
            if (!expandStartSubNav)
                return;

            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubMenuClass);
            // Right 249 gates the sub-group whose only child is the tree-regeneration link built
            // by BuildGenerateTreeLink.
            if (RightsList.Contains(249))
                AddSubGroup(builder, LocalizationRESX.MenuStart_GroupInTree, () => expandStartGroupInTreeSubNav = !expandStartGroupInTreeSubNav,
                    expandStartGroupInTreeSubNav, BuildGenerateTreeLink);
            // Passing only a click action leaves expanded at its default false, so AddSubGroup
            // renders a plain entry with no children, and its click navigates to /start/1.
            if (RightsList.Contains(14))
                AddSubGroup(builder, LocalizationRESX.MenuStart_Option, () => NavigateToTarget(4, 1));
            if (RightsList.Contains(8))
                AddSubGroup(builder, LocalizationRESX.MenuStart_Reminder, () => NavigateToTarget(4, 2));
            // The en-bloc sub-group needs one of rights 11 or 10 and also one of 23 or 173.
            // Inside, each link checks its own right. For example, rights {10, 173} show the
            // sub-group with only the chattels link, which leads to /report/110/EditEnBloc.
            if ((RightsList.Contains(11) || RightsList.Contains(10))
                && (RightsList.Contains(23) || RightsList.Contains(173)))
            {
                AddSubGroup(builder, LocalizationRESX.MenuStart_EnBlockEdit, () => expandStartEnBlocSubNav = !expandStartEnBlocSubNav,
                    expandStartEnBlocSubNav, content =>
                    {
                        if (RightsList.Contains(11))
                            AddSubLinkList(content, LocalizationRESX.MenuStart_EnBlockEdit_Device, () => NavigateToTarget(5, 100), "#");
                        if (RightsList.Contains(10))
                            AddSubLinkList(content, LocalizationRESX.MenuStart_EnBlockEdit_Chattels, () => NavigateToTarget(5, 110), "#");
                    });
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Emits a fixed ul &gt; li &gt; NavLink structure. The NavLink content is an AntDesign
        /// Tooltip around the localized label, placed at the bottom right with the arrow centred.
        /// The sequence numbers continue from 0 to 15 across the nested fragments because they all
        /// belong to this one method's tree.
        /// </summary>
        private void BuildGenerateTreeLink(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubListClass);
            builder.OpenElement(2, "li");
            builder.AddAttribute(3, "class", SubLinkItemClass);
            builder.OpenComponent<NavLink>(4);
            builder.AddComponentParameter(5, "href", "#");
            builder.AddComponentParameter(6, "class", SubLinkClass);
            // Wraps the parent's GenerateTree callback in a new EventCallback with this component
            // as receiver, so a click invokes the parent's handler.
            builder.AddComponentParameter(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GenerateTree));
            builder.AddComponentParameter(8, "ChildContent", (RenderFragment)(link =>
            {
                link.OpenComponent<Tooltip>(9);
                link.AddComponentParameter(10, "Title", LocalizationRESX.TreeRegenerate_tooltip);
                link.AddComponentParameter(11, "ArrowPointAtCenter", true);
                link.AddComponentParameter(12, "Placement", Placement.RightBottom);
                link.AddComponentParameter(13, "ChildContent", (RenderFragment)(tooltip =>
                {
                    tooltip.OpenElement(14, "span");
                    tooltip.AddContent(15, LocalizationRESX.MenuStart_GenerateTree);
                    tooltip.CloseElement();
                }));
                link.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a greyed-out header when Menu_Organisation is false. Otherwise it offers up to
        /// three sub-groups: organisation types, master data, and user administration. Each
        /// sub-group is gated by a flag or right together with license modules, and each link
        /// inside is filtered again.
        /// </summary>
        private void BuildOrganisationGroup(RenderTreeBuilder builder)
        {
            if (!Menu_Organisation)
            {
                AddDisabledGroup(builder, "organization_disable.svg", "Organisation");
                return;
            }

            AddGroupLink(builder, "#", "organization.svg", "Organisation", () => expandOrganisationSubNav = !expandOrganisationSubNav);
            if (!expandOrganisationSubNav)
                return;

            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubMenuClass);
            if (Menu_Orga_Orga)
            {
                AddSubGroup(builder, "Organisation", () => expandOrganisationOrgaSubNav = !expandOrganisationOrgaSubNav,
                    expandOrganisationOrgaSubNav, content =>
                    {
                        // The device-group link has no condition of its own beyond Menu_Orga_Orga,
                        // which requires right 115 or 128.
                        AddSubLinkList(content, LocalizationRESX.MenuOrganisation_DeviceGroup, () => NavigateToTarget(2, 601));
                        if (RightsList.Contains(115) && RightsList.Contains(11))
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_DeviceType, () => NavigateToTarget(2, 602));
                        if (RightsList.Contains(115) && RightsList.Contains(10) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Chattels))
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_ChattelType, () => NavigateToTarget(2, 603));
                        if (RightsList.Contains(128) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle))
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Servicetype, () => NavigateToTarget(2, 701));
                    });
            }
            // Master data needs the Menu_Orga_MasterData flag and at least one of four modules.
            // The links inside then filter on Lifecycle or Facility specifically, except the
            // distributor link, which depends only on right 124.
            if (Menu_Orga_MasterData
                && (IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle)
                    || IsModuleActive(TypeOfLicenseModuleAssetDesk.Facility)
                    || IsModuleActive(TypeOfLicenseModuleAssetDesk.Procurement)
                    || IsModuleActive(TypeOfLicenseModuleAssetDesk.ContractManagement)))
            {
                AddSubGroup(builder, LocalizationRESX.MenuMasterData, () => expandOrganisationMasterDataSubNav = !expandOrganisationMasterDataSubNav,
                    expandOrganisationMasterDataSubNav, content =>
                    {
                        // Reads the two module states once per content render instead of once per
                        // link. For example, with Facility active and right 118, only the Location
                        // link to /organisation/401 appears.
                        bool lifecycleActive = IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle);
                        bool facilityActive = IsModuleActive(TypeOfLicenseModuleAssetDesk.Facility);

                        if (RightsList.Contains(145) && lifecycleActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_CompanyCode, () => NavigateToTarget(2, 408));
                        if (RightsList.Contains(117) && lifecycleActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_CostCenter, () => NavigateToTarget(2, 407));
                        if (RightsList.Contains(118) && facilityActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Location, () => NavigateToTarget(2, 401));
                        if (RightsList.Contains(119) && facilityActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Building, () => NavigateToTarget(2, 402));
                        if (RightsList.Contains(120) && facilityActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Floor, () => NavigateToTarget(2, 403));
                        if (RightsList.Contains(121) && facilityActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Room, () => NavigateToTarget(2, 404));
                        if (RightsList.Contains(122) && facilityActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Department, () => NavigateToTarget(2, 405));
                        if (RightsList.Contains(20) && facilityActive)
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Employee, () => NavigateToTarget(2, 406));
                        if (RightsList.Contains(124))
                            AddSubLinkList(content, LocalizationRESX.MenuOrganisation_Distributor, () => NavigateToTarget(2, 409));
                    });
            }
            // User administration depends only on right 13, with no module check. Its links use an
            // empty href and UserAdministrationLinkClass, which has no pointer cursor.
            if (RightsList.Contains(13))
            {
                AddSubGroup(builder, LocalizationRESX.MenuOrganisation_UserAdministration,
                    () => expandOrganisationUserAdministrationSubNav = !expandOrganisationUserAdministrationSubNav,
                    expandOrganisationUserAdministrationSubNav, content =>
                    {
                        AddSubLinkList(content, LocalizationRESX.MenuOrganisation_UserRole, () => NavigateToTarget(2, 604), "", UserAdministrationLinkClass);
                        AddSubLinkList(content, LocalizationRESX.MenuOrganisation_User, () => NavigateToTarget(2, 605), "", UserAdministrationLinkClass);
                    });
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Disabled when Menu_Report is false. Otherwise each report sub-group appears for its own
        /// right, and the chattel sub-group also needs the Chattels module. Each sub-group holds a
        /// single link to /report/{id}, for example right 109 leading to /report/120.
        /// </summary>
        private void BuildReportsGroup(RenderTreeBuilder builder)
        {
            if (!Menu_Report)
            {
                AddDisabledGroup(builder, "reports_disable.svg", LocalizationReportRESX.MenuReports);
                return;
            }

            AddGroupLink(builder, "#", "reports.svg", LocalizationReportRESX.MenuReports, () => expandReportsSubNav = !expandReportsSubNav);
            if (!expandReportsSubNav)
                return;

            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubMenuClass);
            if (RightsList.Contains(107))
                AddSubGroup(builder, LocalizationReportRESX.MenuDevice, () => expandReportsDeviceSubNav = !expandReportsDeviceSubNav,
                    expandReportsDeviceSubNav, content => AddSubLinkList(content, LocalizationReportRESX.MenuDeviceOverview, () => NavigateToTarget(1, 100)));
            if (RightsList.Contains(108) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Chattels))
                AddSubGroup(builder, LocalizationReportRESX.MenuChattel, () => expandReportsChattelSubNav = !expandReportsChattelSubNav,
                    expandReportsChattelSubNav, content => AddSubLinkList(content, LocalizationReportRESX.MenuChattelOverview, () => NavigateToTarget(1, 110)));
            if (RightsList.Contains(291))
                AddSubGroup(builder, LocalizationReportRESX.MenuEnterprise, () => expandReportsEnterpriseSubNav = !expandReportsEnterpriseSubNav,
                    expandReportsEnterpriseSubNav, content => AddSubLinkList(content, LocalizationReportRESX.MenuEnterpriseassetoverview, () => NavigateToTarget(1, 200)));
            if (RightsList.Contains(109))
                AddSubGroup(builder, LocalizationReportRESX.MenuOperatingsystem, () => expandOpSubNav = !expandOpSubNav,
                    expandOpSubNav, content => AddSubLinkList(content, LocalizationReportRESX.MenuOperatingsystem, () => NavigateToTarget(1, 120)));
            if (RightsList.Contains(12))
                AddSubGroup(builder, LocalizationReportRESX.MenuSoftware, () => expandSoftwareSubNav = !expandSoftwareSubNav,
                    expandSoftwareSubNav, content => AddSubLinkList(content, LocalizationReportRESX.MenuInstalledSoftware, () => NavigateToTarget(1, 130)));
            builder.CloseElement();
        }

        /// <summary>
        /// Disabled unless Menu_Loader is true and the CloudLoader module is active. Its two
        /// entries use the string overload of NavigateToTarget, which leads to /cloud/Config or
        /// /cloud/Data.
        /// </summary>
        private void BuildLoaderGroup(RenderTreeBuilder builder)
        {
            if (!Menu_Loader || !IsModuleActive(TypeOfLicenseModuleAssetDesk.CloudLoader))
            {
                AddDisabledGroup(builder, "Entra_disable.png", LocalizationReportRESX.Menu_MainItem);
                return;
            }

            AddGroupLink(builder, "#", "Entra.png", LocalizationReportRESX.Menu_MainItem, () => expandLoaderSubNav = !expandLoaderSubNav);
            if (!expandLoaderSubNav)
                return;

            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubMenuClass);
            // Right 79 is checked here directly. Menu_Loader itself is derived only from right 76.
            if (RightsList.Contains(79))
                AddSubGroup(builder, LocalizationReportRESX.Menu_Configuration, () => NavigateToTarget(3, "Config"));
            if (RightsList.Contains(76))
                AddSubGroup(builder, LocalizationReportRESX.Menu_CloudData, () => NavigateToTarget(3, "Data"));
            builder.CloseElement();
        }

        /// <summary>
        /// Disabled unless Menu_Lifecycle is true and the Lifecycle module is active. The
        /// handover/return sub-group additionally requires the Facility module, and its header text
        /// joins the two localized words with " / ".
        /// </summary>
        private void BuildLifecycleGroup(RenderTreeBuilder builder)
        {
            if (!Menu_Lifecycle || !IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle))
            {
                AddDisabledGroup(builder, "lifecycle_disable.svg", "Lifecycle");
                return;
            }

            AddGroupLink(builder, "#", "lifecycle.png", "Lifecycle", () => expandLifecycleSubNav = !expandLifecycleSubNav);
            if (!expandLifecycleSubNav)
                return;

            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubMenuClass);
            if (RightsList.Contains(87) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle))
                AddSubGroup(builder, "Performance", () => expandLifecyclePerformanceSubNav = !expandLifecyclePerformanceSubNav,
                    expandLifecyclePerformanceSubNav, content => AddSubLinkList(content, "Lifecycle Performance View", () => NavigationManager.NavigateTo(LifeCycleUri, false)));
            if (RightsList.Contains(280) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Facility))
            {
                AddSubGroup(builder, $"{LocalizationReportRESX.Handovers} / {LocalizationReportRESX.Returns}",
                    () => expandLifecycleHandoverSubNav = !expandLifecycleHandoverSubNav,
                    expandLifecycleHandoverSubNav, content =>
                    {
                        AddSubLinkList(content, LocalizationReportRESX.Handovers, () => NavigateToTarget(1, 502));
                        AddSubLinkList(content, LocalizationReportRESX.Returns, () => NavigateToTarget(1, 503));
                    });
            }
            if (RightsList.Contains(83) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle))
                AddSubGroup(builder, LocalizationReportRESX.MenuDisposal, () => expandLifecycleDisposalSubNav = !expandLifecycleDisposalSubNav,
                    expandLifecycleDisposalSubNav, content => AddSubLinkList(content, LocalizationReportRESX.MenuAssetDisposedData, () => NavigateToTarget(1, 2007)));
            builder.CloseElement();
        }

        /// <summary>
        /// Enabled when Menu_ContractManagement is true and either the ContractManagement or the
        /// Procurement module is active. The disabled header uses a literal English title, while
        /// the enabled one is localized.
        /// </summary>
        private void BuildContractManagementGroup(RenderTreeBuilder builder)
        {
            if (!Menu_ContractManagement
                || !(IsModuleActive(TypeOfLicenseModuleAssetDesk.ContractManagement) || IsModuleActive(TypeOfLicenseModuleAssetDesk.Procurement)))
            {
                AddDisabledGroup(builder, "signature_disable.png", "Contract management");
                return;
            }

            AddGroupLink(builder, "#", "signature.png", LocalizationRESX.MenuContractManagement, () => expandContractManagementSubNav = !expandContractManagementSubNav);
            if (!expandContractManagementSubNav)
                return;

            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubMenuClass);
            if (RightsList.Contains(7) || RightsList.Contains(101))
            {
                AddSubGroup(builder, LocalizationRESX.Contracts, () => expandContractsSubNav = !expandContractsSubNav,
                    expandContractsSubNav, content =>
                    {
                        // Opens one shared ul and adds the links with AddSubLink, so all contract
                        // links sit in a single list. AddSubLinkList, used elsewhere, wraps each
                        // link in its own ul.
                        content.OpenElement(0, "ul");
                        content.AddAttribute(1, "class", SubListClass);
                        if (RightsList.Contains(7))
                            AddSubLink(content, LocalizationRESX.MenuContractManagement_ContractGroup, () => NavigateToTarget(7, 1001));
                        if (RightsList.Contains(101))
                            AddSubLink(content, LocalizationRESX.MenuContractManagement_ContractList, () => NavigateToTarget(7, 1002));
                        content.CloseElement();
                    });
            }
            // The report sub-group appears if any of the five report rights is present, and each
            // link inside checks its own right. For example, right 137 alone shows only the
            // by-partner link to /contractManagement/1100.
            if (RightsList.Contains(284) || RightsList.Contains(137) || RightsList.Contains(177)
                || RightsList.Contains(275) || RightsList.Contains(244))
            {
                AddSubGroup(builder, LocalizationReportRESX.MenuReports, () => expandContractReportsSubNav = !expandContractReportsSubNav,
                    expandContractReportsSubNav, content =>
                    {
                        content.OpenElement(0, "ul");
                        content.AddAttribute(1, "class", SubListClass);
                        if (RightsList.Contains(284))
                            AddSubLink(content, LocalizationReportRESX.ContractCashFlow, () => NavigateToTarget(7, 1104));
                        if (RightsList.Contains(137))
                            AddSubLink(content, LocalizationReportRESX.ContractByPartner, () => NavigateToTarget(7, 1100));
                        if (RightsList.Contains(177))
                            AddSubLink(content, LocalizationReportRESX.ContractByObject, () => NavigateToTarget(7, 1101));
                        if (RightsList.Contains(275))
                            AddSubLink(content, LocalizationReportRESX.ContractByEmployee, () => NavigateToTarget(7, 1102));
                        if (RightsList.Contains(244))
                            AddSubLink(content, LocalizationReportRESX.ContractBySWLicense, () => NavigateToTarget(7, 1103));
                        content.CloseElement();
                    });
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Disabled unless Menu_LicenseManagement is true and the LicenseManagement module is
        /// active. When expanded, the single overview entry to /report/300 is rendered only if
        /// right 100 is present.
        /// </summary>
        private void BuildLicenseManagementGroup(RenderTreeBuilder builder)
        {
            if (!Menu_LicenseManagement || !IsModuleActive(TypeOfLicenseModuleAssetDesk.LicenseManagement))
            {
                AddDisabledGroup(builder, "licenseManagement_disable.svg", LocalizationReportRESX.LicenseManagement);
                return;
            }

            AddGroupLink(builder, "#", "licenseManagement.svg", LocalizationReportRESX.LicenseManagement, () => expandLicenseManagementSubNav = !expandLicenseManagementSubNav);
            if (!expandLicenseManagementSubNav || !RightsList.Contains(100))
                return;

            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubMenuClass);
            AddSubGroup(builder, LocalizationReportRESX.LicenseOverview, () => NavigateToTarget(1, 300));
            builder.CloseElement();
        }

        /// <summary>
        /// When the bot flag is off, this emits nothing, leaving an empty item div. When it is on,
        /// the header link has an empty href, and its click goes to /askbot through the string
        /// overload, which ignores the sub type.
        /// </summary>
        private void BuildAskBotGroup(RenderTreeBuilder builder)
        {
            if (isLumiActive)
                AddGroupLink(builder, "", "lumi.svg", LocalizationReportRESX.AskBot, () => NavigateToTarget(6, ""));
        }

        /// <summary>
        /// Wraps a group in an item div. The outer region lets the caller pick the sequence number,
        /// and the inner region lets the group builder restart its own sequence numbers at 0
        /// without colliding with the div's attributes at 0 and 1.
        /// </summary>
        private static void AddMenuGroup(RenderTreeBuilder builder, int sequence, Action<RenderTreeBuilder> content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ItemClass);
            builder.OpenRegion(2);
            content(builder);
            builder.CloseRegion();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a group header as a NavLink holding an icon and a title. The click action is
        /// wrapped in an EventCallback with this component as receiver, so flipping an expand field
        /// triggers a re-render of the menu. The icon file name is interpolated into raw markup
        /// under ./images/icons/menu/.
        /// </summary>
        private void AddGroupLink(RenderTreeBuilder builder, string href, string icon, string title, Action onClick)
        {
            builder.OpenComponent<NavLink>(0);
            builder.AddComponentParameter(1, "href", href);
            builder.AddComponentParameter(2, "class", GroupLinkClass);
            builder.AddComponentParameter(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(5, $"<img src=\"./images/icons/menu/{icon}\" class=\"{GroupIconClass}\">");
                content.OpenElement(6, "span");
                content.AddContent(7, title);
                content.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// A plain div with no click handler, so a disabled group can never expand and never
        /// navigates.
        /// </summary>
        private static void AddDisabledGroup(RenderTreeBuilder builder, string icon, string title)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", DisabledGroupClass);
            builder.AddMarkupContent(2, $"<img src=\"./images/icons/menu/{icon}\" class=\"{GroupIconClass}\">");
            builder.OpenElement(3, "span");
            builder.AddContent(4, title);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders an li whose header div carries the click action. Children are rendered only when
        /// expanded is true and content is non-null. They go inside region 9, so the content's
        /// sequence numbers start fresh. Called with just a click action, it produces a leaf entry
        /// whose click performs the navigation.
        /// </summary>
        private void AddSubGroup(RenderTreeBuilder builder, string title, Action onClick, bool expanded = false, Action<RenderTreeBuilder> content = null)
        {
            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "href", "#");
            builder.AddAttribute(2, "class", SubItemClass);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "href", "#");
            builder.AddAttribute(5, "class", SubItemContentClass);
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.OpenElement(7, "span");
            builder.AddContent(8, title);
            builder.CloseElement();
            builder.CloseElement();
            if (expanded && content != null)
            {
                builder.OpenRegion(9);
                content(builder);
                builder.CloseRegion();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps a single link in its own ul with SubListClass. The region around AddSubLink keeps
        /// that helper's sequence numbers, starting at 0, separate from this ul's attributes.
        /// </summary>
        private void AddSubLinkList(RenderTreeBuilder builder, string title, Action onClick, string href = "", string linkClass = SubLinkClass)
        {
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubListClass);
            builder.OpenRegion(2);
            AddSubLink(builder, title, onClick, href, linkClass);
            builder.CloseRegion();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders li &gt; NavLink &gt; span. The default href is empty, so navigation comes from
        /// the onclick action. The onclick is wrapped with this component as receiver, like the
        /// other menu links.
        /// </summary>
        private void AddSubLink(RenderTreeBuilder builder, string title, Action onClick, string href = "", string linkClass = SubLinkClass)
        {
            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "class", SubLinkItemClass);
            builder.OpenComponent<NavLink>(2);
            builder.AddComponentParameter(3, "href", href);
            builder.AddComponentParameter(4, "class", linkClass);
            builder.AddComponentParameter(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(7, "span");
                content.AddContent(8, title);
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses null-conditional access, so a null LicenseData, a null module entry, or an inactive
        /// module all yield false.
        /// </summary>
        private bool IsModuleActive(TypeOfLicenseModuleAssetDesk module)
        {
            return LicenseData?.GetModuleData(module)?.IsActive ?? false;
        }
        #endregion

        #region Events

        /// <summary>
        /// Returns early until both RightsList and LicenseData have been supplied. Once they have,
        /// it re-reads the bot setting on every parameter set, while the rights-based flags are
        /// computed only on the first pass. IsParametersSetLoaded is set before the await, so
        /// another parameter set arriving meanwhile does not start a second computation.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if(RightsList == null)
                return;

            if (LicenseData == null)
                return;

            // Looks up the setting by the name of the BotIsActive enum member, with false as the
            // fallback value.
            isLumiActive = await ADManagerSetClassic.GetValueBool(DRARIRA.AssetDesk.Controls.ADManagerSetName.BotIsActive.ToString(), false);

            if (IsParametersSetLoaded)
                return;
            IsParametersSetLoaded = true;
            // CheckRight_MenuItems runs on a thread-pool thread. The flags are assigned before the
            // awaited task completes, so the render that follows this method sees them.
            await Task.Run(() => { CheckRight_MenuItems(); });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps a numeric target type to a route prefix and appends the sub type. Any target type
        /// not listed does nothing. For example, (5, 100) becomes "/report/100/EditEnBloc", and (2,
        /// 604) becomes "/organisation/604".
        /// </summary>
        private void NavigateToTarget(int targetType, int subType)
        {
            switch (targetType)
            {
                //Report
                case 1:
                    NavigationManager.NavigateTo($"/report/{subType}", forceLoad);
                    break;
                case 2:
                    NavigationManager.NavigateTo($"/organisation/{subType}", forceLoad);
                    break;
                // start
                case 4:
                    NavigationManager.NavigateTo($"/start/{subType}", forceLoad);
                    break;
                case 7:
                    NavigationManager.NavigateTo($"/contractManagement/{subType}", forceLoad);
                    break;
                case 5:
                    NavigationManager.NavigateTo($"/report/{subType}/EditEnBloc", forceLoad);
                    break;
            }
        }

        /// <summary>
        /// String overload used by the loader and bot entries. Type 3 appends the sub type to
        /// "/cloud/", so "Data" becomes "/cloud/Data". Type 6 ignores the sub type and always goes
        /// to "/askbot". Other types do nothing.
        /// </summary>
        private void NavigateToTarget(int targetType, string subType)
        {
            switch (targetType)
            {
                case 3:
                    NavigationManager.NavigateTo($"/cloud/" + subType, forceLoad);
                    break;
                case 6:
                    NavigationManager.NavigateTo($"/askbot", forceLoad);
                    break;
            }
        }

        /// <summary>
        /// Each flag becomes true if any listed right is present. Menu_Organisation is built from
        /// the two organisation sub-flags plus right 13, so those two flags must be assigned before
        /// it. For example, rights {128} give Menu_Orga_Orga true, Menu_Orga_MasterData false, and
        /// Menu_Organisation true.
        /// </summary>
        private void CheckRight_MenuItems()
        {
            if (RightsList == null)
                return;

            Menu_Orga_MasterData = RightsList.Contains(145)
                || RightsList.Contains(117)
                || RightsList.Contains(118)
                || RightsList.Contains(119)
                || RightsList.Contains(120)
                || RightsList.Contains(121)
                || RightsList.Contains(122)
                 || RightsList.Contains(20);

            Menu_Orga_Orga = RightsList.Contains(115)
                 || RightsList.Contains(128);

            Menu_Organisation = Menu_Orga_MasterData || Menu_Orga_Orga
                 || RightsList.Contains(13)
                ;

            // Covers exactly the five rights that gate the report sub-groups.
            Menu_Report = RightsList.Contains(107)
                 || RightsList.Contains(108)
                 || RightsList.Contains(291)
                 || RightsList.Contains(109)
                 || RightsList.Contains(12);

            Menu_Lifecycle = RightsList.Contains(87) 
                || RightsList.Contains(280)
            || RightsList.Contains(83);

            // Turns on the contract group if any of thirteen rights is present. The contract
            // sub-groups themselves are gated only by rights 7 and 101 and by the five report
            // rights.
            Menu_ContractManagement = RightsList.Contains(7) ||
                RightsList.Contains(32) ||
                RightsList.Contains(33) ||
                RightsList.Contains(101) ||
                RightsList.Contains(102) ||
                RightsList.Contains(103) ||
                RightsList.Contains(284) ||
                RightsList.Contains(285) ||
                RightsList.Contains(137) ||
                RightsList.Contains(177) ||
                RightsList.Contains(275) ||
                RightsList.Contains(244) ||
                RightsList.Contains(286);

            // Menu_LicenseManagement and the license overview entry depend on the same right, 100.
            Menu_LicenseManagement = RightsList.Contains(100);

            Menu_Loader = RightsList.Contains(76);
        }

        #endregion
    }
}
