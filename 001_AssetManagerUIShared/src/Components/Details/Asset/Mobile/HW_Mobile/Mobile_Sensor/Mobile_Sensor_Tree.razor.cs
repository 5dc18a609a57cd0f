/*
 * Loads the sensors of one mobile asset from the API and shows them as a two-level tree: a root
 * node labelled "Sensor" with one child per sensor. A name in DetailDataInfo.LstNotReload marks
 * the data as already loaded. Initialization removes that mark, and the first parameter set adds
 * it back and loads, so later parameter updates skip the request. Selecting a node sends its
 * sensor model to the parent through OnTreeNodeSelect. The tree control's reference is captured
 * during rendering and is used to clear it and to select a node.
 */
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Common;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Controls.Common;
using System.Net;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;


namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Sensor
{
    public class Mobile_Sensor_Tree : ComponentBase
    {
        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so it is null until the control
        /// has rendered once.
        /// </summary>
        TreeDetailCtrl _treedetail;
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
        [Parameter] public EventCallback<HWMobileSensorIOModel> OnTreeNodeSelect { get; set; }

        #region Inject
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] DictionaryHelper DBDictionary { get; set; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }

        [Inject] private HttpClient httpClient { get; set; }
        
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        #endregion
        
        /// <summary>
        /// The same list instance is handed to the tree control, so it is cleared and refilled in
        /// place rather than replaced.
        /// </summary>
        private List<TreeDetailData> treeViewData = new();

        [CascadingParameter] DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        protected override Task OnInitializedAsync()
        {
            // Removing this component's own type name makes a newly created instance load again,
            // even if an earlier instance left the name in the shared list.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;

            // After the first load the name stays in the list, so later parameter updates return
            // here without another request.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;

            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            
            // treeViewData and the control's nodes are both cleared, so a second load on the same
            // instance starts from an empty tree.
            treeViewData.Clear();
            _treedetail?.ClearNodes();

            // client skrz authHandler!!!!
            var client = await apiHttpClient.GetAuthenticatedClient(false);

            // The request task itself is handed to the JSON helper, and it is also handed to
            // ShowError when the load fails.
            var response = client.GetAsync($"HWMobileSensor/GetByAssetId/{DetailDataInfo.PKID}");
            var assetsloaded = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWMobileSensorIOModel>>>(response);

            var rootID = "root";
            var selectID = rootID;

            if (assetsloaded?.IsSuccess == true)
            {
                if (assetsloaded.Data != null && assetsloaded.Data.Any())
                {
                    //Tree Node
                    treeViewData.Add(new TreeDetailData("Sensor", 1, -1, false, NodeData: null,SearchKey: rootID));

                    foreach (var info in assetsloaded.Data)
                    {
                        // The root always has node ID 1 and the children use parent ID 1. Each
                        // child's search key is the sensor ID as text.
                        var nodeRoot = treeViewData.Find(x => x.TreeNodeID == 1);
                        nodeRoot?.Children.Add(new TreeDetailData(info.Name ?? string.Empty, info.HWMobileSensorID, 1, false, info, info.HWMobileSensorID.ToString()));

                        // Only the first sensor replaces "root" as the node to select. For sensors
                        // with IDs 42 and 57, in that order, selectID becomes "42". With no
                        // sensors it stays "root".
                        if( selectID == rootID)
                            selectID = info.HWMobileSensorID.ToString();
                    };




                }
            }
            else if (assetsloaded?.ErrorCode == (ushort)HttpStatusCode.Unauthorized)
            {
                // An Unauthorized error code drops the stored access token and forces a full page
                // load to the login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, assetsloaded?.Message);
            }
            // A render is requested with the new tree data before the node is selected. The ?. on
            // the next line skips selection while the control reference is still null.
            await InvokeAsync(StateHasChanged);
            _treedetail?.SelectNode(selectID);
            await base.OnParametersSetAsync();
        }

        private async Task OnTreeSelect(DRARIRA.Controls.Controls.DRARIRAAntTree.DRARIRATreeEventArgs<TreeDetailData> args)
        {
            // The root node carries no NodeData, so selecting it sends null to the parent.
            await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWMobileSensorIOModel);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRA.Controls.Controls.DRARIRAAntTree.DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
            builder.CloseComponent();
        }
    }
}
