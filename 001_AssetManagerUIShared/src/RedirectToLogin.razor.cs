/*
 * Serves the /redirectToLogin route and renders nothing; all of its work happens after render.
 * Once an authentication state is cascaded, it settles the UI culture from local storage. On first
 * use it falls back to the browser locale and saves the result back. If the user is not
 * authenticated, it forces a full page load of the login page, passing the culture and, when the
 * current page is not the app root, a returnUrl pointing back to it. DisposeAsync releases the
 * browser-culture JavaScript module only when one was imported.
 */
using System;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;
using System.Net.Http;

namespace AssetManagerUI.Shared
{
    [Route("/redirectToLogin")]
    public class RedirectToLogin : ComponentBase, IAsyncDisposable
{
        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        IJSRuntime JsRuntime { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        private ILocalStorageService LocalStorage { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// A default-constructed Lazy reports IsValueCreated as false, so DisposeAsync skips
        /// disposal until a module has been imported and wrapped.
        /// </summary>
        private Lazy<IJSObjectReference> GetBrowserCulture = new();
        private Lazy<IJSObjectReference> CollocateJsModuleInstance = new();

        [CascadingParameter]
        private Task<AuthenticationState> AuthenticationStateTask { get; set; }

        /// <summary>
        /// This is the fallback culture. It is replaced by the stored or browser value once an
        /// authentication state task is cascaded.
        /// </summary>
        private string culture = "de-DE";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }

        public async ValueTask DisposeAsync()
        {
            // The check keeps Value from being read on the default Lazy, which holds no module.
            if (GetBrowserCulture.IsValueCreated)
            {
                await GetBrowserCulture.Value.DisposeAsync();
            }
        }

        /// <summary>
        /// Runs after every render, not only the first, and does nothing without a cascaded
        /// AuthenticationStateTask. JS interop is done here because it is not available during
        /// prerendering.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (AuthenticationStateTask != null)
            {
                var authenticationState = await AuthenticationStateTask;

                // localStorage.getItem returns null for a missing key, which arrives as a null
                // string and leads into the browser-locale path.
                culture = await JSRuntime.InvokeAsync<string>("localStorage.getItem", "culture");
                if (culture == string.Empty || culture == null)
                {
                    var browserCultureModule = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/GetBrowserCulture.js");
                    // Wrapping the already-loaded module marks the Lazy as created, which is what
                    // lets DisposeAsync release it.
                    GetBrowserCulture = new Lazy<IJSObjectReference>(browserCultureModule);
                    culture = await GetBrowserCulture.Value.InvokeAsync<string>("getBrowserLocale");
                    // Only a bare "de" or "en" is widened to a region culture; any other locale,
                    // such as "fr-FR" or "en-GB", is kept exactly as the browser reported it.
                    switch (culture)
                    {
                        case "de":
                            culture = "de-DE";
                            break;
                        case "en":
                            culture = "en-US";
                            break;
                    }
                    // Persisting the result lets later passes read the culture from storage and
                    // skip the module import.
                    await JSRuntime.InvokeVoidAsync("localStorage.setItem", "culture", culture);
                }

                // A null authentication state, a missing identity or an unauthenticated user all
                // lead to the login redirect.
                if (authenticationState?.User.Identity is null || !authenticationState.User.Identity.IsAuthenticated)

                {
                    var returnUrl = Navigation.ToBaseRelativePath(Navigation.Uri);
                    // if not logged in, navigate to login page
                    if (string.IsNullOrWhiteSpace(returnUrl))
                    {
                        string url = "/login?culture=" + Uri.EscapeDataString(culture) + "&redirectUri=/login";
                        // forceLoad makes the browser request the page from the server instead of
                        // routing inside the running app. Culture de-DE yields
                        // /login?culture=de-DE&redirectUri=/login.
                        Navigation.NavigateTo(url, forceLoad: true);
                    }
                    else
                    {
                        // The returnUrl is escaped, so any "&" or "?" in it stays part of its own
                        // value instead of becoming part of the outer query string.
                        string url = $"/login?culture={Uri.EscapeDataString(culture)}&" +
                            $"redirectUri=/login?returnUrl={Uri.EscapeDataString(returnUrl)}";
                        // For returnUrl assets/list?id=5 and culture de-DE, this navigates to
                        // /login?culture=de-DE&redirectUri=/login?returnUrl=assets%2Flist%3Fid%3D5.
                        Navigation.NavigateTo(url, forceLoad: true);
                    }
                }
            }
        }
    }
}
