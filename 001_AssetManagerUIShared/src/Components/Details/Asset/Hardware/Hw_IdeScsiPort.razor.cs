/*
 * Blazor component code-behind that stores one selected DynamicNodeDetail, which starts as an
 * empty instance. OnNodeSelected overwrites it with each node passed in. Dependency injection
 * fills the declared services, and the parent provides the form detail data; neither is used in
 * this part.
 */
namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware;

using AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

public partial class Hw_IdeScsiPort : ComponentBase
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
    /// The protected stores go through Data Protection encryption and JS interop, so they are
    /// unusable during prerendering.
    /// </summary>
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /* PARAMETERS */
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

    /* VARIABLES*/
    private DynamicNodeDetail NodeDetail { get; set; } = new DynamicNodeDetail();

    /// <summary>
    /// Public so a child or sibling component can be given it as a selection callback.
    /// </summary>
    public void OnNodeSelected(DynamicNodeDetail nodeDetail)
    {
        // The previous selection is overwritten without validation. Re-rendering is left to how
        // this is called, because no StateHasChanged call is made here.
        this.NodeDetail = nodeDetail;
    }
}
