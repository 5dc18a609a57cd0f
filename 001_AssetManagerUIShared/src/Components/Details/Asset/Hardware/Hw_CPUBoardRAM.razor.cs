/*
 * Blazor component code-behind whose only state is the selected DynamicNodeDetail, which starts as
 * an empty instance. OnNodeSelected replaces that detail with whatever node it receives. The
 * injected services and the form detail parameter supplied by the parent are only declared here.
 */
namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware;

using AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

public partial class Hw_CPUBoardRAM : ComponentBase
{
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private DictionaryHelper DBDictionary { get; set; }
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject] private ILocalStorageService LocalStorage { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    /// <summary>
    /// The protected session and local stores encrypt through Data Protection and need JS interop,
    /// so they fail during prerendering.
    /// </summary>
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /* PARAMETERS */
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

    /* VARIABLES*/
    private DynamicNodeDetail NodeDetail { get; set; } = new DynamicNodeDetail();

    /// <summary>
    /// Public so another component can be given this as its selection callback.
    /// </summary>
    public void OnNodeSelected(DynamicNodeDetail nodeDetail)
    {
        // The argument is not checked; it simply replaces the current detail. No StateHasChanged
        // call is made, so whether the view refreshes depends on how this is invoked, for example
        // an EventCallback re-renders after it returns.
        this.NodeDetail = nodeDetail;
    }
}
