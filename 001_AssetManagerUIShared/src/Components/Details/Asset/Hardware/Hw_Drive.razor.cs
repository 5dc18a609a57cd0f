/*
 * Blazor component code-behind that keeps a single selected DynamicNodeDetail, starting from an
 * empty instance. OnNodeSelected swaps in each newly selected node. The services injected by the
 * framework and the parent's form detail parameter are only declared in this part.
 */
namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware;

using AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

public partial class Hw_Drive : ComponentBase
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
    /// Both protected stores encrypt values with Data Protection and depend on JS interop, so they
    /// cannot be read during prerendering.
    /// </summary>
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /* PARAMETERS */
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

    /* VARIABLES*/
    private DynamicNodeDetail NodeDetail { get; set; } = new DynamicNodeDetail();

    /// <summary>
    /// Public so it can serve as the callback another component uses to report a selection.
    /// </summary>
    public void OnNodeSelected(DynamicNodeDetail nodeDetail)
    {
        // The incoming node replaces the previous one without any check. The view refresh comes
        // from the caller's mechanism, such as an EventCallback, since nothing here calls
        // StateHasChanged.
        this.NodeDetail = nodeDetail;
    }
}
