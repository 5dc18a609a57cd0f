/*
 * Chooses which hardware detail view to show for a node: its type number selects one child
 * component, and the same NodeDetail object is passed straight through to that child, which reads
 * and marks the shared object. Nothing is rendered when NodeDetail is null or when its type number
 * is outside 1 to 4.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using DRARIRA.AssetDesk.API.Core;
using Blazored.LocalStorage;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.BLL.IOModels;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam
{
    public class Hw_CPUBoardRAM_Detail : ComponentBase
    {
        [Parameter] public DynamicNodeDetail NodeDetail { get; set; }

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A null parameter renders nothing instead of failing on the NodeTypeID read below.
            if (NodeDetail == null) { return; }

            // Type 1 shows CPU, 2 the mainboard, 3 RAM and 4 TPM, and any other value falls
            // through the switch and leaves the output empty. Only one branch runs per render, so
            // each child keeps its own fixed pair of sequence numbers. Those numbers need not
            // follow the case order as long as no two branches share one.
            switch (NodeDetail.NodeTypeID)
            {
                case 1:
                    __builder.OpenComponent<CPU>(0);
                    __builder.AddComponentParameter(1, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
                case 2:
                    __builder.OpenComponent<HW_Mainboard>(2);
                    __builder.AddComponentParameter(3, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
                case 3:
                    __builder.OpenComponent<RAM>(6);
                    __builder.AddComponentParameter(7, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
                case 4:
                    __builder.OpenComponent<TPM>(4);
                    __builder.AddComponentParameter(5, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
            }
        }
    }
}
