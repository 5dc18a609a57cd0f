/*
 * Shows an asset's peripheral devices as a tree and passes the device the user picks to the parent
 * component. On a parameter pass, it fetches the devices for DetailDataInfo.PKID, places them
 * under one "Peripherie" root node and selects the first device, or the root when none come back.
 * An entry with this type's name in DetailDataInfo.LstNotReload controls reloading: initialization
 * removes it, the first parameter pass adds it, and later passes return early while it is present.
 * BuildRenderTree renders the tree control and captures its reference, which the load uses to
 * clear and select nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Net.Http;
using System.Net.Http.Json;
using DevExpress.Blazor;
using System.Dynamic;
using AssetManagerUI.Shared.Components.Details.Common;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;


namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Peripherie;


public class Hw_Peripherie_Tree : ComponentBase
{
    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    [Parameter] public EventCallback<HWPeripherieIOModel> OnTreeNodeSelect { get; set; }
    
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private DictionaryHelper DBDictionary { get; set; }
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] IJSRuntime JsRuntime { get; set; }
    [Inject] ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject]
    private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
    
    [Inject]
    private HttpClient httpClient { get; set; }
    
    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    
    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    
    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }
    
    private TreeDetailCtrl _treedetail;


    /// <summary>
    /// Node list handed to the tree control; the load appends the root and its device nodes here.
    /// </summary>
    private List<TreeDetailData> treeViewData = new List<TreeDetailData>();
    protected override async Task OnInitializedAsync()
    {
        // Removing the marker lets a newly initialized instance load once, even if it was left in
        // the shared list.
        if (null != DetailDataInfo && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
        }

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        if (null != DetailDataInfo)
        {
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            // The marker is set before any await, so a re-render during the fetch returns early
            // instead of starting a second load.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            _treedetail?.ClearNodes();


            // "root" is the value of the root node; rootNodeName keeps it so the loop can tell
            // whether a device has been picked yet.
            string sSelect = "root";
            string rootNodeName = sSelect;
            var client = await apiHttpClient.GetAuthenticatedClient();
            // The request task is not awaited here; GetFromJsonAsync awaits it and reads the JSON
            // envelope, and the same task is passed to the error popup.
            var response = client.GetAsync($"HWPeripherie/GetByAssetId/{DetailDataInfo.PKID}");

            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWPeripherieIOModel>>>(response);
            if (result?.IsSuccess == true)
            {
                if (result.Data != null && result.Data.Any())
                {
                    // The root has ID 0 and no parent, and each device node names 0 as its parent,
                    // which is how Find locates the root. Example: devices 12 and 15 become
                    // children labelled by Descr, or "12" and "15" when Descr is null, and sSelect
                    // ends as "12".
                    treeViewData.Add(new TreeDetailData("Peripherie", 0, null, true, NodeData: null, SearchKey: sSelect));
                    foreach (HWPeripherieIOModel rHWPeripherieIOModel in result.Data)
                    {
                        TreeDetailData treeDetailData = treeViewData.Find(x => x.TreeNodeID == 0);
                        if (treeDetailData != null)
                        {
                            treeDetailData.Children.Add(new TreeDetailData(rHWPeripherieIOModel.Descr ?? rHWPeripherieIOModel.HWPeripherieID.ToString(),
                                rHWPeripherieIOModel.HWPeripherieID, 0, false, NodeData: rHWPeripherieIOModel,
                                SearchKey: rHWPeripherieIOModel.HWPeripherieID.ToString()));
                        }

                        // Only the first device replaces the "root" key; later devices leave the
                        // selection unchanged.
                        if (sSelect == rootNodeName)
                        {
                            sSelect = rHWPeripherieIOModel.HWPeripherieID.ToString();
                        }

                    }
                }
                await InvokeAsync(StateHasChanged);
                
            }
            else if (result?.ErrorCode == (int)DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized)
            {
                // An unauthorized reply drops the stored token and forces a full page load of the
                // login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, result?.Message);
            }
            // Runs after every outcome, so a failed or empty load selects the "root" key; nothing
            // is selected if the control has not rendered yet and the reference is still null.
            _treedetail?.SelectNode(sSelect);
        }
    }
    
    private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
    {
        // Passes null when the node carries no device, as with the root node.
        await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWPeripherieIOModel);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TreeDetailCtrl>(0);
        builder.AddComponentParameter(1, "treeViewData", treeViewData);
        builder.AddComponentParameter(2, "OnSelect",
            EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
        // The captured reference lets OnParametersSetAsync clear and select nodes on the rendered
        // control.
        builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
        builder.CloseComponent();
    }
}
