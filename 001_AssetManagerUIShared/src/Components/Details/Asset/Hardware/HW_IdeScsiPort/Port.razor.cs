/*
 * Shows a read-only panel of model, manufacturer, description, serial number and version for one
 * storage port. When parameters are set, it fetches the record from the HWStorage API by the
 * StorageID carried in NodeDetail.NodeData and then renders it. A 401 clears the stored access
 * token and forces a full redirect to login, and other failures show a popup. The class name in
 * NodeDetail.LstNotReload, a list shared through NodeDetail, marks that this view has already
 * loaded, so later parameter sets skip the request.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using Blazored.LocalStorage;
using AssetManagerUI.Shared.Components.Details.Asset.Hardware.Connection;
using AssetManagerUI.Shared.Components.Details.Resources;
using System.Runtime;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Net.Http.Json;
using AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort.Data;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort
{
    public class Port : ComponentBase
    {
        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; }


        /// <summary>
        /// Null until a fetch succeeds; BuildRenderTree replaces null with an empty model whose
        /// HWStorageID of 0 hides the fields.
        /// </summary>
        private HWStorageIOModel NodeData { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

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

		protected override async Task OnInitializedAsync()
		{
			// Clearing the marker on first initialization makes each new instance fetch once, even
			// if an earlier instance left its name in the list.
			if(NodeDetail !=null && NodeDetail.LstNotReload.Contains(GetType().Name))
			{
                NodeDetail.LstNotReload.Remove(GetType().Name);
			}	
			await base.OnInitializedAsync();
		}

		protected async override Task OnParametersSetAsync()
        {
            if (NodeDetail?.NodeData == null)
            {
                NodeData = null;
                return;
            }

            // A marker that is present means this instance has already fetched for this
            // NodeDetail, so re-renders by the parent do not repeat the request.
            if (NodeDetail.LstNotReload.Contains(GetType().Name))
                return;

            // The marker is added before the request, so it stays even when the fetch fails, and
            // no retry happens until the component is created again.
            NodeDetail.LstNotReload.Add(GetType().Name);

			var storageID = NodeDetail?.NodeData?.StorageID;
            var clientApiWithAuth = await apiHttpClient.GetAuthenticatedClient();
            // The request task is not awaited here; it is passed whole to GetFromJsonAsync and, on
            // failure, to ShowError.
            var httpResponse = clientApiWithAuth.GetAsync($"HWStorage/{storageID}");

            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWStorageIOModel>>(httpResponse);

            // On failure NodeData keeps whatever it held before, so an earlier record stays on
            // screen.
            if (response?.IsSuccess == true)
            {
                NodeData = response.Data;
            }
            else if (response?.ErrorCode == 401)
            {
                // The token is removed before a forced full-page navigation, so the reloaded app
                // starts without it.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(httpResponse, response?.Message);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (NodeData == null)
                NodeData = new HWStorageIOModel();

            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            __builder.AddAttribute(2, "style", "overflow:auto");
            // Fields appear only for a loaded record. An ID of 0, which includes the empty model
            // set above, leaves the outer div empty.
            if (NodeData != null && NodeData.HWStorageID != 0)
            {
                __builder.AddMarkupContent(3, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> Port</div>");
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "class", "d-xl text-xl content-start mt-2 rounded-lg border");
                __builder.AddAttribute(6, "style", "overflow:auto");
                // Each field gets its own outer sequence, 7 to 11, and uses the same id for its
                // label and its text box.
                BuildReadOnlyField(__builder, 7, "port_Model", LocalizationDetailRESX.Name, NodeData.Model, value => NodeData.Model = value, () => NodeData.Model);
                BuildReadOnlyField(__builder, 8, "port_Manufacturer", LocalizationDetailRESX.Manufacturer, NodeData.Manufacturer, value => NodeData.Manufacturer = value, () => NodeData.Manufacturer);
                BuildReadOnlyField(__builder, 9, "port_Descr", LocalizationDetailRESX.Description, NodeData.Descr, value => NodeData.Descr = value, () => NodeData.Descr);
                BuildReadOnlyField(__builder, 10, "port_SerialNumber", LocalizationDetailRESX.SerialNumber, NodeData.SerialNumber, value => NodeData.SerialNumber = value, () => NodeData.SerialNumber);
                BuildReadOnlyField(__builder, 11, "port_Version", LocalizationDetailRESX.Version, NodeData.Version, value => NodeData.Version = value, () => NodeData.Version);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

        /// <summary>
        /// Writes a label and a read-only DRARIRATextBox bound to one NodeData property through a
        /// setter callback and an expression that names that property.
        /// </summary>
        private void BuildReadOnlyField(RenderTreeBuilder __builder, int sequence, string id, string caption, string text, Action<string> textChanged, Expression<Func<string>> textExpression)
        {
            // The region gives the inner frames their own numbering, so reusing 0 to 10 for every
            // field does not clash with the caller's sequences.
            __builder.OpenRegion(sequence);
            __builder.OpenElement(0, "label");
            __builder.AddAttribute(1, "class", "font-medium my-auto");
            __builder.AddAttribute(2, "for", id);
            __builder.AddContent(3, caption);
            __builder.AddContent(4, ":");
            __builder.CloseElement();
            __builder.OpenComponent<DRARIRATextBox>(5);
            __builder.AddComponentParameter(6, "Id", id);
            __builder.AddComponentParameter(7, "ReadOnly", true);
            __builder.AddComponentParameter(8, "Text", text);
            __builder.AddComponentParameter(9, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
            __builder.AddComponentParameter(10, "TextExpression", textExpression);
            __builder.CloseComponent();
            __builder.CloseRegion();
        }
    }
}
