/*
 * Shows a two-column panel: the left column hosts Mobile_Peripherie_Tree, and the right column
 * hosts Mobile_Peripherie_Detail, which is fed the node the tree last selected. The tree reports a
 * selection through OnTreeNodeSelect, and OnNodeSelected stores it in NodeInfo. The callback is
 * created with this component as its receiver, so Blazor re-renders this component after the
 * handler runs, and the detail column receives the new node.
 */
using AssetManagerUI.Shared.Components.Details.Common;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Peripherie
{
    public class Mobile_Peripherie : ComponentBase
    {
        [Inject]
        DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
        [Inject]
        DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }
        [Inject]
        protected ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        protected ILocalStorageService LocalStorage { get; set; }
        [Inject]
        protected HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Starts as an empty model so the detail component gets a non-null node before the tree
        /// reports any selection.
        /// </summary>
        private HWMobileCameraIOModel NodeInfo { get; set; } = new HWMobileCameraIOModel();

        /// <summary>
        /// The sequence numbers are fixed literals because Blazor's diffing matches frames by them.
        /// Computing or reordering them would make re-renders rebuild or mismatch the child
        /// components.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "p-4 grid border-greyLight1 gap-x-4 rounded-xl h-indexDetailTab grid-cols-[40%_59%] align-content-start");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-start-1 col-end-2 text-2xl p-8 border border-solid  border-borderColor rounded-xl grid grid-rows-indexRow h-indexDetailTab2");
            builder.OpenComponent<Mobile_Peripherie_Tree>(4);
            builder.AddComponentParameter(5, "DetailDataInfo", DetailDataInfo);
            // Binding the callback to this component triggers its re-render after OnNodeSelected,
            // which pushes the new NodeInfo into the detail column.
            builder.AddComponentParameter(6, "OnTreeNodeSelect", EventCallback.Factory.Create<HWMobileCameraIOModel>(this, OnNodeSelected));
            builder.CloseComponent();
            builder.CloseElement();

            // Whitespace markup between the two columns; it carries no content.
            builder.AddMarkupContent(7, "\r\n    ");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "max-h-indexDetailTab border border-solid border-borderColor rounded-xl col-start-2 col-end-3 p-4 bg-white grid h-indexDetailTab2");
            builder.OpenComponent<Mobile_Peripherie_Detail>(10);
            builder.AddComponentParameter(11, "NodeData", NodeInfo);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        public void OnNodeSelected(HWMobileCameraIOModel nodeDetail)
        {
            // Replaces the reference without copying. A null from the tree is stored as-is and
            // passed on to the detail component.
            NodeInfo = nodeDetail;
        }
    }
}
