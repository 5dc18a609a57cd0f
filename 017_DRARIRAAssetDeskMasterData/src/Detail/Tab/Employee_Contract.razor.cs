/*
 * Blazor component state holding a key supplied by the parent, services supplied by dependency
 * injection, and the CSS class name for its grid container.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab
{
    public partial class Employee_Contract : ComponentBase
    {
        /// <summary>
        /// Nullable, so null means the parent passed no key.
        /// </summary>
        [Parameter]
        public long? PKID { get; set; }
        /// <summary>
        /// Blazor fills each injected property before initialization and throws if a service is
        /// unregistered.
        /// </summary>
        [Inject]
        private LocalizationDataHelper? DBLocalizationData { get; set; }
        [Inject]
        private ADManagerSetHelper? ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager? Navigation { get; set; }
        [Inject]
        private IJSRuntime? JsRuntime { get; set; }
        [Inject]
        private HttpClient? httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage? ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage? ProtectedLocalStore { get; set; }
        /// <summary>
        /// With no access modifier, this property is private like the others.
        /// </summary>
        [Inject]
        ApiHttpClientFactory? apiHttpClient { get; set; }
        // Grid Style Height
        private string dxGridDivStyleClass = "h-historyHeight";
    }
}
