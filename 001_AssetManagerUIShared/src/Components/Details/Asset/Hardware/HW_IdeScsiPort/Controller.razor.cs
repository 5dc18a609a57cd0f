/*
 * Shows read-only details of an IDE/SCSI controller node from an asset detail tree. When
 * parameters arrive, it fetches the controller record by the node's ControllerID from the API. The
 * shared NodeDetail.LstNotReload list, keyed by this component's type name, limits this to one
 * fetch until a new instance initializes. A 401 response clears the stored access token and forces
 * a full reload to the login redirect, and other failures go to the cascaded popup. The markup is
 * built by hand with RenderTreeBuilder, with one label and read-only text box per field from a
 * helper that puts each field in its own region.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using System.Linq.Expressions;
using DRARIRA.Controls.Controls.Common;
using AssetManagerUI.Shared.Components.Details.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort
{
    public class Controller : ComponentBase
    {
        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; }
        private HWControllerIOModel NodeData { get; set; }

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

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

        protected override Task OnInitializedAsync()
        {
            // Removing the type name here makes every newly created instance fetch once, even if
            // an earlier instance left its name in the shared list.
            if (NodeDetail != null && NodeDetail.LstNotReload.Contains(this.GetType().Name))
                NodeDetail.LstNotReload.Remove(this.GetType().Name);
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // With no node data, any earlier record is dropped, and BuildRenderTree then draws
            // only the empty outer div.
            if (NodeDetail?.NodeData == null)
            {
                NodeData = null;
                return;
            }

            if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
                return;

            // The name is added before the request is awaited, so parameter updates that arrive
            // during the await return early instead of starting a second fetch. The name stays in
            // the list even if the request fails.
            NodeDetail.LstNotReload.Add(this.GetType().Name);
            var strKeyFieldValue = NodeDetail?.NodeData?.ControllerID;
            var _httpClient = await apiHttpClient.GetAuthenticatedClient(false);
            // The request task is not awaited here. GetFromJsonAsync awaits it, and the same task
            // is handed to ShowError on failure.
            var httpResponse = _httpClient.GetAsync($"HWController/{(object)strKeyFieldValue}");
            JsonResponse<HWControllerIOModel> result = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWControllerIOModel>>(httpResponse);
            if (result?.IsSuccess == true)
            {
                NodeData = result.Data;
            }
            else if (result?.ErrorCode == 401)
            {
                // forceLoad true makes the browser load the login redirect as a full page load
                // instead of using client-side routing.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(httpResponse, result?.Message);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null record is replaced by a new empty model, so the check below can rely on
            // HWControllerID alone to choose what to show.
            if (NodeData == null)
                NodeData = new HWControllerIOModel();

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            builder.AddAttribute(2, "style", "overflow:auto");
            // Only a record with a nonzero HWControllerID shows the header and the field grid, so
            // an ID of 0 counts as no record.
            if (NodeData != null && NodeData.HWControllerID != 0)
            {
                builder.AddMarkupContent(3, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> IDE/SCSI Controller</div>");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(6, "style", "overflow:auto");
                // The numbers 7 to 10 are region sequences. Each region restarts its own numbering
                // at 0, so the helper can be called repeatedly without sequence clashes.
                AddReadOnlyField(builder, 7, "controller_Name", LocalizationDetailRESX.Name,
                    NodeData.ControllerName, value => NodeData.ControllerName = value, () => NodeData.ControllerName);
                AddReadOnlyField(builder, 8, "controller_Manufacturer", LocalizationDetailRESX.Manufacturer,
                    NodeData.Manufacturer, value => NodeData.Manufacturer = value, () => NodeData.Manufacturer);
                AddReadOnlyField(builder, 9, "controller_Protocol", LocalizationDetailRESX.Protocol,
                    NodeData.ProtocolSupported, value => NodeData.ProtocolSupported = value, () => NodeData.ProtocolSupported);
                AddReadOnlyField(builder, 10, "controller_Revision", LocalizationDetailRESX.Revision,
                    NodeData.Revision, value => NodeData.Revision = value, () => NodeData.Revision);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Adds one caption label and a read-only DRARIRATextBox. setValue writes edits back into
        /// NodeData, and valueExpression identifies the bound property for the box.
        /// </summary>
        private void AddReadOnlyField(RenderTreeBuilder builder, int sequence, string id, string caption,
            string value, Action<string> setValue, Expression<Func<string>> valueExpression)
        {
            // The region gives the fixed inner sequence numbers their own scope, so the diff can
            // match each field's elements across renders.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, caption);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRATextBox>(5);
            builder.AddComponentParameter(6, "Id", id);
            builder.AddComponentParameter(7, "ReadOnly", true);
            builder.AddComponentParameter(8, "Text", value);
            // Passing this as the receiver makes the component re-render after the callback stores
            // the new value.
            builder.AddComponentParameter(9, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
            builder.AddComponentParameter(10, "TextExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
