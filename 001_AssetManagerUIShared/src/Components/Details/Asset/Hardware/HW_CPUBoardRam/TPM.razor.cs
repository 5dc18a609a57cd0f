/*
 * Hosts the TPM view for a node by copying the node's data into a TPM model once and handing that
 * model to TPM_Detail for display. A marker holding this type's name in the node's LstNotReload
 * list decides whether the copy happens. A new instance clears the marker in OnInitializedAsync,
 * and OnParametersSetAsync then copies the data and sets the marker again, so later parameter
 * updates are skipped while the marker stays.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam
{
    public class TPM : ComponentBase
    {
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

        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; } = new();
        private HWTPMIOModel TpmInfo { get; set; } = new();
        protected override Task OnInitializedAsync()
        {
            // Clearing a marker left by an earlier instance that shares this NodeDetail lets this
            // instance load the data on its first parameter set.
            if (NodeDetail != null && NodeDetail.LstNotReload.Contains(GetType().Name))
            {
                NodeDetail.LstNotReload.Remove(GetType().Name);
            }

            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            if (NodeDetail == null) { return; }
            // While the marker is present, later parameter sets keep the model already shown
            // instead of copying NodeData again.
            if (NodeDetail.LstNotReload.Contains(GetType().Name)) { return; }
            NodeDetail.LstNotReload.Add(GetType().Name);
            if(NodeDetail != null)
                TpmInfo = NodeDetail.NodeData;
            await base.OnParametersSetAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Before the first copy, the child receives the empty model created as this property's
            // default.
            __builder.OpenComponent<TPM_Detail>(0);
            __builder.AddComponentParameter(1, "TpmInfo", TpmInfo);
            __builder.CloseComponent();
        }
    }
}
