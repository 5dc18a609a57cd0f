/*
 * Receives an HWCardIOModel through the NodeDetail parameter and takes its helpers, navigation,
 * JavaScript interop, HTTP clients and browser storage services from dependency injection. The
 * shown class adds no lifecycle override, so Blazor's default lifecycle applies as parameters
 * change.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle;
using DRARIRA.AssetDesk.Tree;
using DRARIRA.Controls;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Adapter
{
    public partial class Network : ComponentBase
    {
        /// <summary>
        /// The parent supplies this, and it stays null if the parent leaves it out. A new value on
        /// a parent re-render replaces the old one and triggers this component's parameter update.
        /// </summary>
        [Parameter]
        public HWCardIOModel NodeDetail { get; set; }
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject]
        private System.Net.Http.HttpClient httpClient { get; set; }
        /// <summary>
        /// These protected stores call the browser through JavaScript interop. Accessing them
        /// during server prerendering throws, so their use is only valid after the first
        /// interactive render.
        /// </summary>
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
    }
}
