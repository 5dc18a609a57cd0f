/*
 * Chooses one drive detail component from the NodeTypeID of the NodeDetail parameter and renders
 * it, passing the same NodeDetail object down as that child's NodeDetail parameter. The choice is
 * made again on every render, so a new NodeDetail with a different type ID swaps the rendered
 * child.
 */
using DRARIRA.AssetDesk.Controls;
using Microsoft.AspNetCore.Components;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive
{
    public partial class Hw_Drive_Detail : ComponentBase
    {
        /// <summary>
        /// Supplied by the parent component; when it is null the component renders nothing.
        /// </summary>
        [Parameter] public DynamicNodeDetail NodeDetail { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject] private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private System.Net.Http.HttpClient httpClient { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
        /// <summary>
        /// Renders at most one child component; a NodeTypeID matching none of the four cases, such
        /// as 2 or 3, leaves the output empty.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (NodeDetail == null)
                return;

            switch (NodeDetail?.NodeTypeID)
            {
                case 5:
                    // Sequence numbers 0 to 7 are distinct across all branches, so the renderer's
                    // diffing treats each branch as a different child; moving from NodeTypeID 5 to
                    // 1 removes the LogicalDisk instance and creates a new Floppy.
                    __builder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive.LogicalDisk>(0);
                    // The name string must match a public parameter property on the child
                    // component, or Blazor throws when it sets the parameters.
                    __builder.AddComponentParameter(1, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
                case 1:
                    __builder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive.Floppy>(2);
                    __builder.AddComponentParameter(3, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
                case 4:
                    __builder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive.TapeDrive>(4);
                    __builder.AddComponentParameter(5, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
                case 6:
                    __builder.OpenComponent<AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive.UsbStorage>(6);
                    __builder.AddComponentParameter(7, "NodeDetail", NodeDetail);
                    __builder.CloseComponent();
                    break;
            }
        }
    }
}
