/*
 * Base Blazor component that declares only injected services: localization, sales-tax and manager
 * helpers, navigation, JavaScript interop and two HTTP client sources, which the framework sets
 * before initialization.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public class Component : ComponentBase
    {
        /// <summary>
        /// Private setters still work, since Blazor injection sets properties by reflection.
        /// </summary>
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    }
}
