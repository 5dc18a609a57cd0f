/*
 * Renders a compact side navigation: a narrow column of icon buttons and, beside it, one flyout
 * panel per menu area, whose links lead to report, organisation, start, cloud, contract and bot
 * pages. What is shown depends on two cascaded inputs: the integer list of user rights and the
 * license data. OnParametersSetAsync waits until both exist, derives the Menu_* area flags once
 * and refreshes the bot flag each time; BuildRenderTree then enables each icon only where its flag
 * and, for most areas, an active license module allow it. Clicking an icon calls CollapseMenues,
 * which opens that area's flyout and closes the others; leaving an open flyout with the mouse
 * closes it. Inside a flyout, a group either navigates directly or toggles an expand flag that
 * reveals its sub-links on the next render. All markup is built in code through RenderTreeBuilder
 * helpers, each wrapped in its own region so its sequence numbers stay local to it.
 */
using Microsoft.AspNetCore.Components;
using Blazored.LocalStorage;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.API.Core.Data;
using AssetManagerUI.Resources;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;
using System.Resources;
using AntDesign;
using DRARIRA.License;
using DRARIRA.CommonFunct;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System.Net.Http;
using System.Net.Http.Json;
using AssetManagerUI.Shared.Components.Reports.Resources;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace AssetManagerUI.Shared.Menu
{
    /// <summary>
    /// Markup comes from the BuildRenderTree override rather than a Razor template, so every
    /// element and attribute is emitted by the helper methods in the Rendering region.
    /// </summary>
    public class CompactNavMenu : ComponentBase
    {

        /// <summary>
        /// Identifies the seven flyout panels; CollapseMenues uses it to pick which show flag to
        /// toggle, and RenderFlyout passes it back to CollapseMenues on mouseleave.
        /// </summary>
        private enum menuType
        {
            start,
            organisation,
            lifecycle,
            report,
            loader,
            licenseManagement,
            contractManagement
        }

        /// <summary>
        /// Registers onmouseleave with Blazor using a plain EventArgs payload; the two true
        /// arguments enable stopPropagation and preventDefault support for it. The nested class
        /// exists only to carry the attribute.
        /// </summary>
        [EventHandler("onmouseleave", typeof(EventArgs), true, true)]
        public class EventHandlers
        {
        }

        /// <summary>
        /// Supplied by the parent and invoked from the Start flyout's tree sub-link; this component
        /// only forwards the click to it.
        /// </summary>
        [Parameter] public EventCallback GenerateTree { get; set; }
        /// <summary>
        /// Cascaded license state. While it is null, OnParametersSetAsync returns before computing
        /// any area flag, and IsModuleActive reports every module as inactive.
        /// </summary>
        [CascadingParameter] public DRARIRA.License.LicenseDataManagerAssetDesk? LicenseData { get; set; }

        /// <summary>
        /// Target of the Lifecycle Performance link; that link passes false for forceLoad directly
        /// instead of using the forceLoad field.
        /// </summary>
        private string LifeCycleUri = "/PerformanceView";

        /// <summary>
        /// Expand flags for collapsible groups inside the flyouts. Each one is flipped by its group
        /// header's click and read by RenderGroup on the following render to decide whether the
        /// sub-links appear. All start collapsed.
        /// </summary>
        private bool expandStartGroupInTreeSubNav = false;
        private bool expandStartEnBlocSubNav = false;

        /// <summary>
        /// CollapseMenues does not reset these flags, so a group is shown in whatever state it was
        /// left when its flyout is opened again.
        /// </summary>
        private bool expandMenuOrganisationSubNav = false;
        private bool expandMenuMasterDataSubNav = false;
        private bool expandMenuUserAdministrationSubNav = false;
        private bool expandLifecyclePerformanceSubNav = false;
        private bool expandLifecycleHandoversSubNav = false;
        private bool expandLifecycleDisposalSubNav = false;


        /// <summary>
        /// Report-area expand flags; the helpdesk and hardware flags are declared alongside them
        /// but none of the report groups built below reads those two.
        /// </summary>
        private bool expandReportsDeviceSubNav = false;
        private bool expandReportsChattelSubNav = false;
        private bool expandReportsEnterpriseSubNav = false;
        private bool expandOpSubNav = false;
        private bool expandSoftwareSubNav = false;
        private bool expandHardwareSubNav = false;
        private bool expandHelpdeskSubNav = false;

        /// <summary>
        /// Expand flags for the contracts group and the contract reports group in the contract
        /// management flyout.
        /// </summary>
        private bool expandContractsSubNav = false;
        private bool expandContractReportsSubNav = false;

        /// <summary>
        /// Passed to every NavigateToTarget call. With false, NavigationManager changes the route
        /// inside the running app instead of reloading the page from the server.
        /// </summary>
        bool forceLoad = false;

        /// <summary>
        /// Decides whether the bot icon is enabled; re-read from the "BotIsActive" setting on every
        /// parameter update, with false as the default.
        /// </summary>
        bool isLumiActive = false;

        /// <summary>
        /// Area flags derived from RightsList by CheckRight_MenuItems. They gate the icon column
        /// only; the flyout builders check the individual rights again for each group and item.
        /// </summary>
        protected bool Menu_Organisation = false;
        protected bool Menu_Orga_MasterData = false;
        protected bool Menu_Orga_Orga = false;
        protected bool Menu_Report = false;
        protected bool Menu_Lifecycle = false;
        protected bool Menu_Loader = false;
        protected bool Menu_ContractManagement = false;
        protected bool Menu_LicenseManagement = false;


        /// <summary>
        /// Flyout visibility flags. After any CollapseMenues call at most one of them is true, and
        /// each is turned into a CSS class by the matching Show...NavCSS property.
        /// </summary>
        private bool showStartNav = false;
        private bool showOrganisationNav = false;
        private bool showLifecycleNav = false;
        private bool showReportsNav = false;
        private bool showLoaderNav = false;
        private bool showContractManagementNav = false;
        private bool showLicenseManagementNav = false;



        #region Css handling
        /// <summary>
        /// Relative folder for menu images; ImageTag puts it in front of every icon file name.
        /// </summary>
        private const string MenuIconPath = "./images/icons/menu/";
        /// <summary>
        /// Class applied to every menu image, both in the enabled icon and in the disabled
        /// placeholder.
        /// </summary>
        private const string GroupIconClass = "compactNavMenu__item-group-icon text-3xl w-8";
        private const string StartGroupClass = "compactNavMenu__item-group h-18 w-20 items-center text-2xl bg-greyLight1 bg-opacity-10 rounded-md py-2 px-5 text-primaryLight1 leading-14 cursor-pointer grid grid-cols-[2rem_1fr] gap-x-6";
        private const string OrganisationGroupClass = "compactNavMenu__item-group h-18 w-20 items-center text-2xl bg-greyLight1 bg-opacity-10 rounded-md py-2 px-5 text-primaryLight1 leading-14 cursor-pointer grid";
        private const string ActiveGroupClass = "compactNavMenu__item-group text-2xl h-18 w-20 items-center bg-greyLight1 bg-opacity-10 rounded-md py-2 px-5 text-primaryLight1 leading-14 cursor-pointer grid grid-cols-[2rem_1fr] gap-x-6";
        /// <summary>
        /// Same look as the other group classes but without cursor-pointer, because the disabled
        /// placeholder has no click handler.
        /// </summary>
        private const string DisabledGroupClass = "compactNavMenu__item-group h-18 w-20 items-center text-2xl bg-greyLight1 bg-opacity-10 rounded-md py-2 px-5 text-primaryLight1 leading-14 grid";
        /// <summary>
        /// Starts with a space because it is appended directly to the visibility class: for
        /// example, "hidden" plus this gives "hidden mt-6 z-50 ...". The panel is absolutely
        /// positioned next to the icon column.
        /// </summary>
        private const string FlyoutClass = " mt-6 z-50 absolute left-28 p-4 w-96 bg-primary rounded-r-lg min-h-compactNavMenuDef";
        private const string FlyoutListClass = "navMenu__item--sub leading-14 list-none rounded-md py-2";
        private const string GroupItemClass = "navMenu__item--sub-link bg-grey bg-opacity-10 whitespace-nowrap py-4 px-8";
        private const string GroupHeaderClass = "navMenu__item-content text-greyLight text-xl cursor-pointer";
        private const string SubListClass = "navMenu__item--sub  list-none py-1 px-12 whitespace-nowrap";
        private const string SubItemClass = "navMenu__item--sub-link border-b border-greyLight border-opacity-10 ";
        private const string SubLinkClass = "navMenu__item-content text-greyLight whitespace-nowrap text-lg";
        /// <summary>
        /// Same as SubLinkClass plus cursor-pointer; used for links whose href is empty or "#", so
        /// they still show a pointer.
        /// </summary>
        private const string PointerSubLinkClass = "navMenu__item-content text-greyLight whitespace-nowrap text-lg cursor-pointer";

        /// <summary>
        /// Maps the flag to display classes: "hidden" while closed, "block" while open. The six
        /// properties below apply the same rule to their own flags.
        /// </summary>
        private string ShowStartNavCSS
        {
            get
            {
                if (!showStartNav) return "hidden";
                else return "block";
            }
        }

        private string ShowOrganisationNavCSS
        {
            get
            {
                if (!showOrganisationNav) return "hidden";
                else return "block";
            }
        }

        private string ShowLifecycleNavCSS
        {
            get
            {
                if (!showLifecycleNav) return "hidden";
                else return "block";
            }
        }

        private string ShowReportsNavCSS
        {
            get
            {
                if (!showReportsNav) return "hidden";
                else return "block";
            }
        }

        private string ShowLoaderNavCSS
        {
            get
            {
                if (!showLoaderNav) return "hidden";
                else return "block";
            }
        }

        private string showContractManagementNavCSS
        {
            get
            {
                if (!showContractManagementNav) return "hidden";
                else return "block";
            }
        }

        private string showLicenseManagementNavCSS
        {
            get
            {
                if (!showLicenseManagementNav) return "hidden";
                else return "block";
            }
        }
        #endregion


        /// <summary>
        /// Guards the one-time rights evaluation. It is set only on the first pass where both
        /// cascaded values are present.
        /// </summary>
        bool IsParametersSetLoaded = false;

        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        /// <summary>
        /// Cascaded numeric rights of the current user. While it is null, only the outer container
        /// renders. The builders below call Contains on it without a null check, relying on the
        /// guard in BuildRenderTree.
        /// </summary>
        [CascadingParameter] private List<int> RightsList { get; set; }

        /// <summary>
        /// Runs on every parameter update. It returns early until both cascaded values exist,
        /// re-reads the bot setting each time, and computes the area flags only once. Later changes
        /// to RightsList therefore still affect flyout items, which read the list directly, but not
        /// the icon flags.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Neither check sets IsParametersSetLoaded, so the one-time evaluation is simply
            // retried on the next update.
            if (RightsList == null) return;
            if (LicenseData == null) return;
            // Placed before the one-time guard so the bot icon follows the setting on every
            // parameter update, not just the first.
            isLumiActive = await ADManagerSetClassic.GetValueBool("BotIsActive", false);

            if (IsParametersSetLoaded) return;
            IsParametersSetLoaded = true;

            // The rights check runs on the thread pool and is awaited, so the flags are set before
            // the render that follows OnParametersSetAsync.
            await Task.Run(() => 
            {
                CheckRight_MenuItems();
            });
        }

        #region Methods

        #region Navigation
        /// <summary>
        /// Handles routes that take a numeric sub-type. For example, (AppReports, 100) goes to
        /// "/report/100", and (Start, 2) goes to "/start/2". Target types not listed fall to the
        /// default case and do nothing.
        /// </summary>
        private void NavigateToTarget(int targetType, int subType)
        {
            switch (targetType)
            {
                case (int)menu_LinkTargets.AppReports:
                    NavigationManager.NavigateTo("/report/" + subType, forceLoad);
                    break;
                case (int)menu_LinkTargets.Organisation:
                    NavigationManager.NavigateTo("/organisation/" + subType, forceLoad);
                    break;
                case (int)menu_LinkTargets.Start:
                    NavigationManager.NavigateTo("/start/" + subType, forceLoad);
                    break;
                // The en-bloc variant adds a suffix: (AppReports_EnBloc, 110) goes to
                // "/report/110/EditEnBloc".
                case (int)menu_LinkTargets.AppReports_EnBloc:
                    NavigationManager.NavigateTo("/report/" + subType + "/EditEnBloc", forceLoad);
                    break;
                case (int)menu_LinkTargets.ContractManagement:
                    NavigationManager.NavigateTo("/contractManagement/" + subType, forceLoad);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// String-keyed counterpart: (Cloud, "Data") goes to "/cloud/Data". Any target type without
        /// a case here, including the numeric ones above, is ignored.
        /// </summary>
        private void NavigateToTarget(int targetType, string subType)
        {
            switch (targetType)
            {
                case (int)menu_LinkTargets.Cloud:
                    NavigationManager.NavigateTo("/cloud/" + subType, forceLoad);
                    break;
                // The bot route takes no sub-type; the string argument is ignored.
                case (int)menu_LinkTargets.Lumi:
                    NavigationManager.NavigateTo("/askbot", forceLoad);
                    break;
                default:
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Accordion behaviour: the chosen flyout's flag is toggled and every other flag is set
        /// false. Clicking the open area's icon closes it, and clicking another icon switches
        /// panels. For example, with reports open, an organisation click sets showReportsNav false
        /// and showOrganisationNav true.
        /// </summary>
        private void CollapseMenues(menuType menu)
        {
            switch (menu)
            {
                case menuType.start:
                    showStartNav = !showStartNav;
                    showOrganisationNav = false;
                    showLifecycleNav = false;
                    showReportsNav = false;
                    showLoaderNav = false;
                    showLicenseManagementNav = false;
                    showContractManagementNav = false;
                    break;
                case menuType.organisation:
                    showStartNav = false;
                    showOrganisationNav = !showOrganisationNav;
                    showLifecycleNav = false;
                    showReportsNav = false;
                    showLoaderNav = false;
                    showLicenseManagementNav = false;
                    showContractManagementNav = false;
                    break;
                case menuType.lifecycle:
                    showStartNav = false;
                    showOrganisationNav = false;
                    showLifecycleNav = !showLifecycleNav;
                    showReportsNav = false;
                    showLoaderNav = false;
                    showLicenseManagementNav = false;
                    showContractManagementNav = false;
                    break;
                case menuType.report:
                    showStartNav = false;
                    showOrganisationNav = false;
                    showLifecycleNav = false;
                    showReportsNav = !showReportsNav;
                    showLoaderNav = false;
                    showLicenseManagementNav = false;
                    showContractManagementNav = false;
                    break;
                case menuType.loader:
                    showStartNav = false;
                    showOrganisationNav = false;
                    showLifecycleNav = false;
                    showReportsNav = false;
                    showLoaderNav = !showLoaderNav;
                    showLicenseManagementNav = false;
                    showContractManagementNav = false;
                    break;
                case menuType.licenseManagement:
                    showStartNav = false;
                    showOrganisationNav = false;
                    showLifecycleNav = false;
                    showReportsNav = false;
                    showLoaderNav = false;
                    showContractManagementNav = false;
                    showLicenseManagementNav = !showLicenseManagementNav;
                    break;
                case menuType.contractManagement:
                    showStartNav = false;
                    showOrganisationNav = false;
                    showLifecycleNav = false;
                    showReportsNav = false;
                    showLoaderNav = false;
                    showLicenseManagementNav = false;
                    showContractManagementNav = !showContractManagementNav;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Converts right numbers into area flags; an area counts as available when the user holds
        /// any one of its listed rights. For example, a list holding only 128 makes Menu_Orga_Orga
        /// and therefore Menu_Organisation true, while Menu_Orga_MasterData stays false.
        /// </summary>
        private void CheckRight_MenuItems()
        {
            if (RightsList == null) return;

            // These are the rights checked item by item inside the master data group, except 124,
            // which is not part of this flag.
            Menu_Orga_MasterData = RightsList.Contains(145) || RightsList.Contains(117) || RightsList.Contains(118) || RightsList.Contains(119) || RightsList.Contains(120) || RightsList.Contains(121) || RightsList.Contains(122) || RightsList.Contains(20);
            Menu_Orga_Orga = RightsList.Contains(115) || RightsList.Contains(128);
            // Right 13 alone also enables the organisation icon; it is the right behind the user
            // administration group.
            Menu_Organisation = (Menu_Orga_MasterData || Menu_Orga_Orga || RightsList.Contains(13));
            // Matches the rights of the device, chattel, enterprise, operating system and software
            // report groups.
            Menu_Report = RightsList.Contains(107) || RightsList.Contains(108) || RightsList.Contains(291) || RightsList.Contains(109) || RightsList.Contains(12);
            Menu_Lifecycle = RightsList.Contains(87) || RightsList.Contains(280) || RightsList.Contains(83);
            // BuildContractItems checks its own subset of these rights for each of its two groups.
            Menu_ContractManagement = RightsList.Contains(7) || RightsList.Contains(32) || RightsList.Contains(33) || RightsList.Contains(101) || RightsList.Contains(102) || RightsList.Contains(103) || RightsList.Contains(284) || RightsList.Contains(285) || RightsList.Contains(137) || RightsList.Contains(177) || RightsList.Contains(275) || RightsList.Contains(244) || RightsList.Contains(286);
            Menu_LicenseManagement = RightsList.Contains(100);
            // Loader needs right 76; in BuildRenderTree it is also combined with the CloudLoader
            // license module.
            Menu_Loader = RightsList.Contains(76);
        }

        /// <summary>
        /// Null-safe lookup: missing license data, a missing module entry and an inactive module
        /// all give false.
        /// </summary>
        private bool IsModuleActive(TypeOfLicenseModuleAssetDesk module)
        {
            return LicenseData?.GetModuleData(module)?.IsActive ?? false;
        }
        #endregion

        #region Rendering
        /// <summary>
        /// The outer grid has a 6rem column for the icons and a 22rem column for the flyouts.
        /// Sequence numbers 0 to 18 are fixed per call site, so the diff can match each icon and
        /// flyout across renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "compactNavMenu grid h-max mt-4 gap-y-2 grid-cols-[6rem_22rem]");
            if (RightsList != null)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "grid h-max gap-y-2");
                // Start is always enabled and has no disabled image. Every other icon receives its
                // area flag, mostly combined with license modules, as the enabled argument.
                RenderMenuIcon(builder, 4, true, "#", StartGroupClass, "d-inline-block", "Start",
                    "start.svg", null, () => CollapseMenues(menuType.start));
                RenderMenuIcon(builder, 5, Menu_Organisation, null, OrganisationGroupClass, null, "Organisation",
                    "organization.svg", "organization_disable.svg", () => CollapseMenues(menuType.organisation));
                RenderMenuIcon(builder, 6, Menu_Report, null, ActiveGroupClass, null, LocalizationReportRESX.MenuReports,
                    "reports.svg", "reports_disable.svg", () => CollapseMenues(menuType.report));
                // Enabled only with right 76 and an active CloudLoader module; otherwise the
                // greyed image is shown.
                RenderMenuIcon(builder, 7, Menu_Loader && IsModuleActive(TypeOfLicenseModuleAssetDesk.CloudLoader),
                    null, ActiveGroupClass, null, LocalizationReportRESX.Menu_MainItem,
                    "Entra.png", "Entra_disable.png", () => CollapseMenues(menuType.loader));
                RenderMenuIcon(builder, 8, Menu_Lifecycle && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle),
                    null, ActiveGroupClass, null, "Lifecycle",
                    "lifecycle.png", "lifecycle_disable.png", () => CollapseMenues(menuType.lifecycle));
                // Either the ContractManagement or the Procurement module is enough, provided a
                // contract right is held.
                RenderMenuIcon(builder, 9, Menu_ContractManagement
                        && (IsModuleActive(TypeOfLicenseModuleAssetDesk.ContractManagement) || IsModuleActive(TypeOfLicenseModuleAssetDesk.Procurement)),
                    null, ActiveGroupClass, null, LocalizationRESX.MenuContractManagement,
                    "signature.png", "signature_disable.png", () => CollapseMenues(menuType.contractManagement));
                RenderMenuIcon(builder, 10, Menu_LicenseManagement && IsModuleActive(TypeOfLicenseModuleAssetDesk.LicenseManagement),
                    "#", ActiveGroupClass, null, LocalizationReportRESX.LicenseManagement,
                    "licenseManagement.svg", "licenseManagement_disable.svg", () => CollapseMenues(menuType.licenseManagement));
                // The bot icon navigates straight to "/askbot" instead of opening a flyout. Having
                // no disabled image, it leaves an empty slot while isLumiActive is false.
                RenderMenuIcon(builder, 11, isLumiActive, "#", ActiveGroupClass, null, LocalizationReportRESX.AskBot,
                    "lumi.svg", null, () => NavigateToTarget((int)menu_LinkTargets.Lumi, ""));
                builder.CloseElement();

                // Flyouts are always emitted and only hidden by CSS, so their markup exists even
                // for disabled areas. Each builder is wrapped in FlyoutList, which supplies the
                // outer ul.
                RenderFlyout(builder, 12, menuType.start, ShowStartNavCSS, FlyoutList(BuildStartItems));
                RenderFlyout(builder, 13, menuType.organisation, ShowOrganisationNavCSS, FlyoutList(BuildOrganisationItems));
                RenderFlyout(builder, 14, menuType.report, ShowReportsNavCSS, FlyoutList(BuildReportItems));
                RenderFlyout(builder, 15, menuType.lifecycle, ShowLifecycleNavCSS, FlyoutList(BuildLifecycleItems));
                RenderFlyout(builder, 16, menuType.loader, ShowLoaderNavCSS, FlyoutList(BuildLoaderItems));
                RenderFlyout(builder, 17, menuType.contractManagement, showContractManagementNavCSS, FlyoutList(BuildContractItems));
                // Passed unwrapped because BuildLicenseContent adds its FlyoutList itself, and
                // only when the user holds right 93.
                RenderFlyout(builder, 18, menuType.licenseManagement, showLicenseManagementNavCSS, BuildLicenseContent);
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Start flyout: each group appears only if its right is held. The option and reminder
        /// groups navigate straight to "/start/1" and "/start/2".
        /// </summary>
        private void BuildStartItems(RenderTreeBuilder builder)
        {
            if (RightsList.Contains(249))
            {
                // The single sub-link fires the parent's GenerateTree callback instead of
                // navigating; it has an empty href and a tooltip around its text.
                RenderGroup(builder, 0, true, LocalizationRESX.MenuStart_GroupInTree,
                    () => expandStartGroupInTreeSubNav = !expandStartGroupInTreeSubNav,
                    expandStartGroupInTreeSubNav,
                    sub => RenderSubList(sub, 0, items => RenderSubLinkItem(items, 0, "", SubLinkClass,
                        EventCallback.Factory.Create<MouseEventArgs>(this, GenerateTree),
                        WithTooltip(LocalizationRESX.TreeRegenerate_tooltip, null, SpanText(LocalizationRESX.MenuStart_GenerateTree)))));
            }
            if (RightsList.Contains(14))
            {
                RenderGroup(builder, 1, true, LocalizationRESX.MenuStart_Option,
                    () => NavigateToTarget((int)menu_LinkTargets.Start, 1));
            }
            if (RightsList.Contains(8))
            {
                RenderGroup(builder, 2, true, LocalizationRESX.MenuStart_Reminder,
                    () => NavigateToTarget((int)menu_LinkTargets.Start, 2));
            }
            // En-bloc editing needs a device or chattel right (11 or 10) plus right 23 or 173.
            // Inside the group, each sub-link then checks only its own right.
            if ((RightsList.Contains(11) || RightsList.Contains(10)) && (RightsList.Contains(23) || RightsList.Contains(173)))
            {
                RenderGroup(builder, 3, true, LocalizationRESX.MenuStart_EnBlockEdit,
                    () => expandStartEnBlocSubNav = !expandStartEnBlocSubNav,
                    expandStartEnBlocSubNav,
                    sub =>
                    {
                        // The device entry uses href "#" and the pointer style, and opens
                        // "/report/100/EditEnBloc"; the chattel entry opens the 110 variant.
                        if (RightsList.Contains(11))
                            RenderSubLink(sub, 0, LocalizationRESX.MenuStart_EnBlockEdit_Device,
                                () => NavigateToTarget((int)menu_LinkTargets.AppReports_EnBloc, 100), "#", PointerSubLinkClass);
                        if (RightsList.Contains(10))
                            RenderSubLink(sub, 1, LocalizationRESX.MenuStart_EnBlockEdit_Chattels,
                                () => NavigateToTarget((int)menu_LinkTargets.AppReports_EnBloc, 110));
                    });
            }
        }

        /// <summary>
        /// Organisation flyout with three groups: organisation types, master data and user
        /// administration. Each is gated by rights and, for several items, by license modules.
        /// </summary>
        private void BuildOrganisationItems(RenderTreeBuilder builder)
        {
            // Menu_Orga_Orga is true for right 115 or 128, so this group can appear with either
            // right alone.
            if (Menu_Orga_Orga)
            {
                RenderGroup(builder, 0, true, "Organisation",
                    () => expandMenuOrganisationSubNav = !expandMenuOrganisationSubNav,
                    expandMenuOrganisationSubNav,
                    sub =>
                    {
                        // The device group link needs nothing beyond the group's gate. By
                        // contrast, the chattel type link needs 115, 10 and an active Chattels
                        // module.
                        RenderSubLink(sub, 0, LocalizationRESX.MenuOrganisation_DeviceGroup,
                            () => NavigateToTarget((int)menu_LinkTargets.Organisation, 601));
                        if (RightsList.Contains(115) && RightsList.Contains(11))
                            RenderSubLink(sub, 1, LocalizationRESX.MenuOrganisation_DeviceType,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 602));
                        if (RightsList.Contains(115) && RightsList.Contains(10) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Chattels))
                            RenderSubLink(sub, 2, LocalizationRESX.MenuOrganisation_ChattelType,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 603));
                        if (RightsList.Contains(128) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle))
                            RenderSubLink(sub, 3, LocalizationRESX.MenuOrganisation_Servicetype,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 701));
                    });
            }

            // The group appears only if a master-data right is held and at least one of the four
            // modules is active. Each item then rechecks its own right against Lifecycle or
            // Organisation, so the group can open with fewer items than the user has rights for.
            if (Menu_Orga_MasterData
                && (IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle)
                    || IsModuleActive(TypeOfLicenseModuleAssetDesk.Organisation)
                    || IsModuleActive(TypeOfLicenseModuleAssetDesk.Procurement)
                    || IsModuleActive(TypeOfLicenseModuleAssetDesk.ContractManagement)))
            {
                RenderGroup(builder, 1, true, LocalizationRESX.MenuMasterData,
                    () => expandMenuMasterDataSubNav = !expandMenuMasterDataSubNav,
                    expandMenuMasterDataSubNav,
                    sub =>
                    {
                        // Module state is read once per render of the expanded group and reused by
                        // the items below.
                        bool lifecycle = IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle);
                        bool organisation = IsModuleActive(TypeOfLicenseModuleAssetDesk.Organisation);

                        if (RightsList.Contains(145) && lifecycle)
                            RenderSubLink(sub, 0, LocalizationRESX.MenuOrganisation_CompanyCode,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 408));
                        if (RightsList.Contains(117) && lifecycle)
                            RenderSubLink(sub, 1, LocalizationRESX.MenuOrganisation_CostCenter,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 407));
                        if (RightsList.Contains(118) && organisation)
                            RenderSubLink(sub, 2, LocalizationRESX.MenuOrganisation_Location,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 401));
                        if (RightsList.Contains(119) && organisation)
                            RenderSubLink(sub, 3, LocalizationRESX.MenuOrganisation_Building,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 402));
                        if (RightsList.Contains(120) && organisation)
                            RenderSubLink(sub, 4, LocalizationRESX.MenuOrganisation_Floor,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 403));
                        if (RightsList.Contains(121) && organisation)
                            RenderSubLink(sub, 5, LocalizationRESX.MenuOrganisation_Room,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 404));
                        if (RightsList.Contains(122) && organisation)
                            RenderSubLink(sub, 6, LocalizationRESX.MenuOrganisation_Department,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 405));
                        if (RightsList.Contains(20) && organisation)
                            RenderSubLink(sub, 7, LocalizationRESX.MenuOrganisation_Employee,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 406));
                        // Distributors need right 124 and any of Lifecycle, Procurement or
                        // ContractManagement. Because 124 is outside Menu_Orga_MasterData, the
                        // entry only shows when another master-data right opens the group.
                        if (RightsList.Contains(124)
                            && (lifecycle
                                || IsModuleActive(TypeOfLicenseModuleAssetDesk.Procurement)
                                || IsModuleActive(TypeOfLicenseModuleAssetDesk.ContractManagement)))
                            RenderSubLink(sub, 8, LocalizationRESX.MenuOrganisation_Distributor,
                                () => NavigateToTarget((int)menu_LinkTargets.Organisation, 409));
                    });
            }

            // Right 13 shows both user administration links with no further checks.
            if (RightsList.Contains(13))
            {
                RenderGroup(builder, 2, true, LocalizationRESX.MenuOrganisation_UserAdministration,
                    () => expandMenuUserAdministrationSubNav = !expandMenuUserAdministrationSubNav,
                    expandMenuUserAdministrationSubNav,
                    sub =>
                    {
                        RenderSubLink(sub, 0, LocalizationRESX.MenuOrganisation_UserRole,
                            () => NavigateToTarget((int)menu_LinkTargets.Organisation, 604));
                        RenderSubLink(sub, 1, LocalizationRESX.MenuOrganisation_User,
                            () => NavigateToTarget((int)menu_LinkTargets.Organisation, 605));
                    });
            }
        }

        /// <summary>
        /// Reports flyout: one group per report family, each with a single overview link to
        /// "/report/{id}". Only the device group's li carries href "#".
        /// </summary>
        private void BuildReportItems(RenderTreeBuilder builder)
        {
            if (RightsList.Contains(107))
            {
                RenderGroup(builder, 0, true, LocalizationReportRESX.MenuDevice,
                    () => expandReportsDeviceSubNav = !expandReportsDeviceSubNav,
                    expandReportsDeviceSubNav,
                    sub => RenderSubLink(sub, 0, LocalizationReportRESX.MenuDeviceOverview,
                        () => NavigateToTarget((int)menu_LinkTargets.AppReports, 100)));
            }
            if (RightsList.Contains(108) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Chattels))
            {
                // Chattel reports also need the Chattels license module.
                RenderGroup(builder, 1, false, LocalizationReportRESX.MenuChattel,
                    () => expandReportsChattelSubNav = !expandReportsChattelSubNav,
                    expandReportsChattelSubNav,
                    sub => RenderSubLink(sub, 0, LocalizationReportRESX.MenuChattelOverview,
                        () => NavigateToTarget((int)menu_LinkTargets.AppReports, 110)));
            }
            if (RightsList.Contains(291))
            {
                RenderGroup(builder, 2, false, LocalizationReportRESX.MenuEnterprise,
                    () => expandReportsEnterpriseSubNav = !expandReportsEnterpriseSubNav,
                    expandReportsEnterpriseSubNav,
                    sub => RenderSubLink(sub, 0, LocalizationReportRESX.MenuEnterpriseassetoverview,
                        () => NavigateToTarget((int)menu_LinkTargets.AppReports, 200)));
            }
            if (RightsList.Contains(109))
            {
                RenderGroup(builder, 3, false, LocalizationReportRESX.MenuOperatingsystem,
                    () => expandOpSubNav = !expandOpSubNav,
                    expandOpSubNav,
                    sub => RenderSubLink(sub, 0, LocalizationReportRESX.MenuOperatingsystem,
                        () => NavigateToTarget((int)menu_LinkTargets.AppReports, 120)));
            }
            if (RightsList.Contains(12))
            {
                RenderGroup(builder, 4, false, LocalizationReportRESX.MenuSoftware,
                    () => expandSoftwareSubNav = !expandSoftwareSubNav,
                    expandSoftwareSubNav,
                    sub => RenderSubLink(sub, 0, LocalizationReportRESX.MenuInstalledSoftware,
                        () => NavigateToTarget((int)menu_LinkTargets.AppReports, 130)));
            }
        }

        /// <summary>
        /// Lifecycle flyout: every group requires the Lifecycle module, and the handovers group
        /// also requires Organisation.
        /// </summary>
        private void BuildLifecycleItems(RenderTreeBuilder builder)
        {
            if (RightsList.Contains(87) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle))
            {
                // The performance link calls NavigationManager directly with LifeCycleUri instead
                // of going through NavigateToTarget.
                RenderGroup(builder, 0, true, "Performance",
                    () => expandLifecyclePerformanceSubNav = !expandLifecyclePerformanceSubNav,
                    expandLifecyclePerformanceSubNav,
                    sub => RenderSubLink(sub, 0, "Lifecycle Performance View",
                        () => NavigationManager.NavigateTo(LifeCycleUri, false)));
            }
            // The title joins both localized strings with " / "; the two links go to "/report/502"
            // and "/report/503".
            if (RightsList.Contains(280)
                && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle)
                && IsModuleActive(TypeOfLicenseModuleAssetDesk.Organisation))
            {
                RenderGroup(builder, 1, true, LocalizationReportRESX.Handovers + " / " + LocalizationReportRESX.Returns,
                    () => expandLifecycleHandoversSubNav = !expandLifecycleHandoversSubNav,
                    expandLifecycleHandoversSubNav,
                    sub =>
                    {
                        RenderSubLink(sub, 0, LocalizationReportRESX.Handovers,
                            () => NavigateToTarget((int)menu_LinkTargets.AppReports, 502));
                        RenderSubLink(sub, 1, LocalizationReportRESX.Returns,
                            () => NavigateToTarget((int)menu_LinkTargets.AppReports, 503));
                    });
            }
            // Disposal data opens "/report/2007".
            if (RightsList.Contains(83) && IsModuleActive(TypeOfLicenseModuleAssetDesk.Lifecycle))
            {
                RenderGroup(builder, 2, true, LocalizationReportRESX.MenuDisposal,
                    () => expandLifecycleDisposalSubNav = !expandLifecycleDisposalSubNav,
                    expandLifecycleDisposalSubNav,
                    sub => RenderSubLink(sub, 0, LocalizationReportRESX.MenuAssetDisposedData,
                        () => NavigateToTarget((int)menu_LinkTargets.AppReports, 2007)));
            }
        }

        /// <summary>
        /// Loader flyout groups navigate directly: "/cloud/Config" with right 79 and "/cloud/Data"
        /// with right 76.
        /// </summary>
        private void BuildLoaderItems(RenderTreeBuilder builder)
        {
            if (RightsList.Contains(79))
            {
                RenderGroup(builder, 0, true, LocalizationReportRESX.Menu_Configuration,
                    () => NavigateToTarget((int)menu_LinkTargets.Cloud, "Config"));
            }
            if (RightsList.Contains(76))
            {
                RenderGroup(builder, 1, true, LocalizationReportRESX.Menu_CloudData,
                    () => NavigateToTarget((int)menu_LinkTargets.Cloud, "Data"));
            }
        }

        /// <summary>
        /// Contract flyout: a contracts group for right 7 or 101, linking to
        /// "/contractManagement/1001" and "/contractManagement/1002", and a reports group for any
        /// of five report rights.
        /// </summary>
        private void BuildContractItems(RenderTreeBuilder builder)
        {
            if (RightsList.Contains(7) || RightsList.Contains(101))
            {
                RenderGroup(builder, 0, true, LocalizationRESX.Contracts,
                    () => expandContractsSubNav = !expandContractsSubNav,
                    expandContractsSubNav,
                    sub =>
                    {
                        if (RightsList.Contains(7))
                            RenderSubLink(sub, 0, LocalizationRESX.MenuContractManagement_ContractGroup,
                                () => NavigateToTarget((int)menu_LinkTargets.ContractManagement, 1001), "", PointerSubLinkClass);
                        if (RightsList.Contains(101))
                            RenderSubLink(sub, 1, LocalizationRESX.MenuContractManagement_ContractList,
                                () => NavigateToTarget((int)menu_LinkTargets.ContractManagement, 1002), "", PointerSubLinkClass);
                    });
            }
            // Shown if any one of the five report rights is held; each link inside then checks its
            // own right.
            if (RightsList.Contains(284) || RightsList.Contains(137) || RightsList.Contains(177) || RightsList.Contains(275) || RightsList.Contains(244))
            {
                RenderGroup(builder, 1, true, LocalizationRESX.TabReports,
                    () => expandContractReportsSubNav = !expandContractReportsSubNav,
                    expandContractReportsSubNav,
                    sub => RenderSubList(sub, 0, items =>
                    {
                        // All report links share the single ul built by RenderSubList, unlike
                        // RenderSubLink, which gives each link its own list. Sub-types 1100 to
                        // 1104 select the five reports.
                        if (RightsList.Contains(284))
                            RenderContractReportLink(items, 0, LocalizationReportRESX.ContractCashFlow, 1104);
                        if (RightsList.Contains(137))
                            RenderContractReportLink(items, 1, LocalizationReportRESX.ContractByPartner, 1100);
                        if (RightsList.Contains(177))
                            RenderContractReportLink(items, 2, LocalizationReportRESX.ContractByObject, 1101);
                        if (RightsList.Contains(275))
                            RenderContractReportLink(items, 3, LocalizationReportRESX.ContractByEmployee, 1102);
                        if (RightsList.Contains(244))
                            RenderContractReportLink(items, 4, LocalizationReportRESX.ContractBySWLicense, 1103);
                    }));
            }
        }

        /// <summary>
        /// Contract report entry with an empty href and the pointer style; a click routes to
        /// "/contractManagement/{subType}".
        /// </summary>
        private void RenderContractReportLink(RenderTreeBuilder builder, int sequence, string text, int subType)
        {
            RenderSubLinkItem(builder, sequence, "", PointerSubLinkClass,
                Callback(() => NavigateToTarget((int)menu_LinkTargets.ContractManagement, subType)), SpanText(text));
        }

        /// <summary>
        /// Fills the license flyout with a single group linking to "/report/300".
        /// </summary>
        private void BuildLicenseContent(RenderTreeBuilder builder)
        {
            // Without right 93 the flyout container still renders but stays empty.
            if (!RightsList.Contains(93)) return;

            builder.AddContent(0, FlyoutList(list => RenderGroup(list, 0, true, LocalizationReportRESX.LicenseOverview,
                () => NavigateToTarget((int)menu_LinkTargets.AppReports, 300))));
        }

        /// <summary>
        /// Renders one icon slot. When enabled, it is a NavLink whose click runs onClick and whose
        /// content is the icon inside a tooltip showing the title; href is set only when given.
        /// When disabled, it shows the greyed image in a plain div with no handler, or an empty
        /// slot if disabledIcon is null.
        /// </summary>
        private void RenderMenuIcon(RenderTreeBuilder builder, int sequence, bool enabled, string? href, string linkClass,
            string? tooltipClass, string title, string icon, string? disabledIcon, Action onClick)
        {
            // The region gives this helper its own sequence space, so the fixed numbers 0 to 7
            // below do not clash between the eight icon calls.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "compactNavMenu__item leading-14");
            if (enabled)
            {
                builder.OpenComponent<NavLink>(2);
                // A null href leaves the NavLink without an href parameter.
                if (href != null)
                    builder.AddComponentParameter(3, "href", href);
                builder.AddComponentParameter(4, "class", linkClass);
                builder.AddComponentParameter(5, "onclick", Callback(onClick));
                builder.AddComponentParameter(6, "ChildContent", WithTooltip(title, tooltipClass, IconImage(icon)));
                builder.CloseComponent();
            }
            else if (disabledIcon != null)
            {
                // Raw markup is inserted verbatim; the class comes from a constant and the image
                // from a literal file name.
                builder.AddMarkupContent(7, "<div class=\"" + DisabledGroupClass + "\">" + ImageTag(disabledIcon) + "</div>");
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void RenderFlyout(RenderTreeBuilder builder, int sequence, menuType menu, string visibilityCss, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            // Leaving the panel with the mouse toggles its flag. Because the panel is visible only
            // while that flag is true, this closes it.
            builder.AddAttribute(1, "onmouseleave", Callback(() => CollapseMenues(menu)));
            // The visibility class comes first and FlyoutClass supplies the separating space.
            builder.AddAttribute(2, "class", visibilityCss + FlyoutClass);
            builder.AddContent(3, content);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders one flyout list item: a clickable header showing the title, with the subItems
        /// fragment below it only while expanded is true. Groups called without subItems act as
        /// plain links, because their onClick navigates.
        /// </summary>
        private void RenderGroup(RenderTreeBuilder builder, int sequence, bool withHref, string title, Action onClick,
            bool expanded = false, RenderFragment? subItems = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "li");
            // withHref only adds href "#" to the li element; the header div always carries href
            // "#".
            if (withHref)
                builder.AddAttribute(1, "href", "#");
            builder.AddAttribute(2, "class", GroupItemClass);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "href", "#");
            builder.AddAttribute(5, "class", GroupHeaderClass);
            builder.AddAttribute(6, "onclick", Callback(onClick));
            builder.AddContent(7, SpanText(title));
            builder.CloseElement();
            // A collapsed group omits its children from the render tree entirely, rather than
            // hiding them with CSS.
            if (expanded && subItems != null)
                builder.AddContent(8, subItems);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps a single link in its own ul, so consecutive sub-links become separate lists. The
        /// defaults are an empty href and the style without a pointer.
        /// </summary>
        private void RenderSubLink(RenderTreeBuilder builder, int sequence, string text, Action onClick,
            string href = "", string linkClass = SubLinkClass)
        {
            RenderSubList(builder, sequence, items => RenderSubLinkItem(items, 0, href, linkClass, Callback(onClick), SpanText(text)));
        }

        /// <summary>
        /// Static because it only uses the builder and constants; the region keeps the inner
        /// numbers 0 to 2 independent of the caller's.
        /// </summary>
        private static void RenderSubList(RenderTreeBuilder builder, int sequence, RenderFragment items)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", SubListClass);
            builder.AddContent(2, items);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// One li containing a NavLink; href, style, click callback and content all come from the
        /// caller.
        /// </summary>
        private static void RenderSubLinkItem(RenderTreeBuilder builder, int sequence, string href, string linkClass,
            EventCallback<MouseEventArgs> onClick, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "class", SubItemClass);
            builder.OpenComponent<NavLink>(2);
            builder.AddComponentParameter(3, "href", href);
            builder.AddComponentParameter(4, "class", linkClass);
            builder.AddComponentParameter(5, "onclick", onClick);
            builder.AddComponentParameter(6, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps items in the flyout's top-level ul and returns it as a fragment, so it can be
        /// handed to RenderFlyout or nested inside another builder.
        /// </summary>
        private static RenderFragment FlyoutList(RenderFragment items) => builder =>
        {
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", FlyoutListClass);
            builder.AddContent(2, items);
            builder.CloseElement();
        };

        /// <summary>
        /// Wraps content in an AntDesign tooltip placed bottom-left with its arrow at the centre;
        /// the Class parameter is set only when tooltipClass is given.
        /// </summary>
        private static RenderFragment WithTooltip(string title, string? tooltipClass, RenderFragment content) => builder =>
        {
            builder.OpenComponent<AntDesign.Tooltip>(0);
            if (tooltipClass != null)
                builder.AddComponentParameter(1, "Class", tooltipClass);
            builder.AddComponentParameter(2, "Title", title);
            builder.AddComponentParameter(3, "ArrowPointAtCenter", true);
            builder.AddComponentParameter(4, "Placement", AntDesign.Placement.BottomLeft);
            builder.AddComponentParameter(5, "ChildContent", content);
            builder.CloseComponent();
        };

        /// <summary>
        /// Text is added as content, so Blazor encodes it rather than treating it as markup.
        /// </summary>
        private static RenderFragment SpanText(string text) => builder =>
        {
            builder.OpenElement(0, "span");
            builder.AddContent(1, text);
            builder.CloseElement();
        };

        /// <summary>
        /// Returns the image markup as a fragment so it can be passed into WithTooltip.
        /// </summary>
        private static RenderFragment IconImage(string icon) => builder => builder.AddMarkupContent(0, ImageTag(icon));

        /// <summary>
        /// For example, "start.svg" yields an img tag with src "./images/icons/menu/start.svg" and
        /// the GroupIconClass classes. The file name is concatenated without encoding.
        /// </summary>
        private static string ImageTag(string icon)
        {
            return "<img src=\"" + MenuIconPath + icon + "\" class=\"" + GroupIconClass + "\">";
        }

        /// <summary>
        /// Binding the callback to this component makes Blazor re-render it after the action runs;
        /// that is how toggled expand and show flags become visible.
        /// </summary>
        private EventCallback<MouseEventArgs> Callback(Action action)
        {
            return EventCallback.Factory.Create<MouseEventArgs>(this, action);
        }
        #endregion
    }
}
