/*
 * Fetches the asset's camera records from the API using DetailDataInfo.PKID and builds a two-level
 * tree: one root node and one child per record. It then preselects the first record. The
 * DetailDataInfo.LstNotReload list is shared with other components. OnInitializedAsync removes
 * this type's name so a new instance loads once. OnParametersSetAsync loads only while the name is
 * absent and adds it when it does, so later parameter updates skip reloading. Node clicks go
 * through OnTreeSelect to the parent's OnTreeNodeSelect.
 */
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using AssetManagerUI.Shared.Components.Details.Common;
using Microsoft.Extensions.Localization;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Peripherie
{
    public class Mobile_Peripherie_Tree : ComponentBase
    {
        [Inject]
        DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
        [Inject]
        DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }
        [Inject]
        protected ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        protected ILocalStorageService LocalStorage { get; set; }
        [Inject]
        protected HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Set only once the tree control has rendered, so calls on it use ?. and are skipped while
        /// it is still null.
        /// </summary>
        private TreeDetailCtrl _treedetail;

        /// <summary>
        /// Passed to the tree control as its data and refilled in place on each load.
        /// </summary>
        private List<TreeDetailData> treeViewData = new List<TreeDetailData>();

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [Parameter]
        public EventCallback<HWMobileCameraIOModel> OnTreeNodeSelect { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRA.Controls.Controls.DRARIRAAntTree.DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
            builder.CloseComponent();
        }

        protected override Task OnInitializedAsync()
        {
            // Clearing the flag here forces the first OnParametersSetAsync of a new instance to
            // load, even if an earlier instance left its name in the list.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            // The name is added before any await, so a second parameter update arriving mid-load
            // does not start a duplicate load.
            if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(GetType().Name);
                // Both the tree control's nodes and treeViewData are cleared before reloading.
                _treedetail?.ClearNodes();
                treeViewData.Clear();

                // Referencja do kamery:
                // /HWMobileCamera/GetByAssetId/1
                var httpMessageHWMobileCameraTree = (await apiHttpClient.GetAuthenticatedClient()).GetAsync($"HWMobileCamera/GetByAssetId/{DetailDataInfo.PKID}");
                var respHWMobileCameraTree = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<List<HWMobileCameraIOModel>>>(httpMessageHWMobileCameraTree);

                // Remains "root" when the call fails or returns no records, because only the loop
                // below changes it.
                var SelectedNodeKey = "root";

                if (respHWMobileCameraTree?.IsSuccess == true)
                {
                    if (respHWMobileCameraTree.Data?.Any() == true)
                    {
                        // Drzewko dla działu "Kamera"
                        treeViewData.Add(new TreeDetailData(LocalizationDetailRESX.Camera, 1, null, false, null, "root"));
                        // Builds the child labels: with three records, the labels are the Camera
                        // resource text followed by 1, 2 and 3.
                        var CameraCounter = 1;

                        foreach (var camera in respHWMobileCameraTree.Data) 
                        {
                            // The root was added first with node ID 1, so Find returns the root.
                            var MainNode = treeViewData.Find(x => x.TreeNodeID == 1);
                            if (MainNode != null)
                            {
                                // Each child uses the record's ID as both its node ID and its key,
                                // and carries the record itself as node data so OnTreeSelect can
                                // return it.
                                MainNode.Children.Add(new TreeDetailData(LocalizationDetailRESX.Camera + CameraCounter, camera.HWMobileCameraID, 1, false, camera, camera.HWMobileCameraID.ToString()));
                            }

                            CameraCounter++;
                            // Only the first record changes the key away from "root", so the first
                            // camera ends up preselected.
                            if (SelectedNodeKey == "root")
                            {
                                SelectedNodeKey = camera.HWMobileCameraID.ToString();
                            }
                        }
                    }
                }
                else if (respHWMobileCameraTree?.ErrorCode == 401)
                {
                    // On 401, the stored access token is removed, and a forced full-page
                    // navigation goes to the login redirect.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                    await PopupMessageBox.ShowError(httpMessageHWMobileCameraTree, respHWMobileCameraTree?.Message);

                // Sztuczka, poniżej InvokeAsync powoduje przerenderowanie componentu i tym samym utrzymanie zaznaczonego węzłą drzewa (inaczej by go nie było bo kilka linijek wcześniej clearujemy drzewo i go wykasowaliśmy)
                await InvokeAsync(StateHasChanged);

                // Runs after the re-render above, so the control already holds the rebuilt nodes
                // when the key is selected.
                _treedetail?.SelectNode(SelectedNodeKey);
                await base.OnParametersSetAsync();
            }
        }

        /// <summary>
        /// Metoda odpowiedzialna za przekazanie obiektu wybranego węzła drzewa do <see cref="Mobile_Peripherie"/>
        /// </summary>
        /// <param name="args">Wybrany węzeł drzewa</param>
        /// <returns></returns>
        private async Task OnTreeSelect(DRARIRA.Controls.Controls.DRARIRAAntTree.DRARIRATreeEventArgs<TreeDetailData> args)
        {
            // Hands the selected node's record to the parent. The argument is null when the node
            // or its data is missing or is not a camera model, for example when the root is
            // selected.
            await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWMobileCameraIOModel);
        }
    }
}
