/*
 * Loads a storage record for the tree node passed in and shows its CD-ROM/DVD fields as read-only
 * controls. OnInitializedAsync takes this component's type name out of the node's LstNotReload
 * list. OnParametersSetAsync then sends the request only while that name is absent, and adds it
 * first, so later parameter updates reuse the loaded data. A successful result is stored in
 * NodeData, which BuildRenderTree reads. A 401 clears the stored access token and reloads into the
 * login redirect, and any other failure shows a popup.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;


namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort
{
    public class CDRom : ComponentBase
    {
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Parameter] public DynamicNodeDetail NodeDetail { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        /// <summary>
        /// Set to null when the node has no data; after a failed request it keeps its previous
        /// value. BuildRenderTree replaces null with a new model before rendering.
        /// </summary>
        HWStorageIOModel NodeData { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        protected override Task OnInitializedAsync()
        {
            // Clearing this component's name lets a newly created instance load once, even if an
            // earlier instance left the name in the shared list.
            if (NodeDetail != null)
            {
                //Not reload When Details
                if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
                {
                    NodeDetail.LstNotReload.Remove(this.GetType().Name);
                }
            }
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Without node data the render shows only the empty outer container.
            if (NodeDetail?.NodeData == null) { NodeData = null; return; }
            else
            {
                if (!NodeDetail.LstNotReload.Contains(this.GetType().Name))
                {
                    // The name is added before the first await, so a parameter update arriving
                    // during the request does not start a second one. It stays in the list even
                    // after a failure, so no retry happens until the component is initialized
                    // again.
                    NodeDetail.LstNotReload.Add(this.GetType().Name);
                    // Member access on dynamic is bound at runtime, so the node data must expose
                    // StorageID. A null ID turns the path into "HWStorage/".
                    dynamic TempData = NodeDetail?.NodeData;
                    object ID = TempData?.StorageID;

                    var client = await apiHttpClient.GetAuthenticatedClient(false);
                    // The task is not awaited here, because the helper below and ShowError both
                    // take the same pending request.
                    Task<HttpResponseMessage> responseTask = client.GetAsync($"HWStorage/{ID}");
                    JsonResponse<HWStorageIOModel> responseData = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWStorageIOModel>>(responseTask);

                    // Comparing with true treats a null response as a failure; ErrorCode and
                    // Message are then read null-safely.
                    if (responseData?.IsSuccess == true)
                    {
                        NodeData = responseData.Data;
                    }
                    else
                    {
                        if (responseData?.ErrorCode == 401)
                        {
                            // Removes the token from browser localStorage through JavaScript, then
                            // forces a full page load of the login redirect instead of client-side
                            // routing.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox.ShowError(responseTask, responseData?.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tree is built by hand with fixed sequence numbers, so each element must keep its
        /// number across renders for diffing to match them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (NodeData == null)
            {
                NodeData = new HWStorageIOModel();
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            builder.AddAttribute(2, "style", "overflow:auto");
            // A record whose HWStorageID is 0 renders only the outer scrolling div, with no
            // heading or fields.
            if (NodeData != null && NodeData.HWStorageID != 0)
            {
                builder.AddMarkupContent(3, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\">CD-ROM/DVD</div>");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(6, "style", "overflow:auto");

                // Each helper call sits in its own region, because the helpers reuse sequence
                // numbers starting at 0 and these would otherwise clash with the numbers used
                // here.
                builder.OpenRegion(7);
                AddLabel(builder, "CdRom_Model", LocalizationDetailRESX.Model);
                builder.CloseRegion();
                builder.OpenRegion(8);
                // The value, the setter lambda and the getter expression all point at the same
                // NodeData property, which gives the control a complete two-way binding set.
                AddReadOnlyTextBox(builder, "CdRom_Model", NodeData.Model, value => NodeData.Model = value, () => NodeData.Model);
                builder.CloseRegion();

                builder.OpenRegion(9);
                AddLabel(builder, "CdRom_Manufacturer", LocalizationDetailRESX.Manufacturer);
                builder.CloseRegion();
                builder.OpenRegion(10);
                AddReadOnlyTextBox(builder, "CdRom_Manufacturer", NodeData.Manufacturer, value => NodeData.Manufacturer = value, () => NodeData.Manufacturer);
                builder.CloseRegion();

                builder.OpenRegion(11);
                AddLabel(builder, "CdRom_Location", LocalizationDetailRESX.Location);
                builder.CloseRegion();
                builder.OpenRegion(12);
                AddReadOnlyTextBox(builder, "CdRom_Location", NodeData.Location, value => NodeData.Location = value, () => NodeData.Location);
                builder.CloseRegion();

                builder.AddMarkupContent(13, "<div class=\"col-start-1 col-end-3\"><br><br></div>");

                builder.OpenRegion(14);
                AddLabel(builder, "CdRom_Capacity", LocalizationDetailRESX.Capacity);
                builder.CloseRegion();
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
                // Capacity is a nullable int and sits in a two-column grid with a fixed "MB"
                // suffix in the second column.
                builder.OpenComponent<DRARIRANumeric<int?>>(17);
                builder.AddComponentParameter(18, "Id", "CdRom_Capacity");
                builder.AddComponentParameter(19, "ReadOnly", true);
                builder.AddComponentParameter(20, "Value", NodeData.Capacity);
                builder.AddComponentParameter(21, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => NodeData.Capacity = value));
                builder.AddComponentParameter(22, "ValueExpression", (Expression<Func<int?>>)(() => NodeData.Capacity));
                builder.CloseComponent();
                builder.AddMarkupContent(23, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
                builder.CloseElement();

                builder.OpenRegion(24);
                AddLabel(builder, "CdRom_InterfaceType", LocalizationDetailRESX.InterfaceType);
                builder.CloseRegion();
                builder.OpenRegion(25);
                AddReadOnlyTextBox(builder, "CdRom_InterfaceType", NodeData.InterfaceType, value => NodeData.InterfaceType = value, () => NodeData.InterfaceType);
                builder.CloseRegion();

                // This label is fixed markup rather than localized text, so it needs no region and
                // takes its own sequence number.
                builder.AddMarkupContent(26, "<label class=\"font-medium my-auto\" for=\"CdRom_SCSIID\">SCSI ID:</label>");
                builder.OpenRegion(27);
                AddReadOnlyTextBox(builder, "CdRom_SCSIID", NodeData.SCSIID, value => NodeData.SCSIID = value, () => NodeData.SCSIID);
                builder.CloseRegion();

                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Adds the colon as a separate content node after the localized text, so resource strings
        /// are stored without it.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, string forId, string text)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", forId);
            builder.AddContent(3, text);
            builder.AddContent(4, ":");
            builder.CloseElement();
        }

        /// <summary>
        /// Passes Text, TextChanged and TextExpression together, matching the parameter set the
        /// text box gets from two-way binding. Its sequence numbers start at 0, so every call must
        /// be wrapped in a region.
        /// </summary>
        private void AddReadOnlyTextBox(RenderTreeBuilder builder, string id, string text, Action<string> setText, Expression<Func<string>> textExpression)
        {
            builder.OpenComponent<DRARIRATextBox>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "ReadOnly", true);
            builder.AddComponentParameter(3, "Text", text);
            builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
            builder.AddComponentParameter(5, "TextExpression", textExpression);
            builder.CloseComponent();
        }

    }

}
