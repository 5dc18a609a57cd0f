/*
 * Declares private injected properties for navigation, JavaScript interop, an HttpClient,
 * protected session and local storage, ADManagerSetHelper and ApiHttpClientFactory. No shown code
 * reads them, and the Execute method has an empty body.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;

namespace DRARIRA.AssetDesk.UserDefFields
{
    public class _Imports
    {
        protected void Execute()
        {
        }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
    }
}
