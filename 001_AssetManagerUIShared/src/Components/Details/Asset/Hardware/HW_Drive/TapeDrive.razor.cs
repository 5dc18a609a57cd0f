/*
 * Shows a read-only panel of tape drive storage details taken from a shared NodeDetail. It builds
 * its render tree by hand rather than from markup. NodeDetail.LstNotReload acts as a load-once
 * flag keyed by this type's name. Initialization clears the flag, the first parameter pass with
 * data sets it and casts the node data, and later passes skip while the flag stays set. Rendering
 * then lays out a header and a grid of label and text box pairs.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive
{
    public class TapeDrive : ComponentBase
    {
        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; }

        /// <summary>
        /// Cast from NodeDetail.NodeData on the first loading pass; BuildRenderTree replaces a null
        /// value with a new empty model before rendering.
        /// </summary>
        HWStorageIOModel NodeData { get; set; }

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

        protected override Task OnInitializedAsync()
        {
            
            // Clearing this type's name on initialization lets a new instance load its data even
            // if an earlier instance left the name in the shared list.
            if (NodeDetail != null && NodeDetail.LstNotReload.Contains(GetType().Name))
            {
                NodeDetail.LstNotReload.Remove(GetType().Name);
            }

            return base.OnInitializedAsync();
        }
        
         protected async override Task OnParametersSetAsync()
        {
            // Without node data the model is cleared, so rendering falls back to an empty model
            // and shows only the outer wrapper.
            if (NodeDetail?.NodeData == null)
            {
                NodeData = null;
                return;
            }
            // A name already in the list means this type has loaded for this NodeDetail. The
            // method then returns early and keeps the earlier NodeData, even if
            // NodeDetail.NodeData has since changed.
            if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
                return;
            NodeDetail.LstNotReload.Add(GetType().Name);
            await base.OnParametersSetAsync();

            // The direct cast throws if the node data is not an HWStorageIOModel.
            NodeData = (HWStorageIOModel)NodeDetail.NodeData;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (NodeData == null)
            {
                // Keeps the field reads below from hitting null.
                NodeData = new HWStorageIOModel();
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            // Only a non-zero HWStorageID renders the header and field grid; a model whose ID is 0
            // leaves the wrapper div empty.
            if (NodeData != null && NodeData.HWStorageID != 0)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                builder.AddContent(4, LocalizationDetailRESX.TapeDrive);
                builder.CloseElement();

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(7, "style", "overflow:auto");
                // Each field gets its own outer sequence number (8 to 11), and AddReadOnlyField
                // wraps its content in a region under that number.
                AddReadOnlyField(builder, 8, "storage_Model", LocalizationDetailRESX.Model,
                    NodeData.Model, value => NodeData.Model = value, () => NodeData.Model);
                AddReadOnlyField(builder, 9, "storage_Description", LocalizationDetailRESX.Description,
                    NodeData.Description, value => NodeData.Description = value, () => NodeData.Description);
                AddReadOnlyField(builder, 10, "storage_Manufacturer", LocalizationDetailRESX.Manufacturer,
                    NodeData.Manufacturer, value => NodeData.Manufacturer = value, () => NodeData.Manufacturer);
                AddReadOnlyField(builder, 11, "storage_InterfaceType", LocalizationDetailRESX.InterfaceType,
                    NodeData.InterfaceType, value => NodeData.InterfaceType = value, () => NodeData.InterfaceType);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Opening a region gives the inner sequence numbers 0 to 10 their own scope, so repeating
        /// them in every call does not confuse render diffing.
        /// </summary>
        private void AddReadOnlyField(RenderTreeBuilder builder, int sequence, string id, string label,
            string text, Action<string> setText, Expression<Func<string>> textExpression)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, label);
            builder.AddContent(4, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(5);
            builder.AddComponentParameter(6, "Id", id);
            builder.AddComponentParameter(7, "ReadOnly", true);
            builder.AddComponentParameter(8, "Text", text);
            // The callback is bound to this component, so when the text box invokes it, setText
            // writes the value back into NodeData and this component re-renders.
            builder.AddComponentParameter(9, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
            builder.AddComponentParameter(10, "TextExpression", textExpression);
            builder.CloseComponent();

            builder.CloseRegion();
        }
    }
}
