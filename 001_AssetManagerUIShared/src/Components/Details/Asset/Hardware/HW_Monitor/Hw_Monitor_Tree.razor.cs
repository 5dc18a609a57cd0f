/*
 * Loads the hardware monitors of one asset from the API and shows them as a two-level tree under a
 * single localized root node. OnInitializedAsync and OnParametersSetAsync share
 * DetailDataInfo.LstNotReload, keyed by this component's type name, so the list is fetched on the
 * first parameter set of each new instance and then skipped. After loading, the view is
 * re-rendered and the first monitor is selected. When a node is picked, OnTreeSelect hands that
 * node's monitor record to the parent through OnTreeNodeSelect.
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
namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Monitor;

public partial class Hw_Monitor_Tree
{
    /// <summary>
    /// Tree control reference; the null-conditional calls below skip clearing and selecting while
    /// it is not yet assigned.
    /// </summary>
    Common.TreeDetailCtrl _treedetail;

    /// <summary>
    /// 当前详情数据 页
    /// </summary>
    [Parameter]
    public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }

    /// <summary>
    /// Raised with the chosen node's monitor record, or with null when the root, whose node data is
    /// null, is chosen.
    /// </summary>
    [Parameter]
    public EventCallback<HWMonitorIOModel> OnTreeNodeSelect { get; set; }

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
    /// Tree source: at most one root entry with TreeNodeID 0, whose Children hold one entry per
    /// monitor.
    /// </summary>
    List<TreeDetailData> treeViewData = new List<TreeDetailData>();
    protected override async Task OnInitializedAsync()
    {
        // Removing the type name here lets the first OnParametersSetAsync of a new instance load
        // data even if an earlier instance left the name in the shared list.
        if (DetailDataInfo != null)
        {
            //取消不自动加载
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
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
                // The name is added before loading, so later parameter updates on the same
                // DetailDataInfo return early.
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            }
            // Old nodes and treeViewData are both cleared before the new load,
            // so a second load starts from an empty list.
            _treedetail?.ClearNodes();
            treeViewData.Clear();
            // "root" is both the root node's key and the fallback selection when no monitor is
            // found.
            string treeTitle = "root";
            string treeChildrenID = treeTitle;
            HttpClient _httpclient = await apiHttpClient.GetAuthenticatedClient();
            // The request task is passed on unawaited; the same task is also given to the error
            // box if the call fails.
            Task<HttpResponseMessage> requestUri = _httpclient.GetAsync($"HWMonitor/GetByAssetId/{DetailDataInfo.PKID}");
            JsonResponse<List<HWMonitorIOModel>> jsModels = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWMonitorIOModel>>>(requestUri);
            if (jsModels?.IsSuccess == true)
            {
                // A null or empty list adds no root, so the tree stays empty.
                if (jsModels.Data != null && jsModels.Data.Any())
                {
                    treeViewData.Add(new TreeDetailData(Details.Resources.LocalizationDetailRESX.Monitors, 0, null, true, null, treeTitle));
                    foreach (HWMonitorIOModel item in jsModels.Data)
                    {
                        // Each monitor becomes a root child titled by its Description, or by its
                        // ID when Description is null, carrying the record as node data and the ID
                        // string as its key.
                        treeViewData.Find(x => x.TreeNodeID == 0)?.Children.Add(new TreeDetailData(item.Description ?? item.HWMonitorID.ToString(),
                                                                                                    item.HWMonitorID,
                                                                                                    0,
                                                                                                    false,
                                                                                                    item,
                                                                                                    item.HWMonitorID.ToString()));

                        // Only the first monitor changes the selection key; for IDs 7 then 9 the
                        // key becomes "7".
                        if (treeChildrenID == treeTitle)
                            treeChildrenID = item.HWMonitorID.ToString();
                    }
                }
            }
            else
            {
                // A null response also lands here; its ErrorCode is then null, so it goes to the
                // error box with a null message.
                if (jsModels?.ErrorCode == 401)
                {
                    // On 401 the stored access token is removed, and forceLoad true makes the
                    // login redirect a full page load.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", $"accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    var msg = await PopupMessageBox.ShowError(requestUri, jsModels?.Message);
                }
            }
            // The state change is rendered before SelectNode so the control holds the new nodes
            // when the key is looked up.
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
        // The cast gives null when the args, node or data item are missing, or when the node data
        // is not a monitor record.
        await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWMonitorIOModel);
    }
}
