/*
 * Builds the application shell around every routed page: a top bar with logo, culture selector,
 * user dropdown and info icon, a collapsible sidebar, and the page body, all wrapped in a
 * content-blocking loading panel. On initialization it copies the signed-in user's claims into
 * User and requests the role rights. Only if that request succeeds does it load license data,
 * localization and manager settings, then it hides the loading panel. The shared popup box, toast
 * and loading-panel callbacks, edit-form warning, rights, license and user reach child pages
 * through a CascadingParametersWrapper. The render tree is built by hand from nested
 * RenderFragment methods, and the compactNavMenu flag switches between the full and the compact
 * sidebar.
 */
using System.Security.Claims;
using AntDesign;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.MainLayout;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared;

public class MainLayout : LayoutComponentBase
{
    #region Page init

    [Inject]
    AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
    [Inject]
    NavigationManager NavigationManager { get; set; }


    [Inject]
    DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject]
    DictionaryHelper DBDictionary { get; set; }
    [Inject]
    ADManagerSetHelper ADManagerSetClassic { get; set; }

    /// <summary>
    /// Starts as Empty so the showToastNotification getter can tell it has not been created yet and
    /// builds it once.
    /// </summary>
    private EventCallback<DRARIRAToastNotificationArguments> _showToastNotification = EventCallback<DRARIRAToastNotificationArguments>.Empty;

    #endregion

    [Inject]
    private NavigationManager Navigation { get; set; }

    /// <summary>
    /// False by default, so the full sidebar shows first; it drives both toggler classes, the grid
    /// column template and which menu component is rendered.
    /// </summary>
    private bool compactNavMenu;

    /// <summary>
    /// Placeholder shown until the claims are read; it stays in place if the user is not
    /// authenticated.
    /// </summary>
    [Parameter]
    public UserIOModel User { get; set; } = new UserIOModel() { UserName = "Unknown", EmployeeFullName = "Unknown", UserID = 0 };
    /// <summary>
    /// Exactly one of the two arrow icons is visible: the expanded sidebar shows the left arrow
    /// that collapses it, and the compact sidebar shows the right arrow that expands it.
    /// </summary>
    private string TogglerLeft => compactNavMenu ? "hidden" : "block";
    private string TogglerRight => compactNavMenu ? "block" : "hidden";
    private string NavMenuCssClass => compactNavMenu ? "grid-cols-compactSidebar" : "grid-cols-sidebar";
    [Inject]
    private IJSRuntime JsRuntime { get; set; }
    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject]
    private ILocalStorageService LocalStorage { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }
    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }
    /// <summary>
    /// Stays null until the rights request succeeds, so children receive null before then or after
    /// a failure.
    /// </summary>
    public List<int> RightsList { get; set; }
    /// <summary>
    /// Stays null if the license request fails; the company-name check below then compares null
    /// with the string and counts as a mismatch.
    /// </summary>
    public DRARIRA.License.LicenseDataManagerAssetDesk LicenseData { get; set; } = null;
    private void ToggleNavMenu()
    {
        compactNavMenu = !compactNavMenu;
    }
    /// <summary>
    /// Because this is async void, the framework renders right away with the loading panel visible
    /// and does not wait here; the end of the method re-renders through InvokeAsync. Exceptions are
    /// caught and passed to DispatchExceptionAsync so they reach the renderer's error handling
    /// instead of being lost.
    /// </summary>
    protected override async void OnInitialized()
    {
        Exception initError = null;
        try
        {
        var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        var user = authState.User;
        if (user?.Identity != null && user.Identity.IsAuthenticated)
        {
            if (User != null)
            {
                // A missing UserFullName claim gives null and a missing UserName gives an empty
                // string. A missing UserAdminID becomes "0", so 0. A non-numeric one makes
                // int.Parse throw, and the catch below handles that.
                User.EmployeeFullName = user.FindFirst(c => c.Type == "UserFullName")?.Value;
                User.UserName = user.FindFirst(c => c.Type == "UserName")?.Value ?? string.Empty;
                User.UserID = int.Parse(user.FindFirst(c => c.Type == "UserAdminID")?.Value ?? "0");
            }

            var apiClient = await apiHttpClient.GetAuthenticatedClient(false);
            // The request task is started here but awaited inside the GetFromJsonAsync helper; the
            // same task is also handed to ShowError if the call fails.
            var getRightsTask = apiClient.GetAsync("RightsToUserRole/GetUserRoleRights");
            var getRights = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<int>>>(getRightsTask);

            if (getRights?.IsSuccess == true)
            {
                // A successful response with no Data gives an empty list rather than null.
                RightsList = getRights?.Data ?? new List<int>();


                // License data must be loaded before the company-name check below, which reads
                // LicenseData.
                await GetLicenseData();
                await DBLocalizationData.ReadFromDBAsync(false);
                await ADManagerSetClassic.ReadFromDBAsync();
                

                // If the license, its Web module data or its CompanyName is missing, the
                // comparison is null != string and the import request is sent. The result is
                // discarded, so initialization does not wait for the import and never sees its
                // outcome.
                if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Web)?.CompanyName != "Sample Company")
                {
                    ////VYTVOŘENÍ/UPDATE PŘEDPŘIPRAVENÉHO BOTMODELU A PROCESŮ
                    var importBotModelTask = apiClient.GetAsync("ADW_BotModelImporter/ImportBotModelFile");
                    _ = apiHttpClient.GetFromJsonAsync<JsonResponse>(importBotModelTask);
                }
            }
            else
            {
                // On failure, license, localization and manager settings are not loaded, but the
                // loading panel is still hidden afterwards.
                await PopupMessageBox.ShowError(getRightsTask, getRights?.Message);
            }
        }
        }
        catch (Exception ex)
        {
            initError = ex;
        }

        // Reached after success, a failed rights call or an exception, so the panel is hidden in
        // every case. InvokeAsync is used because the continuation after the awaits may not run on
        // the renderer's context.
        LoadingPanelVisible = false;
        await InvokeAsync(StateHasChanged);
        if (initError != null)
        {
            await DispatchExceptionAsync(initError);
        }
    }

    

    /// <summary>
    /// Overwrites LicenseData only on a successful response; a failed or null response leaves the
    /// previous value, null on first load.
    /// </summary>
    private async Task GetLicenseData()
    {
        var client = await apiHttpClient.GetAuthenticatedClient(false);
       
            var getLicenseDataTask = client.GetAsync("AssetDeskLicense/GetInfo");
            var licenseData = await apiHttpClient.GetFromJsonAsync<JsonResponse<LicenseDataManagerAssetDesk>>(getLicenseDataTask);

            if (licenseData?.IsSuccess == true)
            {
                LicenseData = licenseData?.Data;
            }
        
    }

    /// <summary>
    /// Tells the API to log out, ignores its response, then removes accessToken from browser
    /// localStorage. The link that calls this points at /login.
    /// </summary>
    private async Task Logout()
    {
        var apiClient = await apiHttpClient.GetAuthenticatedClient(false);
        var response = await apiClient.GetAsync("Authentication/logout");
        await JSRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
    }
    /// <summary>
    /// forceLoad true reloads the whole app from the root, which runs initialization again.
    /// </summary>
    private void RefreshPage()
    {
        Navigation.NavigateTo("/", true);
    }

    #region Notifications

    private DRARIRAToastNotification ToastNotification { get; set; }


    /// <summary>
    /// Creates the callback once, bound to this layout, so that invoking it from a child re-renders
    /// the layout after the handler. Later reads return the cached struct.
    /// </summary>
    public EventCallback<DRARIRAToastNotificationArguments> showToastNotification
    {
        get
        {
            if (_showToastNotification.Equals(EventCallback<DRARIRAToastNotificationArguments>.Empty))
            {
                _showToastNotification = EventCallback.Factory.Create<DRARIRAToastNotificationArguments>(
                    this,
                    (DRARIRAToastNotificationArguments toastNotificationProps) =>
                    {
                        ShowToastNotification(toastNotificationProps);
                    });
            }
            return _showToastNotification;
        }
    }

    /// <summary>
    /// Uses the reference captured in BuildRenderTree, so it can only work after the first render
    /// has assigned ToastNotification.
    /// </summary>
    public void ShowToastNotification(DRARIRAToastNotificationArguments toastNotificationProps)
    {
        ToastNotification.Show(toastNotificationProps);
    }

    #endregion

    #region Loadingpanel
    /// <summary>
    /// Default caption, restored whenever ShowLoadingPanel receives a null caption.
    /// </summary>
    private string LoadingPanelCaption { get; set; } = LocalizationRESX.OnLoading;
    private bool LoadingPanelVisible { get; set; } = true;

    private EventCallback<DRARIRALoadingPanelArguments> _showLoadingPanel = EventCallback<DRARIRALoadingPanelArguments>.Empty;

    /// <summary>
    /// Same lazy, cached pattern as showToastNotification; the handler awaits ShowLoadingPanel, so
    /// the automatic re-render after it runs once the panel state is set.
    /// </summary>
    public EventCallback<DRARIRALoadingPanelArguments> showLoadingPanel
    {
        get
        {
            if (_showLoadingPanel.Equals(EventCallback<DRARIRALoadingPanelArguments>.Empty))
            {
                _showLoadingPanel = EventCallback.Factory.Create<DRARIRALoadingPanelArguments>(
                    this,
                    async (DRARIRALoadingPanelArguments value) =>
                    {
                        await ShowLoadingPanel(value);
                    });
            }
            return _showLoadingPanel;
        }

    }

    /// <summary>
    /// When showing the panel, it renders and yields for one millisecond so the panel can be drawn
    /// before the caller starts long work. When hiding, it does not render itself and relies on the
    /// re-render that follows an EventCallback handler, or on the caller.
    /// </summary>
    public async Task ShowLoadingPanel(DRARIRALoadingPanelArguments value)
    {
        LoadingPanelVisible = value.Visible;
        LoadingPanelCaption = value.Caption ?? LocalizationRESX.OnLoading;
        if (value.Visible)
        {
            StateHasChanged();
            await Task.Delay(1);
        }
    }
    #endregion
    /// <summary>
    /// Assigned by the reference capture in BuildRenderTree and passed to children; only this class
    /// sets it.
    /// </summary>
    public DRARIRAPopupMessageBox PopupMessageBox { get; private set; }

    public DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged;

    private InfoPopup infoPopup;
    /// <summary>
    /// The null check covers calls made before the InfoPopup reference has been captured by
    /// rendering.
    /// </summary>
    private async Task OpenInfoPopup()
    {
        if (infoPopup != null)
        {
            await infoPopup.ShowPopup(PopupMessageBox);
        }
    }

    /// <summary>
    /// Success shows an info popup and then reloads from the root. ErrorCode 401 removes the token
    /// and forces navigation to /redirectToLogin. A null response or any other error shows the
    /// error popup with the request task.
    /// </summary>
    private async Task GenerateTree()
    {
        var apiClient = await apiHttpClient.GetAuthenticatedClient(false);
        var response = apiClient.GetAsync("LogGroup/GenerateTree");
        var generateTree = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
        if (generateTree?.IsSuccess == true)
        {
            await PopupMessageBox.Show(LocalizationRESX.ModalTitle_Info, $"<p>{LocalizationRESX.TreeRegenerated}</p>", DRARIRAPopupMessageBox.ButtonOk);
            Navigation.NavigateTo("/", true);
        }
        else if (generateTree?.ErrorCode == 401)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);

        }
        else
        {
            await PopupMessageBox.ShowError(response, generateTree?.Message);
        }
    }

    #region Layout

    /// <summary>
    /// Sequence numbers are fixed for each code position and unique across all the fragment methods
    /// (2 in the title, 20–28 in BuildLayoutContent, 49–63 in the user menu, 95–97 after the
    /// panel), so the diff can match nodes between renders. A new node needs an unused number, and
    /// existing ones must not be renumbered by branch.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The title fragment has its own builder, so its sequence 2 does not collide with the
        // outer frames.
        RenderFragment pageTitle = title => title.AddContent(2, "AssetManagerWeb");

        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", pageTitle);
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");
        builder.OpenComponent<MainLayoutStyle>(4);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n");
        builder.OpenComponent<DRARIRAToastNotification>(6);
        builder.AddComponentReferenceCapture(7, value => ToastNotification = (DRARIRAToastNotification)value);
        builder.CloseComponent();
        builder.AddMarkupContent(8, "\r\n");
        builder.OpenComponent<DRARIRAPopupMessageBox>(9);
        builder.AddComponentReferenceCapture(10, value => PopupMessageBox = (DRARIRAPopupMessageBox)value);
        builder.CloseComponent();
        builder.AddMarkupContent(11, "\r\n");
        builder.OpenComponent<DRARIRAEditFormWarningDataChanged>(12);
        builder.AddComponentReferenceCapture(13, value => EditFormWarningDataChanged = (DRARIRAEditFormWarningDataChanged)value);
        builder.CloseComponent();
        builder.AddMarkupContent(14, "\r\n\r\n");
        builder.OpenComponent<DRARIRALoadingPanel>(15);
        // The whole layout is the panel's child content, so the page renders underneath while the
        // panel blocks it.
        builder.AddComponentParameter(16, "Visible", LoadingPanelVisible);
        builder.AddComponentParameter(17, "IsContentBlocked", true);
        builder.AddComponentParameter(18, "Text", LoadingPanelCaption);
        builder.AddAttribute(19, "ChildContent", new RenderFragment(BuildLayoutContent));
        builder.CloseComponent();
        builder.AddMarkupContent(95, "\r\n\r\n");
        builder.OpenComponent<InfoPopup>(96);
        builder.AddComponentReferenceCapture(97, value => infoPopup = (InfoPopup)value);
        builder.CloseComponent();
    }

    private void BuildLayoutContent(RenderTreeBuilder builder)
    {
        // Parameters are re-set on every render, so RightsList and LicenseData reach child pages
        // only after the StateHasChanged at the end of initialization.
        builder.OpenComponent<CascadingParametersWrapper>(20);
        builder.AddComponentParameter(21, "ShowLoadingPanel", showLoadingPanel);
        builder.AddComponentParameter(22, "ShowToastNotification", showToastNotification);
        builder.AddComponentParameter(23, "PopupMessageBox", PopupMessageBox);
        builder.AddComponentParameter(24, "EditFormWarningDataChanged", EditFormWarningDataChanged);
        builder.AddComponentParameter(25, "RightsList", RightsList);
        builder.AddComponentParameter(26, "LicenseData", LicenseData);
        builder.AddComponentParameter(27, "User", User);
        builder.AddAttribute(28, "ChildContent", new RenderFragment(BuildPage));
        builder.CloseComponent();
    }

    private void BuildPage(RenderTreeBuilder builder)
    {
        builder.OpenElement(29, "div");
        // NavMenuCssClass switches the grid's column template between full and compact sidebar
        // widths.
        builder.AddAttribute(30, "class", "page bg-greyLight1 grid grid-rows-[5rem_1fr] h-screen " + NavMenuCssClass);

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "topbar col-start-2 col-end-3 row-start-1 row-end-2 text-secondaryDark grid grid-cols-topbar h-24 items-center");
        builder.AddMarkupContent(33, "<img class=\"topbar__logo col-start-1 col-end-2 w-16 m-4 block\" src=\"./Images/Logo.png\">\r\n                ");
        builder.OpenElement(34, "a");
        builder.AddAttribute(35, "class", "topbar__link col-start-2 col-end-3 text-3xl font-medium no-underline text-primary py-6 px-4 h-full");
        builder.AddAttribute(36, "href", "");
        // The empty href keeps the anchor a link, and clicking it forces the full reload in
        // RefreshPage.
        builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RefreshPage));
        builder.AddContent(38, "Asset.Desk WEB");
        builder.CloseElement();
        builder.AddMarkupContent(39, "\r\n                ");
        builder.OpenElement(40, "article");
        builder.AddAttribute(41, "class", "bottom-row px-4");
        builder.OpenComponent<CultureSelector>(42);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(43, "\r\n                ");
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "topbar__user-icon col-start-4 col-end-5 h-full relative grid grid-cols-[1fr_5rem] gap-x-4");
        builder.OpenComponent<Dropdown>(46);
        // With AntDesign's ContextMenu trigger, the user dropdown opens on right-click.
        builder.AddComponentParameter(47, "Trigger", new Trigger[] { Trigger.ContextMenu });
        builder.AddAttribute(48, "Overlay", new RenderFragment(BuildUserMenu));
        builder.AddAttribute(59, "ChildContent", new RenderFragment(BuildUserIcon));
        builder.CloseComponent();
        builder.AddMarkupContent(64, "\r\n                    ");
        builder.OpenElement(65, "span");
        builder.AddAttribute(66, "class", "col-start-1 col-end-2 justify-self-end\tblock text-2xl text-greyDark3 font-medium");
        builder.AddContent(67, User?.UserName);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(68, "\r\n                ");
        builder.OpenComponent<NavLink>(69);
        builder.AddComponentParameter(70, "class", "cursor-pointer");
        // Clicking the info icon opens the InfoPopup with the shared PopupMessageBox.
        builder.AddComponentParameter(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenInfoPopup));
        builder.AddAttribute(72, "ChildContent", new RenderFragment(BuildInfoIcon));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(74, "\r\n            ");

        builder.OpenElement(75, "div");
        builder.AddAttribute(76, "class", "sidebar col-start-1 col-end-2 row-start-1 row-end-3 bg-primary p-4 text-2xl grid grid-rows-[1rem_1fr] gap-y-1 overflow-auto");
        builder.OpenElement(77, "div");
        builder.AddAttribute(78, "class", "sidebar__toggler");
        builder.OpenElement(79, "i");
        builder.AddAttribute(80, "class", "fi fi-rr-angle-double-left sidebar__toggler--iconLeft font-black absolute mt-1 left-96 cursor-pointer text-lg text-white " + TogglerLeft);
        builder.AddAttribute(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleNavMenu));
        builder.CloseElement();
        builder.AddMarkupContent(82, "\r\n                    ");
        builder.OpenElement(83, "i");
        builder.AddAttribute(84, "class", "fi fi-rr-angle-double-right sidebar__toggler--iconRight font-black absolute left-16 h-6 mt-1 cursor-pointer text-lg text-white " + TogglerRight);
        builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleNavMenu));
        builder.CloseElement();
        builder.CloseElement();
        // Both menu variants receive the same GenerateTree callback, so tree regeneration works in
        // either sidebar mode.
        if (compactNavMenu)
        {
            builder.OpenComponent<Menu.CompactNavMenu>(86);
            builder.AddComponentParameter(87, "GenerateTree", EventCallback.Factory.Create(this, GenerateTree));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<Menu.NavMenu>(88);
            builder.AddComponentParameter(89, "GenerateTree", EventCallback.Factory.Create(this, GenerateTree));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(90, "\r\n\r\n            ");

        builder.OpenElement(91, "main");
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "mainLayout-main h-full max-h-full w-full max-w-full col-start-2 col-end-3 row-start-2 row-end-3");
        // Body is the routed page that this layout wraps.
        builder.AddContent(94, Body);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void BuildUserMenu(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AntDesign.Menu>(49);
        // Inline offset that places the dropdown menu under the user icon.
        builder.AddComponentParameter(50, "Style", "top:40px!important; right:-90px");
        builder.AddAttribute(51, "ChildContent", new RenderFragment(BuildUserMenuItems));
        builder.CloseComponent();
    }

    private void BuildUserMenuItems(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AntDesign.MenuItem>(52);
        builder.AddAttribute(53, "ChildContent", new RenderFragment(BuildLogoutLink));
        builder.CloseComponent();
    }

    private void BuildLogoutLink(RenderTreeBuilder builder)
    {
        builder.OpenElement(54, "a");
        // The anchor does not prevent default, so the click both calls Logout and follows the
        // /login href.
        builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Logout));
        builder.AddAttribute(56, "rel", "noopener noreferrer");
        builder.AddAttribute(57, "href", "/login");
        builder.AddMarkupContent(58, "\r\n                                        Logout\r\n                                    ");
        builder.CloseElement();
    }

    private void BuildUserIcon(RenderTreeBuilder builder)
    {
        builder.OpenElement(60, "a");
        builder.AddAttribute(61, "class", "ant-dropdown-link");
        // Prevents the anchor's default navigation, so clicking the user icon does nothing beyond
        // what the dropdown trigger handles.
        builder.AddEventPreventDefaultAttribute(62, "onclick", true);
        builder.AddMarkupContent(63, "<img class=\"h-6 absolute right-8 top-8 mt-1 cursor-pointer\" src=\"./Images/Icons/user.svg\" style=\"margin-top: 0.15rem !important;\">");
        builder.CloseElement();
    }

    private void BuildInfoIcon(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(73, "<img class=\"topbar__logo col-start-1 col-end-2 w-9 mx-6 mb-1\" src=\"./Images/Icons/aboutInfo.png\">");
    }

    #endregion
}
