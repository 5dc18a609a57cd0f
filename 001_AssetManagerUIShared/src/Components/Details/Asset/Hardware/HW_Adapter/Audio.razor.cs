/*
 * Holds the inputs of a Blazor component for one hardware card record. A parent passes an
 * HWCardIOModel in through a component parameter, and the framework's dependency injection fills
 * each [Inject] property before the component first initializes.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle;
using DRARIRA.AssetDesk.Tree;
using DRARIRA.Controls;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Adapter
{
    public partial class Audio : ComponentBase
    {
        /// <summary>
        /// The parent sets this on each render that passes a new value. It stays null if no value
        /// is given, and nothing here checks for null.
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
        /// ProtectedSessionStorage and ProtectedLocalStorage work through JavaScript interop, so
        /// reads and writes succeed only once the component is interactive, not during
        /// prerendering.
        /// </summary>
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
    }
}
