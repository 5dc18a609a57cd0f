/*
 * Renders the shared KPIView component without passing any parameters, so everything this view
 * shows and loads comes from that component.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Web;

namespace DRARIRA.AssetDesk.Lifecycle.KPI.PerformanceView
{
    public class PerformanceView : ComponentBase
    {
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// The render tree holds just that one component, at sequence number 0, with no attributes
        /// or child content.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DRARIRA.Blazor.KPIView.Components.KPIView>(0);
            builder.CloseComponent();
        }
    }
}
