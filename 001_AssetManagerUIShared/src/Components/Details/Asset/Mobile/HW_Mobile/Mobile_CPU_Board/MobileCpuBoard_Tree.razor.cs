/*
 * Loads the CPU records of one asset from the API and shows them as a two-level tree: a "CPU" root
 * with one child per record. The selected record is passed up through OnTreeNodeSelect. Whether to
 * fetch is controlled by the shared DetailDataInfo.LstNotReload list. OnInitializedAsync removes
 * this component's type name so the first parameter set fetches. The fetch adds the name back, so
 * later parameter updates skip fetching until something removes it again.
 */
using System.Net.Http.Json;
using AssetManagerUI.Shared.Components.Details.Common;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_CPU_Board
{
    public class Mobile_CpuBoard_Tree : ComponentBase
    {
        #region 注入
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        private ILocalStorageService LocalStorage { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        #endregion
        #region 变量
        /// <summary>
        /// This list is handed by reference to TreeDetailCtrl, so a reload clears and refills it in
        /// place instead of replacing it.
        /// </summary>
        List<TreeDetailData> treeViewData = new List<TreeDetailData>();
        /// <summary>
        /// Set by the reference capture in BuildRenderTree; it is null before the first render,
        /// which is why it is only used through null-conditional calls.
        /// </summary>
        private TreeDetailCtrl _treedetail;
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }
        [Parameter]
        public EventCallback<HWCPUIOModel> OnTreeNodeSelect { get; set; }

        #endregion
        #region 页面事件
        protected override async Task OnInitializedAsync()
        {
            // Removing the name makes the following OnParametersSetAsync reload the data.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // The name is added before any await, so a parameter update that arrives during
                // the fetch does not start a second load.
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                _treedetail?.ClearNodes();
                treeViewData.Clear();
                var client = await this.apiHttpClient.GetAuthenticatedClient(false);
                // The request task is passed, unawaited, to the helper that reads its JSON body.
                var response = client.GetAsync($"HWCPU/GetByAssetId/{DetailDataInfo.PKID}");
                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWCPUIOModel>>>(response);
                // "root" stays as the selection when there are no records; otherwise it becomes
                // the first record's ID.
                string selectedNode = "root";
                if (result?.IsSuccess == true)
                {
                    if (result.Data != null && result.Data.Any())
                    {
                        // Root node has ID 1, no parent, no data and key "root"; children point to
                        // it through parent ID 1.
                        treeViewData.Add(new TreeDetailData("CPU", 1, null, false, null, "root"));

                        foreach (var item in result.Data)
                        {
                            // Example: records with HWCPUID 7 and 9 give children keyed "7" and
                            // "9", each labelled "CPU0", and selectedNode becomes "7".
                            var parent = treeViewData.Find(x => x.TreeNodeID == 1);
                            if (parent != null)
                                parent.Children.Add(new TreeDetailData("CPU0", item.HWCPUID, 1, false, item, item.HWCPUID.ToString()));
                            if (selectedNode == "root")//默认选择第一个表
                                selectedNode = item.HWCPUID.ToString();
                        }
                    }
                }
                else if (result is { ErrorCode.Value: (int)DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized })
                {
                    // On Unauthorized, the stored token is removed and a forced full page load
                    // goes to the login redirect.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Any other outcome, including a null result, shows an error using the
                    // response and the result's message if there is one.
                    await PopupMessageBox.ShowError(response, result?.Message);
                }
                // The component re-renders before the node is selected, so the tree control gets
                // the rebuilt list first.
                await InvokeAsync(StateHasChanged);
                _treedetail?.SelectNode(selectedNode);
                await base.OnParametersSetAsync();
            }
        }
        #endregion

        #region 方法

        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
        {
            // Passes null when the node or its data is missing or is not a HWCPUIOModel; the root
            // node carries no data, so selecting it passes null.
            await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWCPUIOModel);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
            builder.CloseComponent();
        }

        #endregion
    }
}
