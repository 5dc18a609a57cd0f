/*
 * Declares the inputs of a Blazor component that shows an adapter's detail. The HWCardIOModel
 * arrives as the HWAdapterData parameter, unlike the NodeDetail name used by the sibling
 * components. The injected services come from the application's dependency injection container.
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
    public partial class Hw_Adapter_Detail : ComponentBase
    {
        /// <summary>
        /// Blazor assigns this from the matching attribute on the parent's tag. It stays null when
        /// the parent omits the attribute, and no null check exists here.
        /// </summary>
        [Parameter]
        public HWCardIOModel HWAdapterData { get; set; }
        /// <summary>
        /// Injected properties are set after construction. They are null inside a constructor and
        /// available from OnInitialized onward.
        /// </summary>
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
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
    }
}
