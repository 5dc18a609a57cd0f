/*
 * Code-behind for a single report entry, carrying a display name, a target URL and an icon name as
 * parameters. It has no methods, so rendering depends only on those values and the injected
 * services declared here.
 */
using AssetManagerUI.Logging;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;


namespace AssetManagerUI.Shared.Components.Details.GroupReport
{
    #region Controll Declaration

    public partial class GroupReportItem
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
        /// Injected properties are filled by the dependency injection container when the component
        /// is created, and a service missing from registration makes activation throw.
        /// </summary>
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    }

    #endregion Controll Declaration

    #region Parameter Declaration

    public partial class GroupReportItem
    {
        /// <summary>
        /// None of the three parameters has a default, so each is null when the parent omits it.
        /// </summary>
        [Parameter] public string ReportName { get; set; }
        /// <summary>
        /// Passed through as given; nothing here checks or normalises it.
        /// </summary>
        [Parameter] public string Url { get; set; }
        [Parameter] public string IconName { get; set; }
    }


    #endregion Paramenter  Declaration

    #region  Declaration

    public partial class GroupReportItem
    {

    }

    #endregion

    #region  Events

    public partial class GroupReportItem
    {

    }

    #endregion



}
