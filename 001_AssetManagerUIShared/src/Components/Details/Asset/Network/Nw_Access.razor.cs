/*
 * Partial code-behind for a Blazor component that takes form detail data from its parent,
 * remembers the network access IP address node most recently passed to OnNodeSelected, and
 * receives helper, storage and HTTP services through injection.
 */
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Localization;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.Security;

namespace AssetManagerUI.Shared.Components.Details.Asset.Network
{
    public partial class Nw_Access: ComponentBase
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }
        /// <summary>
        /// Stays null until OnNodeSelected runs, so any markup that reads it must allow for no
        /// selection.
        /// </summary>
        NWAccess_IPAddressDataIOModel NodeInfo {  get; set; }

        public void OnNodeSelected(NWAccess_IPAddressDataIOModel nodeDetail)
        {
            // Each call replaces the previous node, and passing null clears the selection.
            NodeInfo = nodeDetail;
        }

        #region Injects

        /// <summary>
        /// The framework assigns these injected properties before the component initializes.
        /// </summary>
        [Inject] LocalizationDataHelper? DBLocalizationData { get; set; }
        [Inject] DictionaryHelper? DBDictionary { get; set; }
        [Inject] ADManagerSetHelper? ADManagerSetClassic {  get; set; }

        [Inject] NavigationManager? Navigation { get; set; }
        [Inject] IJSRuntime? JsRuntime { get; set; }
        [Inject] ApiHttpClientFactory? apiHttpClient { get; set; }
        [Inject] ILocalStorageService LocalStorage { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] ProtectedLocalStorage ProtectedLocalStore { get; set; }
        #endregion
    }
}
