/*
 * Renders the cloud configuration page reached at /Cloud or /Cloud/Config as two tabs, one holding
 * CloudSettings and one holding CloudTransferOptions, and passes a demo-mode flag to each.
 * OnInitializedAsync checks the authentication state. If the user is not signed in, it clears the
 * stored access token and forces a full load of the login redirect; it then reads the demo flag
 * from configuration. BuildRenderTree wraps everything in an AuthorizeView, whose authorized
 * branch builds the layout and tabs through a chain of render methods and whose unauthorized
 * branch renders only RedirectToLogin.
 */
using System.Net.Http;
using System.Threading.Tasks;
using AssetManagerUI.Resources;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Cloud.EntraID;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Cloud
{
    [Microsoft.AspNetCore.Authorization.Authorize]
    [Route("/Cloud")]
    [Route("/Cloud/Config")]
    public class Cloud_EntraID_Configuration : ComponentBase
    {
        /// <summary>
        /// Set in OnInitializedAsync and handed to both tab contents; it stays false for any render
        /// that happens while the authentication check is still being awaited.
        /// </summary>
        private bool isDemoMode;

        [Parameter]
        public string LType { get; set; }

        [Inject]
        private AuthenticationStateProvider authStateProvider { get; set; }

        [Inject]
        private IConfiguration _config { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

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

        protected override async Task OnInitializedAsync()
        {
            var authState = await authStateProvider.GetAuthenticationStateAsync();
            // A missing user or identity counts as not authenticated, through the null-conditional
            // chain and the false fallback.
            bool isAuthenticated = authState.User?.Identity?.IsAuthenticated ?? false;
            if (!isAuthenticated)
            {
                // The token is removed from browser local storage through JS interop, and the
                // navigation forces a full page load rather than client-side routing; the method
                // keeps running afterwards, so the demo flag is still read.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            // GetValue<bool> gives false when the key is absent, so demo mode is on only when
            // ApplicationSettings:DemoMode is set to true.
            isDemoMode = _config != null && _config.GetValue<bool>("ApplicationSettings:DemoMode");
            await base.OnInitializedAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Both branches expect RenderFragment<AuthenticationState>; the lambdas ignore the
            // state and return a method group, which converts to a plain RenderFragment.
            builder.OpenComponent<AuthorizeView>(0);
            builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => RenderAuthorized));
            builder.AddAttribute(2, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => RenderNotAuthorized));
            builder.CloseComponent();
        }

        private void RenderAuthorized(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "index p-4 grid border-greyLight1 gap-x-4 rounded-lg h-indexHeight grid-cols-7");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "index__detail max-h-full border border-solid  border-borderColor rounded-xl col-start-1 col-end-8 p-4 grid ");
            builder.OpenComponent<DxTabs>(4);
            builder.AddComponentParameter(5, "SizeMode", (SizeMode?)SizeMode.Large);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)RenderTabPages);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderTabPages(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabPage>(0);
            // Tab captions come from the localized resource class, and each tab's body is a
            // separate render method passed as its ChildContent.
            builder.AddComponentParameter(1, "Text", LocalizationRESX.TabCloudConnectionSetting);
            builder.AddComponentParameter(2, "CssClass", "tabPage index__detail--header");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderConnectionSettings);
            builder.CloseComponent();

            builder.OpenComponent<DxTabPage>(4);
            builder.AddComponentParameter(5, "Text", LocalizationRESX.TabCloudTransferOptions);
            builder.AddComponentParameter(6, "CssClass", "tabPage");
            builder.AddAttribute(7, "ChildContent", (RenderFragment)RenderTransferOptions);
            builder.CloseComponent();
        }

        private void RenderConnectionSettings(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-full grid");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "h-indexDetailTab overflow-auto");
            // The settings tab puts its component in a fixed-height scrolling container, while the
            // transfer options tab renders its component directly.
            builder.OpenComponent<CloudSettings>(4);
            builder.AddComponentParameter(5, "DemoMode", isDemoMode);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderTransferOptions(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CloudTransferOptions>(0);
            builder.AddComponentParameter(1, "DemoMode", isDemoMode);
            builder.CloseComponent();
        }

        /// <summary>
        /// Static because it reads no instance state, such as the demo flag.
        /// </summary>
        private static void RenderNotAuthorized(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RedirectToLogin>(0);
            builder.CloseComponent();
        }
    }
}
