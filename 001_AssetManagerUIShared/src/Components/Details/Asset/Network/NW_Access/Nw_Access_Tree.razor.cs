/*
 * Builds a two-level tree of an asset's network access entries and reports the picked entry to the
 * parent. OnParametersSetAsync fetches the entries for DetailDataInfo.PKID, adds a root node with
 * ID 0 and one child per entry, and refreshes the UI. It then selects the first child through the
 * captured TreeDetailCtrl reference. OnTreeSelect forwards each selection's node data through
 * OnTreeNodeSelect. Like the other detail tabs, it uses the shared LstNotReload list so each
 * instance loads once, but a thrown error removes the name again to allow a retry.
 */
using AssetManagerUI.Shared.Components.Details.Common;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Details.Asset.Network.NW_Access
{
    public class Nw_Access_Tree : ComponentBase
    {
        #region Declarations(Tree)
        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it is null until the tree control
        /// has rendered, and every use goes through ?. for that reason.
        /// </summary>
        private TreeDetailCtrl? _treedetail;
        List<TreeDetailData> treeViewData = new List<TreeDetailData>();              //AntTreeData(Treeview)
        #endregion

        #region Property
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }
        #endregion

        #region Event
        protected override Task OnInitializedAsync()
        {
            //Open Tab Firstly , Not Reload the data, 打开tab第一次，不重新刷新数据要求， 
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // A new instance drops its name so that the check in OnParametersSetAsync lets its
                // first load through.
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        [Parameter]
        public EventCallback<NWAccess_IPAddressDataIOModel> OnTreeNodeSelect { get; set; }
        #endregion

        /// <summary>
        /// Expected from an ancestor, because every error path below calls it without a null check.
        /// </summary>
        [CascadingParameter]
        private DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null) return;
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }

            // The name is added before the request, so parameters sent again during or after the
            // load are ignored, and only the catch block removes it.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            // treeViewData is cleared here, so a second load replaces the root node instead of
            // adding another one beside it.
            treeViewData.Clear();
            // Also clears the nodes held by the rendered tree control, if it has been captured.
            _treedetail?.ClearNodes();

            string rootNodeName = "root";
            // The root node is only added when entries arrive, so with no entries this stays
            // "root" and is selected at the end although the tree has no node.
            string selectedNode = rootNodeName;

            try
            {
                HttpClient client = await apiHttpClient.GetAuthenticatedClient();
                // The request task is passed to the factory's GetFromJsonAsync to be read as a
                // JsonResponse wrapping the entry list.
                var responseMessage = client.GetAsync($"NWAccess/GetByAssetId/{DetailDataInfo.PKID}");

                var apiResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<NWAccess_IPAddressDataIOModel>>>(responseMessage);

                if (apiResponse?.IsSuccess == true)
                {      
                    //Add  the parent for Nw_AccessTree
                    if (apiResponse != null && apiResponse.Data != null && apiResponse.Data.Any())
                    {
                        treeViewData.Add(new TreeDetailData(Resources.LocalizationDetailRESX.NetworkCards, 
                            0, null,  true, null, rootNodeName));

                        foreach (var item in apiResponse.Data)
                        {
                            // Looks up the root by TreeNodeID 0 for each entry, and it is always
                            // found here because it was added just before the loop.
                            var parent = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (parent == null) continue;

                            // The label falls back to the ID text when Descr is null, and the key
                            // is the ID text. For IDs 5 (Descr "LAN") and 9 (no Descr), the
                            // children read "LAN" and "9" with keys "5" and "9", and selectedNode
                            // becomes "5".
                            parent.Children.Add(new TreeDetailData(item.Descr ?? item.NWAccessID.ToString(), item.NWAccessID, 0, false, item, item.NWAccessID.ToString()));
                            if (selectedNode == rootNodeName)
                            {
                                selectedNode = item.NWAccessID.ToString();
                            }

                        }
                    }
                    // Re-renders so the control has received the new nodes before SelectNode runs
                    // at the end.
                    await InvokeAsync(StateHasChanged); // Refresh UI

                }
                else
                {
                    if (apiResponse?.ErrorCode == 401)
                    {
                        // A 401 clears the stored token and forces a full page load of the login
                        // redirect, and the return skips the final node selection.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        // Session expired, logout
                        Navigation.NavigateTo("/redirectToLogin", true);
                        return;
                    }
                    else
                    {
                        // Other failures show the request task with the API message, and the name
                        // stays listed, so this instance does not retry.
                        await PopupMessageBox.ShowError(responseMessage, apiResponse?.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only a thrown error removes the name, so the next parameter set on this instance
                // tries the load again.
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
                await PopupMessageBox.ShowError(ex.Message);
            }
            // Runs after success, after an API failure and after a thrown error, but not after a
            // 401.
            _treedetail?.SelectNode(selectedNode);
        }

        /// <summary>
        /// Select Node from treeData
        /// </summary>
        /// <param name="args"></param>
        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
        {
            // The null-conditional access means a missing node, or the root node (built with a
            // null data item), reaches the parent as null.
            await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as NWAccess_IPAddressDataIOModel);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            // Creating the callback with this as receiver makes Blazor re-render this component
            // after OnTreeSelect completes.
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
            builder.CloseComponent();
        }

    }
}
