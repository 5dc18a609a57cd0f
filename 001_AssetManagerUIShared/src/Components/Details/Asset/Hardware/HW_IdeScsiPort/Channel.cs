/*
 * A Blazor component that shows the name, manufacturer and protocol of one IDE/SCSI controller
 * channel as read-only fields for the node held by its NodeDetail parameter. When parameters are
 * set, it fetches the channel record from the API by ControllerChannelID and stores it in
 * NodeData, which the render tree then reads. A type-name entry in NodeDetail's shared
 * LstNotReload list stops repeated fetches: the entry is added at load and removed when a new
 * instance initializes. A 401 response clears the stored access token and forces a full reload to
 * the login route, and other failures raise a cascaded error popup.
 */
using AssetManagerUI.Shared.Components.Details;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort
{
    public class Channel : ComponentBase
    {
        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; }

        /// <summary>
        /// Null until a fetch succeeds, and reset to null when no node is given; the render
        /// replaces a null value with an empty model.
        /// </summary>
        private HWControllerChannelIOModel NodeData { get; set; }
        /// <summary>
        /// Supplied by an ancestor as a cascading value; used only to report failed loads.
        /// </summary>
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Runs once per instance before the first OnParametersSetAsync, so removing the mark lets
        /// a newly created instance fetch again even if an earlier instance left its type name in
        /// the shared list.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            // setting for dynamic tabs.
            if (NodeDetail != null && NodeDetail.LstNotReload.Contains(GetType().Name))
            {
                NodeDetail.LstNotReload.Remove(GetType().Name);
            }
            return base.OnInitializedAsync();
        }
        /// <summary>
        /// Runs after initialization and again whenever the parent supplies parameters, so the
        /// LstNotReload check is what prevents a fetch on every parent re-render.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Without node data there is nothing to load, and clearing NodeData makes the render
            // show only the empty outer container.
            if (NodeDetail?.NodeData == null)
            {
                NodeData = null;
                return;
            }
            // The list holds type names, so the mark applies to this component type as a whole,
            // not to one channel or one instance.
            if (NodeDetail.LstNotReload.Contains(GetType().Name))
            {
                return;
            }
            // The mark is added before the request, so a parameter set that arrives while the
            // fetch is pending returns at the check above; a failed fetch leaves the mark, and no
            // retry happens until a new instance initializes.
            NodeDetail.LstNotReload.Add(GetType().Name);
            var objID = NodeDetail?.NodeData?.ControllerChannelID;
            var httpClient = await apiHttpClient.GetAuthenticatedClient();
            var uri = httpClient.GetAsync($"HWControllerChannel/{objID}");
            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWControllerChannelIOModel>>(uri);
            // Comparing with true also covers a null response, which falls through to the error
            // branch.
            if (response?.IsSuccess == true)
            {
                NodeData = response.Data;
            }
            else if (response?.ErrorCode == 401)
            {
                // The stored token is removed through JavaScript interop, then forceLoad makes a
                // full page load instead of client-side routing.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else {
                // A null response passes a null message to the popup.
                await PopupMessageBox.ShowError(uri, response?.Message);
            }
        }

        /// <summary>
        /// The sequence numbers are fixed constants that Blazor uses to diff renders, so they must
        /// stay unique and in order when markup is edited.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Undisplay condition 1 : when node not selected.
            if (NodeData == null) {
                // Ensures the property reads below act on an object rather than on null.
                NodeData = new HWControllerChannelIOModel();
            }
            // The outer scrolling container is always rendered, even when the details inside are
            // hidden.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            __builder.AddAttribute(2, "style", "overflow:auto");
            // Undisplay condition 2 : when node selected but not have any element.
            if (NodeData != null && NodeData.HWControllerChannelID != 0)
            {
                __builder.OpenElement(3, "div");
                __builder.AddAttribute(4, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                __builder.AddContent(5, " IDE/SCSI ");
                __builder.AddContent(6, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.ControllerChannel);
                __builder.CloseElement();
                __builder.AddMarkupContent(7, "\r\n        ");
                __builder.OpenElement(8, "div");
                __builder.AddAttribute(9, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                __builder.AddAttribute(10, "style", "overflow:auto");
                __builder.OpenElement(11, "label");
                __builder.AddAttribute(12, "class", "font-medium my-auto");
                __builder.AddAttribute(13, "for", "channel_Name");
                __builder.AddContent(14, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Name);
                __builder.AddContent(15, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(16, "\r\n            ");
                // A read-only text box bound to ChannelName; the TextChanged callback would write
                // an edited value back into NodeData.
                __builder.OpenComponent<DRARIRATextBox>(17);
                __builder.AddComponentParameter(18, "Id", "channel_Name");
                __builder.AddComponentParameter(19, "ReadOnly", true);
                __builder.AddComponentParameter(20, "Text", NodeData.ChannelName);
                __builder.AddComponentParameter(21, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.ChannelName = __value, NodeData.ChannelName)));
                // The expression names the bound property, so form components can identify the
                // field.
                __builder.AddComponentParameter(22, "TextExpression", (System.Linq.Expressions.Expression<System.Func<string>>)(() => NodeData.ChannelName));
                __builder.CloseComponent();
                __builder.AddMarkupContent(23, "\r\n\r\n            ");
                __builder.OpenElement(24, "label");
                __builder.AddAttribute(25, "class", "font-medium my-auto");
                __builder.AddAttribute(26, "for", "channel_Manufacturer");
                __builder.AddContent(27, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Manufacturer);
                __builder.AddContent(28, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(29, "\r\n            ");
                // Same binding pattern as the name field, applied to Manufacturer.
                __builder.OpenComponent<DRARIRATextBox>(30);
                __builder.AddComponentParameter(31, "Id", "channel_Manufacturer");
                __builder.AddComponentParameter(32, "ReadOnly", true);
                __builder.AddComponentParameter(33, "Text", NodeData.Manufacturer);
                __builder.AddComponentParameter(34, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.Manufacturer = __value, NodeData.Manufacturer)));
                __builder.AddComponentParameter(35, "TextExpression", (System.Linq.Expressions.Expression<System.Func<string>>)(() => NodeData.Manufacturer));
                __builder.CloseComponent();
                __builder.AddMarkupContent(36, "\r\n\r\n            ");
                __builder.OpenElement(37, "label");
                __builder.AddAttribute(38, "class", "font-medium my-auto");
                __builder.AddAttribute(39, "for", "channel_Protocol");
                __builder.AddContent(40, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Protocol);
                __builder.AddContent(41, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(42, "\r\n            ");
                // Same binding pattern, showing ProtocolSupported under the Protocol label.
                __builder.OpenComponent<DRARIRATextBox>(43);
                __builder.AddComponentParameter(44, "Id", "channel_Protocol");
                __builder.AddComponentParameter(45, "ReadOnly", true);
                __builder.AddComponentParameter(46, "Text", NodeData.ProtocolSupported);
                __builder.AddComponentParameter(47, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.ProtocolSupported = __value, NodeData.ProtocolSupported)));
                __builder.AddComponentParameter(48, "TextExpression", (System.Linq.Expressions.Expression<System.Func<string>>)(() => NodeData.ProtocolSupported));
                __builder.CloseComponent();
                // Closes the two-column grid that pairs each label with its text box.
                __builder.CloseElement();
            }
            // Closes the outer container opened at the start of the render.
            __builder.CloseElement();
        }
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        /// <summary>
        /// Used for the forced reload to the login route after a 401.
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }
        /// <summary>
        /// Used to call localStorage.removeItem on the browser when the session is no longer
        /// authorized.
        /// </summary>
        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        #region Authentication API

        /// <summary>
        /// Supplies the authenticated client and performs the JSON request in OnParametersSetAsync.
        /// </summary>
        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject]
        private System.Net.Http.HttpClient httpClient { get; set; }
        [Inject]
        Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion
    }
}
