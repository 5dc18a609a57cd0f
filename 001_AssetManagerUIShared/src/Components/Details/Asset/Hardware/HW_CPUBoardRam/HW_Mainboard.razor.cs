/*
 * Shows a parent-supplied node's base board data as a Blazor component. The node's LstNotReload
 * list, keyed by this component's type name, is cleared on initialization and set on the first
 * parameter pass, so MainboardInfo is read from NodeData only once.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam
{
    public partial class HW_Mainboard
    {
        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; }

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject] private DictionaryHelper DBDictionary { get; set; }

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject] private NavigationManager Navigation { get; set; }

        [Inject] private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }

        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

        [Inject] private HttpClient httpClient { get; set; }

        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }


        private HWBaseBoardIOModel MainboardInfo { get; set; }

		protected override Task OnInitializedAsync()
		{
			// Removing the type name lets a newly created instance load again, even if an earlier
			// instance left its marker in the shared list.
			if(NodeDetail != null && NodeDetail.LstNotReload.Contains(this.GetType().Name)) NodeDetail.LstNotReload.Remove(this.GetType().Name);
			return base.OnInitializedAsync();
		}

		protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            if (NodeDetail != null)
            {
                // Once marked, later parameter sets return here and keep the current
                // MainboardInfo, even if NodeData has since changed.
                if(NodeDetail.LstNotReload.Contains(this.GetType().Name)) return;
                NodeDetail.LstNotReload.Add(this.GetType().Name);
            }

			// Without a NodeDetail the guard is skipped, so this runs on every parameter set and
			// leaves MainboardInfo null.
			MainboardInfo = NodeDetail?.NodeData;
        }
    }
}
