/*
 * Code-behind for a card that shows one group of reports under a title and icon. It holds only
 * injected services and three parameters, with no logic of its own, so everything it displays
 * comes from what the parent passes in.
 */
using AssetManagerUI.Logging;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Net.Http;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;


namespace AssetManagerUI.Shared.Components.Details.GroupReport
{
    #region Controll Declaration

    public partial class GroupReportCard
    {
        // LocalizationDataHelper
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        // DictionaryHelper
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        // ADManagerSetHelper
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        // NavigationManager
        [Inject] private NavigationManager Navigation { get; set; }
        // IJSRuntime
        [Inject] private IJSRuntime JsRuntime { get; set; }
        // ApiHttpClientFactory
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        // LocalStorage
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        // HttpClient
        [Inject] private HttpClient httpClient { get; set; }
        // SessionStore
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        /// <summary>
        /// Protected browser storage encrypts values with ASP.NET Core Data Protection and can only
        /// be reached once JavaScript interop is available, not during prerendering.
        /// </summary>
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    }

    #endregion Controll Declaration

    #region Parameter Declaration

    public partial class GroupReportCard
    {
        /// <summary>
        /// Not defaulted, so it is null unless the parent supplies a list.
        /// </summary>
        [Parameter] public List<GroupReportsMenuItem> Reports { get; set; }
        /// <summary>
        /// Title and Icon are plain strings passed through unchanged.
        /// </summary>
        [Parameter] public string Title { get; set; }
        [Parameter] public string Icon { get; set; }
	}


    #endregion Paramenter  Declaration

    #region  Declaration

    public partial class GroupReportCard
    {
        
    }

    #endregion

    #region  Events

    public partial class GroupReportCard
    {
    }

    #endregion



}
