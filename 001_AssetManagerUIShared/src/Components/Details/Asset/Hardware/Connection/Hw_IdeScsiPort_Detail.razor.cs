/*
 * Picks the detail view for one node of an IDE/SCSI port tree by its NodeTypeID and renders it as
 * a child component, passing the same NodeDetail down as its only parameter. Nothing is rendered
 * when NodeDetail is null or the type ID is outside 1 to 7.
 */
using AssetManagerUI.Shared.Components.Details.Asset.Hardware.Connection;
using AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.Connection
{
    public class Hw_IdeScsiPort_Detail:ComponentBase
    {
        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; }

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
            if (NodeDetail == null)
                return;

            // Each type ID maps to its own child view, except 4 and 5, which both open ComAndLpt.
            // Any other value matches no case and leaves the tree empty.
            switch (NodeDetail.NodeTypeID)
            {
                case 1:
                    // Sequence numbers step by two because each child uses its own number and the
                    // next one for its parameter; for example type 3 opens HDD at 4 and sets
                    // NodeDetail at 5.
                    BuildNodeComponent<Controller>(__builder, 0);
                    break;
                case 2:
                    BuildNodeComponent<Channel>(__builder, 2);
                    break;
                case 3:
                    BuildNodeComponent<HDD>(__builder, 4);
                    break;
                case 4:
                case 5:
                    BuildNodeComponent<ComAndLpt>(__builder, 6);
                    break;
                case 6:
                    BuildNodeComponent<CDRom>(__builder, 8);
                    break;
                case 7:
                    BuildNodeComponent<Port>(__builder, 10);
                    break;
            }
        }

        /// <summary>
        /// Emits one component frame with NodeDetail as its parameter. The caller must reserve both
        /// sequence and sequence + 1 so that frames stay distinct across branches.
        /// </summary>
        private void BuildNodeComponent<TComponent>(RenderTreeBuilder __builder, int sequence) where TComponent : IComponent
        {
            __builder.OpenComponent<TComponent>(sequence);
            __builder.AddComponentParameter(sequence + 1, "NodeDetail", NodeDetail);
            __builder.CloseComponent();
        }
    }
}
