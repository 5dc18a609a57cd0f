/*
 * Fetches the storage controllers that belong to one asset and shows them in a tree with one
 * localized root and one child per controller. The component's type name in
 * DetailDataInfo.LstNotReload acts as a shared "already loaded" flag: it is cleared on
 * initialization, checked and set in OnParametersSetAsync, so each new instance loads once. After
 * a successful fetch the tree is re-rendered and the first controller is selected. Node selection
 * is forwarded to the parent as the controller record stored on the node.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_StorageController
{
    public partial class Hw_StorageController_Tree
    {
        /// <summary>
        /// Tree control reference; while it is null, the ClearNodes and SelectNode calls are
        /// skipped.
        /// </summary>
        Common.TreeDetailCtrl _treedetail;

        /// <summary>
        /// 当前详情数据 页
        /// </summary>
        [Parameter]
        public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Receives the selected node's controller record; null is sent when the root node is
        /// selected because the root carries no data.
        /// </summary>
        [Parameter]
        public EventCallback<HWStorageControllerIOModel> OnTreeNodeSelect { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        /// <summary>
        /// 导航菜单
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }
        /// <summary>
        /// JS接口
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// HTTP客户端
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        /// <summary>
        /// 消息盒子
        /// </summary>
        [CascadingParameter]
        private DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Inject]
        private ILocalStorageService LocalStorage { get; set; }

        /// <summary>
        /// HTTP客户端
        /// </summary>
        [Inject]
        HttpClient httpClient { get; set; }
        [Inject]
        ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        ProtectedLocalStorage ProtectedLocalStore { get; set; }

/// <summary>
/// Tree source list, rebuilt on every load with one root entry of TreeNodeID 0.
/// </summary>
List<TreeDetailData> treeViewData = new List<TreeDetailData>();
        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                //取消不自动加载
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    // Removing the flag on initialization makes sure a freshly created instance
                    // performs its first load.
                    DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }
            await base.OnInitializedAsync();

        }
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null)
            {
                //判断是否属于不自动加载
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                    return;
                else
                {
                    // The flag is set before the request starts, so any parameter update during or
                    // after the load returns early.
                    DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                }
                // The control's nodes and treeViewData are both cleared, so a repeated load starts
                // from a single new root with ID 0.
                _treedetail?.ClearNodes();
                treeViewData.Clear();
                string treeTitle = "root";
                // The selection key starts as the root key and is replaced by the first
                // controller's ID if one arrives.
                string treeChildrenID = treeTitle;
                HttpClient _httpclient = await apiHttpClient.GetAuthenticatedClient();
                // The GET is started here and its task is handed to GetFromJsonAsync; the same
                // task is also passed to ShowError on failure.
                Task<HttpResponseMessage> requestUri = _httpclient.GetAsync($"HWStorageController/GetByAssetId/{DetailDataInfo.PKID}");
                JsonResponse<List<HWStorageControllerIOModel>> jsModels = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWStorageControllerIOModel>>>(requestUri);
                if (jsModels?.IsSuccess == true)
                {
                    // With no controllers no root is added, so nothing is displayed and the
                    // selection key stays "root".
                    if (jsModels.Data != null && jsModels.Data.Any())
                    {
                        treeViewData.Add(new TreeDetailData(Details.Resources.LocalizationDetailRESX.StorageControllers, 0,null,true,null, treeTitle));
                        foreach (HWStorageControllerIOModel item in jsModels.Data)
                        {
                            // The root is looked up by TreeNodeID 0 on each pass and every
                            // controller is attached to it, titled by Description or, when that is
                            // null, by its numeric ID.
                            treeViewData.Find(x => x.TreeNodeID == 0).Children.Add(new TreeDetailData(item.Description??item.HWStorageControllerID.ToString(),
                                                                                                        item.HWStorageControllerID,
                                                                                                        0,
                                                                                                        false,
                                                                                                        item,
                                                                                                        item.HWStorageControllerID.ToString()));

                            // Only the first controller sets the key: for controllers 12 and 15
                            // the key becomes "12".
                            if (treeChildrenID == treeTitle)
                                treeChildrenID = item.HWStorageControllerID.ToString();
                        }
                    }
                }
                else
                {
                    // Reached for an unsuccessful response and also for a null one; only ErrorCode
                    // 401 takes the login path.
                    if (jsModels?.ErrorCode == 401)
                    {
                        // The accessToken entry is deleted from browser localStorage through JS
                        // interop, then a forced navigation reloads the app at the login redirect.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", $"accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        // Other failures show the request task and the response message, which is
                        // null if no response object came back.
                        var msg = await PopupMessageBox.ShowError(requestUri, jsModels?.Message);
                    }
                }
                // Rendering first gives the control the rebuilt nodes before the stored key is
                // selected.
                await InvokeAsync(StateHasChanged);
                _treedetail?.SelectNode(treeChildrenID);
                await base.OnParametersSetAsync();
            }
        }
       
        /// <summary>
        /// 节点事件
        /// </summary>
        /// <param name="args"></param>
        private async Task OnTreeSelect(DRARIRA.Controls.Controls.DRARIRAAntTree.DRARIRATreeEventArgs<TreeDetailData> args)
        {
                // A null args, node or data item, or node data of another type, results in the
                // parent receiving null.
                await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWStorageControllerIOModel);
        }
    }
}
