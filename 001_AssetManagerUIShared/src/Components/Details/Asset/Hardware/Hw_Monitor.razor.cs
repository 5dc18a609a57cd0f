/*
 * Lays out a monitor asset as a two-column grid, with a node tree on the left and the chosen
 * node's details beside it. The tree gets the asset's detail data and reports a click through
 * OnTreeNodeSelect. OnNodeSelected keeps the chosen model in NodeInfo, and the next render hands
 * that model to Hw_Monitor_Detail. NodeInfo is the only state passed between the two children.
 */
using AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Monitor;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware
{
    public class Hw_Monitor : ComponentBase
    {
        [Parameter]
        public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }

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

        /// <summary>
        /// Begins as an empty model, so the detail pane gets a non-null object before the first
        /// click.
        /// </summary>
        HWMonitorIOModel NodeInfo { get; set; } = new HWMonitorIOModel();

        public void OnNodeSelected(HWMonitorIOModel nodeDetail)
        {
            NodeInfo = nodeDetail;
        }

        /// <summary>
        /// Sequence numbers 0 to 9 are constant literals so that Blazor's diff can pair frames
        /// across renders; keep them unique and unchanged when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid border-greyLight1 rounded-xl px-5 pt-4 grid-cols-[40%_60%] align-content-start h-assetDetailHeight");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-start-1 col-end-2 text-2xl p-8 border border-solid  border-borderColor rounded-xl grid grid-rows-indexRow h-assetInfoTreeHeight max-h-assetInfoTreeMaxHeight");
            builder.OpenComponent<Hw_Monitor_Tree>(4);
            builder.AddComponentParameter(5, "DetailDataInfo", DetailDataInfo);
            // Binding the callback to this component makes Blazor re-render it after
            // OnNodeSelected returns, which is how the detail pane sees the new node.
            builder.AddComponentParameter(6, "OnTreeNodeSelect", EventCallback.Factory.Create<HWMonitorIOModel>(this, OnNodeSelected));
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(7, "\r\n\r\n    ");

            builder.OpenComponent<Hw_Monitor_Detail>(8);
            // "NodeData" has to match a parameter name on Hw_Monitor_Detail, or setting parameters
            // fails at render time.
            builder.AddComponentParameter(9, "NodeData", NodeInfo);
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
