/*
 * Wraps each page that uses this layout in a col-12 div and passes the configured REST API base
 * address down to that page as an unnamed string cascading value. OnInitialized reads the address
 * from configuration before the first render, so BuildRenderTree cascades the value that was read.
 * If the setting is absent, or no configuration is injected, null is cascaded.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using System.Net.Http;

namespace AssetManagerUI.Shared
{
    public class LoginLayout : LayoutComponentBase
    {
        private string ApiUrl { get; set; }

        [Inject]
        private IConfiguration _config { get; set; }

        #region Injects

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        NavigationManager Navigation { get; set; }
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
        #endregion

        protected override void OnInitialized()
        {
            // The colon path addresses the ApiUrl key under the RestSvc section. The
            // null-conditional leaves ApiUrl null when no configuration is available.
            ApiUrl = _config?["RestSvc:ApiUrl"];
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Sequence numbers are fixed literals so the renderer's diff can match the same frames
            // across renders.
            __builder.OpenElement(0, "div");

            __builder.AddAttribute(1, "class", "col-12");

            // No Name is given, so any descendant with a string-typed CascadingParameter receives
            // this value by type. A closer string cascade further down the tree would take
            // precedence.
            __builder.OpenComponent<CascadingValue<string>>(2);
            __builder.AddAttribute(3, "Value", ApiUrl);
            __builder.AddAttribute(4, "ChildContent", new RenderFragment((__builder2) => {
                __builder2.AddMarkupContent(5, "<br class=\"h-enblocModalHeight h-enblocModalInnerHeight\"><br>\r\n        ");
                // Body is the routed page content, rendered inside the cascade after the two line
                // breaks, so the page and its children can see ApiUrl.
                __builder2.AddContent(6, Body);
            }));
            __builder.CloseComponent();

            __builder.CloseElement();
        }
    }
}
