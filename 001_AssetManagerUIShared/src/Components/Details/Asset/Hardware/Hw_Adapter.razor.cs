/*
 * Blazor component code-behind that tracks which HWCardIOModel node is selected. OnNodeSelected
 * stores the chosen model and copies its Type into NodeType, so the two always change together as
 * one selection. The injected services and the form detail parameter are only declared here.
 */
namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware;

using AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Adapter;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

public partial class Hw_Adapter : ComponentBase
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
    /// Protected storage encrypts values through Data Protection and needs JS interop, so it is
    /// unavailable while prerendering.
    /// </summary>
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /* PARAMETERS */
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

    /* VARIABLES */
    private string NodeType { get; set; }
    /// <summary>
    /// Starts as an empty model rather than null, so reading it before any selection finds an
    /// object, while NodeType stays null.
    /// </summary>
    private HWCardIOModel NodeInfo { get; set; } = new HWCardIOModel();

    public void OnNodeSelected(HWCardIOModel nodeDetail)
    {
        this.NodeInfo = nodeDetail;
        // The null-conditional operator keeps a null selection from throwing. Passing null sets
        // both NodeInfo and NodeType to null, which differs from the starting state, where
        // NodeInfo holds an empty model.
        this.NodeType = nodeDetail?.Type;
    }
}
