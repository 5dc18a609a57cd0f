/*
 * Renders a fixed Storage heading as static markup and nothing else. The output depends on no
 * parameter, state or injected service, so every render produces the same single frame.
 */
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort.Data
{
    /// <summary>
    /// Takes no parameters, so a parent can place it without supplying any data.
    /// </summary>
    public class Storage : ComponentBase
    {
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

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The heading is added as one raw HTML markup frame at sequence 0, not as separate
            // element and text frames.
            __builder.AddMarkupContent(0, "<h3>Storage</h3>");
        }
    }
}
