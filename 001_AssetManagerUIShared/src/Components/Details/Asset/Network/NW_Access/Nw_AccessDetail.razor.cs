/*
 * Renders the detail panel for one network access entry. An outer container div is always emitted.
 * The header with the network card caption, and the bordered box holding Nw_Access_Detail_Data,
 * appear only when an entry is given and its NWAccessID is not zero, so a null entry leaves an
 * empty container.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System.Net.Http;
using System.Net.Http.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Network.NW_Access
{
    public class Nw_Access_Detail : ComponentBase
    {
        #region Property
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Parameter]
        public NWAccess_IPAddressDataIOModel? NodeDetail { get; set; }
        #endregion

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The outer div is opened before the branch and closed after it, so the container
            // keeps its layout classes even when it is empty.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            if (NodeDetail != null && NodeDetail.NWAccessID != 0)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                builder.AddContent(4, Resources.LocalizationDetailRESX.NetworkCard);
                builder.CloseElement();

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(7, "style", "overflow:auto");
                // The child component receives the same NodeDetail reference that this component
                // was given.
                builder.OpenComponent<Nw_Access_Detail_Data>(8);
                builder.AddComponentParameter(9, "NodeDetail", NodeDetail);
                builder.CloseComponent();
                builder.CloseElement();
            }
            // Closes the outer div in both branches, which keeps the OpenElement and CloseElement
            // calls balanced.
            builder.CloseElement();
        }
    }
}
