/*
 * Code-behind for a Blazor component that takes a logical-disk record from the shared node-detail
 * parameter. The component's type name in that detail's LstNotReload list marks that the data was
 * already taken. Initialization removes the mark, so each new instance loads once. Each parameter
 * update then copies the data only while the mark is absent, and sets it.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Tree;
using DRARIRA.CommonFunct;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive
{
    public partial class LogicalDisk
    {
        [Parameter] public DynamicNodeDetail NodeDetail { get; set; }

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        private HWLogicalDiskIOModel NodeData { get; set; }

        protected override Task OnInitializedAsync()
        {
            if (NodeDetail != null)
            {
                // Clearing a mark left by an earlier instance makes this instance's first
                // parameter pass load the data.
                if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
                    NodeDetail.LstNotReload.Remove(this.GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // With no detail or no data, the view is cleared and the mark list is left untouched.
            if (NodeDetail?.NodeData == null)
            {
                NodeData = null;
                return;
            }
            // Once marked, later parameter updates keep the current NodeData instead of
            // reassigning it.
            if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
                return;
            NodeDetail.LstNotReload.Add(this.GetType().Name);

            await base.OnParametersSetAsync();

            NodeData = NodeDetail?.NodeData;
        }
    }
}
