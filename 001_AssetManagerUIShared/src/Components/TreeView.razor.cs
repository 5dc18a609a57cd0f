/*
 * Shows a lazily loaded tree of log-group nodes fetched from the API, and keeps the parent
 * informed of the selected node and of the expanded and selected keys. OnParametersSetAsync loads
 * the root nodes once, together with any saved expanded branches, and then selects a node.
 * NodeLoadAsync fetches the children of a node when it is expanded. Search results arriving
 * through searchEventService replace the whole tree with the found branch, expand it, and select
 * its node. All paths share treeViewData, m_ExpandedKeys, m_SelectedKey and TreeSetting, and each
 * change is reported through OnClicked and OnTreeSettingChange.
 */
using AntDesign;
using AssetManagerUI.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components { 
    public partial class TreeView
    {
        /// <summary>
        /// Reference to the rendered tree; it is null until the markup has rendered, so every use
        /// goes through the null-conditional operator.
        /// </summary>
        DRARIRATree<TreeNodeData> _mainTree;

        /// <summary>
        /// TreeNodeID, as a string, of the node last selected or last loaded.
        /// </summary>
        private string m_SelectedKey;

        /// <summary>
        /// Expanded node keys as TreeNodeID strings, bound to the tree; LoadRootNode merges its
        /// saved branches into this list.
        /// </summary>
        private string[] m_ExpandedKeys;

        /// <summary>
        /// Raised with the node's details whenever a node is clicked or selected through
        /// SelectTreeNode.
        /// </summary>
        [Parameter]
        public EventCallback<NodeDetailData> OnClicked { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        protected SearchEventService searchEventService { get; set; }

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
        /// <summary>
        /// Parent-owned tree state: this component writes the selected node and expanded keys into
        /// it, then raises OnTreeSettingChange so the parent can store them.
        /// </summary>
        [Parameter]
        public UserAdminTreeSettingIOModel TreeSetting { get; set; } = new UserAdminTreeSettingIOModel();


        protected override void OnInitialized()
        {
            // After this subscription, every search result published on the service rebuilds the
            // tree through HandleSearchResult.
            searchEventService?.Subscribe(HandleSearchResult);

            base.OnInitialized();
        }


        /// <summary>
        /// Top-level nodes bound to the tree; deeper levels live in each node's Children list,
        /// filled by LoadRootNode and NodeLoadAsync.
        /// </summary>
        private List<TreeNodeData> treeViewData { get; set; } = new List<TreeNodeData>();
        private string m_SearchKey { get; set; } = String.Empty;
        private async void HandleSearchResult(SearchTreeResponseModel data)
        {
            if (data == null) { return; }

            m_SearchKey = string.Empty;
            _mainTree?.ClearNodes();

            // The found branch becomes the only root, so earlier roots and their loaded children
            // are dropped.
            treeViewData = new List<TreeNodeData> { data.NodesData };

            // The expanded keys are set before rendering so the tree opens the path down to the
            // found node; TreeSetting is updated and reported along the way.
            await OnChangeExpandedKeysForBindingAsync(data.ExpandedNodes.ToArray());

            await InvokeAsync(() => StateHasChanged());
            // Yields once so the render can start before the polling loop below.
            await Task.Delay(1);
            // As in LoadRootNode, the tree builds the branch's nodes (over a few renders) before one of
            // them is selected.
            for (int i = 0; i < 100 && _mainTree?.GetNode(data.SelectedNode.LogGroupID.ToString()) == null; i++)
            {
                // Polls at most 100 times with 10 ms pauses; if the node never appears,
                // SelectTreeNode finds nothing and returns null.
                await InvokeAsync(StateHasChanged);
                await Task.Delay(10);
            }

            var tmpNodeData = await SelectTreeNode(data.SelectedNode.LogGroupID.ToString());
            // A null result converts to 0, so a failed search selection stores 0; a TreeNodeID
            // above Int32.MaxValue makes Convert throw OverflowException.
            TreeSetting.TREESelectedNodeWeb = Convert.ToInt32(tmpNodeData?.TreeNodeID);

            await OnTreeSettingChange.InvokeAsync();

            await InvokeAsync(() => StateHasChanged());
        }


        [Parameter]
        public EventCallback OnTreeSettingChange { get; set; }


        DRARIRATreeNode<TreeNodeData> selectedNode = new DRARIRATreeNode<TreeNodeData>();
        DRARIRATreeNode<TreeNodeData>[] selectedNodes = new DRARIRATreeNode<TreeNodeData>[1];
        TreeNodeData[] selectedDatas = new TreeNodeData[1];

        /// <summary>
        /// Client supplied by the parent; root loading starts only once both this and
        /// DetailBaseData are set.
        /// </summary>
        [Parameter]
        public HttpClient httpClientForTreeLoading { get; set; }


        [Parameter]
        public FormDetailBaseData? DetailBaseData { get; set; }
        protected override async Task OnParametersSetAsync()
        {
         
            // Runs on every parameter update; LstNotReload acts as a once-only marker keyed by
            // this type's name, so the root is fetched only for a DetailBaseData that does not yet
            // contain the name.
            if(httpClientForTreeLoading != null && DetailBaseData != null)
            {
                if (DetailBaseData.LstNotReload.Contains(this.GetType().Name))
                {
                    return;
                }

                // The name is added before the await, so a parameter update that arrives while the
                // load is running returns early and does not start a second load.
                DetailBaseData.LstNotReload.Add(this.GetType().Name);

                if (httpClientForTreeLoading != null)
                {
                    await LoadRootNode(httpClientForTreeLoading);
                }
                 
            }
        }

        private async Task LoadRootNode(HttpClient apiClient)
        {
            // The request is started without awaiting; the Task is awaited and deserialized by
            // GetFromJsonAsync, and it is also handed to ShowError on failure.
            var apiResponseRootData = apiClient!.GetAsync($"LogGroup/GetRootNode");
            var apiData = await apiHttpClient.GetFromJsonAsync<JsonResponse<TreeViewDataWithTreeSettingIOModel>>(apiResponseRootData);
            if (apiData?.IsSuccess == true)
            {
                TreeNodeData selectedData = null;
                long? selectedKey = null;

                if (apiData?.Data?.RootNodes != null && apiData.Data.RootNodes.Any())
                {
                    // The related tree of /{TreeNode_ID} may be in already: its root keeps its branch,
                    // and its node stays selected and expanded.
                    bool branchShown = treeViewData.Count > 0;
                    //Root Node
                    foreach (var rootNode in apiData.Data.RootNodes)
                    {
                        // Skips a root whose TreeNodeID is already present, such as the root of a
                        // branch put in by a search result.
                        if (!treeViewData.Any(x => x.TreeNodeID == rootNode.TreeNodeID))
                            treeViewData.Add(ConvertIOModelToTreeNode(rootNode));
                        // Overwritten on each pass, so with roots A, B and C the fallback
                        // selection is C's TreeNodeID.
                        selectedData = ConvertIOModelToTreeNode(rootNode); 
                        selectedKey = selectedData.TreeNodeID;
                    }

                    // Expanded Nodes aus API
                    var expandedKeys = this.m_ExpandedKeys?.ToList() ?? [];

                    // Saved branches are applied only when the tree was empty before this call; a
                    // branch already shown keeps its own children and expansion.
                    if (!branchShown && apiData.Data.ExpandedData != null && apiData.Data.ExpandedData.Any())
                    {
                       
                        foreach (var item in apiData.Data.ExpandedData)
                        { 
                            if(this.treeViewData != null && this.treeViewData.Count > 0)
                            {
                                var addTemp = ConvertIOModelToTreeNode(item.NodeData);
                                // Looks up the entry by TreeNodeID; an entry's node exists only if
                                // an earlier entry added it as a child, so parents must come
                                // before their children in ExpandedData.
                                var addNode = FindCurrentTreeNode(this.treeViewData, addTemp);

                                // Clearing before refilling keeps repeated loads from duplicating
                                // children.
                                addNode?.Children.Clear();

                                if (addNode != null)
                                {
                                    if (item.ChildrenList != null)
                                    {
                                        foreach (var child in item.ChildrenList)
                                        {
                                            if (child != null)
                                            {
                                                if (child != null)
                                                {
                                                    addNode?.Children.Add(ConvertIOModelToTreeNode(child));
                                                }
                                            }

                                        }
                                    }

                                }
                            }

                            
                            // The key is recorded even when the node was not found, so the tree
                            // still expands it later if it loads.
                            if (!expandedKeys.Contains(item.NodeData.TreeNodeID.ToString()))
                                expandedKeys.Add(item.NodeData.TreeNodeID.ToString());
                                
                        }

                        // Result is the previous keys plus the saved ones, without duplicates.
                        this.m_ExpandedKeys = expandedKeys.ToArray();

                        // show
                        await InvokeAsync(() => StateHasChanged());
                        // The render after this yield lets _mainTree know the new nodes before
                        // GetNode is called below.
                        await Task.Delay(1);
                    } 

                    // Prefers the saved TREESelectedNodeWeb if the tree holds that node, otherwise
                    // the last root. For example, saved 42 present selects "42"; saved 42 absent
                    // selects the root key. A shown branch is skipped because HandleSearchResult
                    // selects its own node.
                    if (!branchShown)
                        await SelectTreeNode(this.TreeSetting?.TREESelectedNodeWeb != null && _mainTree?.GetNode(this.TreeSetting.TREESelectedNodeWeb.ToString()) != null ? this.TreeSetting.TREESelectedNodeWeb.ToString() : selectedKey.ToString());
                }
            }
            else
            {

                // A 401 removes accessToken from browser localStorage and forces a full reload to
                // the login route; any other failure is shown in the popup.
                if (apiData != null && (int)apiData.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(apiResponseRootData, apiData?.Message);

                }
            }

            await InvokeAsync(() => StateHasChanged());
            await base.OnInitializedAsync();
        }
        [Inject]
        IConfiguration _config { get; set; }
         /// <summary>
         /// Selects and highlights the key in the tree, scrolls to it, and raises OnClicked with
         /// its details; it returns null without raising anything when the tree does not hold that
         /// key yet.
         /// </summary>
         private async Task<NodeDetailData?> SelectTreeNode(string selectedKey)
        {
            NodeDetailData? retVal = null;

            m_SelectedKey = selectedKey;

            NodeDetailData nodeData = null;

            if (m_SelectedKey != null)
            {
                _mainTree?.SelectByKey(m_SelectedKey);

                _mainTree?.GetNode(m_SelectedKey)?.SetSelected(true);


                var item = _mainTree?.GetNode(m_SelectedKey)?.DataItem;

                if (item != null)
                {
                    // Calls the page's scrollToItem script function with the TreeNodeID string.
                    await ScrollToItem(item.TreeNodeID);

                    // For example, a node of type 5 gets "5.png".
                    var src = GetImageSrc(item.ConnectedNodeType, item.AssetTypeID);

                    retVal = nodeData = new NodeDetailData {
                                        TreeNodeID = item?.TreeNodeID,
                                        PKID = item?.ConnectedNodeID,
                                        PKName = item?.DisplayName,
                                        ConnectedNodeType = item == null ? 0 : item.ConnectedNodeType,
                                        NodeIcon = src,
                                        DemoMode = _config != null ? _config.GetValue<bool>("ApplicationSettings:DemoMode") : false,
                                        ObjectRight = item?.ObjectRight
                    };


                    await OnClicked.InvokeAsync(nodeData);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Depth-first search by TreeNodeID: at each level all siblings are checked before any
        /// descent into child i, and the first match wins. It returns null when nothing matches,
        /// including for an empty list.
        /// </summary>
        private TreeNodeData FindCurrentTreeNode(List<TreeNodeData> treeData, TreeNodeData node)
        { 
            for (int i = 0; i < treeData.Count ; i++)
            {
                for (int j = 0; j < treeData.Count ; j++)
                {
                    if (treeData[j].TreeNodeID == node.TreeNodeID)
                    {
                        return treeData[j];
                    }
                }

                var nodeFind = FindCurrentTreeNode(treeData[i].Children, node);
                if (nodeFind != null)
                {
                    return nodeFind;
                }
            }

            return null;
        }

        /// <summary>
        /// Type 3 adds the asset type to the file name: type 3 with asset type 12 gives "3-12.png",
        /// and type 5 gives "5.png".
        /// </summary>
        private string GetImageSrc(int connectedNodeType, int? assetTypeID)
        {
            string src = "";

            if (connectedNodeType == 3)
            {
                src = $"{connectedNodeType}-{assetTypeID.ToString()}.png";
            }
            else
            {
                src = $"{connectedNodeType}.png";
            }

            return src;
        }

        /// <summary>
        /// Turns an API model into a bindable node with a localized name, an icon file name and a
        /// prebuilt icon fragment.
        /// </summary>
        private TreeNodeData ConvertIOModelToTreeNode(TreeNodeIOModel model)
        {
            var src = GetImageSrc(model.ConnectedNodeType, model.AssetTypeID);

            return new TreeNodeData(GetDisplayNameByLocalization(model.ConnectedNodeType, model.DisplayName), model.TreeNodeID, model.ParentNodeID, 
                model.ConnectedNodeID, model.ConnectedNodeType, model.HasChild, src, model.AssetTypeID, model.ObjectRight, GetIconSvgFragment(src));
        }

        private void onDrop(DRARIRATreeEventArgs<TreeNodeData> e)
        {
        }

        /// <summary>
        /// Tree callback for lazily loading an expanded node's children; it passes the node's data
        /// item to NodeLoadAsync.
        /// </summary>
        private async Task OnNodeLoadDelayAsync(DRARIRATreeEventArgs<TreeNodeData> args)
        {
            var token = await LocalStorage.GetItemAsStringAsync("accessToken");

            await NodeLoadAsync(args?.Node?.DataItem);
        }

        private async Task OnChangeExpandedKeysForBindingAsync(string[] expandedKeys)
        {
            // A null array clears m_ExpandedKeys but leaves the previous list in TreeSetting; the
            // parent is notified either way.
            m_ExpandedKeys = expandedKeys;

            if (expandedKeys != null) { TreeSetting.TREEExpandedNodeWeb_StringList = expandedKeys.ToList(); }

            await OnTreeSettingChange.InvokeAsync();

        }

        /// <summary>
        /// Fetches children with a freshly authenticated client and replaces the node's Children
        /// with them; with a null dataItem the URL has an empty id segment and nothing is added.
        /// </summary>
        private async Task NodeLoadAsync(TreeNodeData? dataItem)
        {
            var apiClient = await apiHttpClient.GetAuthenticatedClient();
            var apiResponse = apiClient.GetAsync($"LogGroup/{dataItem?.TreeNodeID}/children");
            var apiData = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<TreeNodeData>>>(apiResponse);
            if (apiData?.IsSuccess == true)
            {
                dataItem?.Children.Clear();

                if (apiData?.Data != null)
                {
                    foreach (var item in apiData.Data)
                    {
                        if (item != null && dataItem != null)
                        {
                            var src = GetImageSrc(item.ConnectedNodeType, item.AssetTypeID);

                            dataItem?.Children.Add(new TreeNodeData(GetDisplayNameByLocalization(item), item.TreeNodeID, item.ParentNodeID,
                                                item.ConnectedNodeID, item.ConnectedNodeType, item.HasChild, src, item.AssetTypeID, item.ObjectRight, GetIconSvgFragment(src)));
                        }

                    }
                }

                // Loading children makes the node the remembered key, though nothing is selected
                // in the tree.
                m_SelectedKey = dataItem?.TreeNodeID.ToString();
            }
            else
            {
                if (apiData != null && (int)apiData.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(apiResponse, apiData?.Message);

                }
            }

            await InvokeAsync(() => StateHasChanged());
        }

         
        private TreeViewContextMenu? treeViewContextMenu;
        /// <summary>
        /// The parent is notified of the clicked node first; the selection is then recorded in
        /// TreeSetting, with the same conversion rules as in HandleSearchResult.
        /// </summary>
        private async Task OnNodeClick(DRARIRATreeEventArgs<TreeNodeData> args)
        {
            var item = args?.Node?.DataItem;
            NodeDetailData nodeData = new NodeDetailData
            {
                TreeNodeID = item?.TreeNodeID,
                PKID = item?.ConnectedNodeID,
                PKName = item?.DisplayName,
                ConnectedNodeType = item == null ? 0 : item.ConnectedNodeType,
                NodeIcon = item?.IconUrl,
                DemoMode = _config != null ? _config.GetValue<bool>("ApplicationSettings:DemoMode") : false,
                ObjectRight = item?.ObjectRight
            };

            await OnClicked.InvokeAsync(nodeData);

            TreeSetting.TREESelectedNodeWeb = Convert.ToInt32(item?.TreeNodeID);

            await OnTreeSettingChange.InvokeAsync();


        }

        /// <summary>
        /// Replaces the server names of special node types with resource strings in the current UI
        /// culture. The network root is renamed only when it carries one of the two default names,
        /// so a renamed network root keeps its own name.
        /// </summary>
        private string GetDisplayNameByLocalization(TreeNodeData item)
        {
            var retValue = item == null ? String.Empty : item.DisplayName;

            try
            {

                if (item == null) { return retValue; }
                
                switch (item.ConnectedNodeType)
                {
                    case (int)ConnectedNodeType.IsNetworkRoot:
                        if (item.DisplayName == "Globales Netzwerk" || item.DisplayName == "Global Network")
                        {
                            retValue = LocalizationRESX.TreeNode_GlobalNetwork;

                        }
                        break;
                    case (int)ConnectedNodeType.ForRunner:

                        retValue = LocalizationRESX.TreeNode_Forerun;

                        break;
                    case (int)ConnectedNodeType.CodeUnassigned:

                        retValue = LocalizationRESX.TreeNode_NotAssigned;

                        break;
                    case (int)ConnectedNodeType.Redirect:

                        retValue = LocalizationRESX.TreeNode_IncomingGoods;

                        break;
                    case (int)ConnectedNodeType.ADEmployees:

                        retValue = LocalizationRESX.TreeNode_NewADEmployees;

                        break;
                    default:
                        break;
                }
            }
            catch
            {

            }

            return retValue;
        }

        private string GetDisplayNameByLocalization(int connectedNodeType, string displayName)
        {
            var retValue = displayName == null ? String.Empty : displayName;

            try
            {

                // An empty name is returned as it is, so special nodes with empty names are not
                // localized; a null name arrives here already turned into an empty string.
                if (displayName == String.Empty) { return retValue; }
                 
                switch (connectedNodeType)
                {
                    case (int)ConnectedNodeType.IsNetworkRoot:
                        if (displayName == "Globales Netzwerk" || displayName == "Global Network")
                        {
                            retValue = LocalizationRESX.TreeNode_GlobalNetwork;

                        }
                        break;
                    case (int)ConnectedNodeType.ForRunner:

                        retValue = LocalizationRESX.TreeNode_Forerun;

                        break;
                    case (int)ConnectedNodeType.CodeUnassigned:

                        retValue = LocalizationRESX.TreeNode_NotAssigned;

                        break;
                    case (int)ConnectedNodeType.Redirect:

                        retValue = LocalizationRESX.TreeNode_IncomingGoods;

                        break;
                    case (int)ConnectedNodeType.ADEmployees:

                        retValue = LocalizationRESX.TreeNode_NewADEmployees;

                        break;
                    default:
                        break;
                }
            }
            catch
            {

            }

            return retValue;
        }

        /// <summary>
        /// Builds an Image component whose source lies under the tree icon folder; when the file is
        /// missing on the server, the Image is rendered without Src and Width.
        /// </summary>
        private RenderFragment GetIconSvgFragment(string imageSrc) => builder =>
        {
            imageSrc = "./Images/Icons/Tree/" + imageSrc;

            builder.OpenComponent<Image>(0);
            // Wenn imageSrc ein relativer Pfad ist
            var checkIfFileExists = true;
            if (imageSrc.StartsWith("./"))
            {
                // Konvertiere den relativen Pfad in einen absoluten Pfad
                var absolutePath = Path.Combine(Directory.GetCurrentDirectory(), imageSrc.Replace("./", "wwwroot\\")).Replace("/", "\\");

                // Überprüfen, ob die Datei existiert
                if (!System.IO.File.Exists(absolutePath))
                {
                    // Datei nicht gefunden
                    checkIfFileExists = false;

                }

            }

            if (checkIfFileExists)
            {
                builder.AddAttribute(1, "Src", imageSrc);
                builder.AddAttribute(2, "Width", "18px");
            }
            builder.CloseComponent();
        };

        /// <summary>
        /// Relies on a scrollToItem function being defined in the page's JavaScript.
        /// </summary>
        async Task ScrollToItem(long treeNodeID)
        {
            await JsRuntime.InvokeVoidAsync("scrollToItem", treeNodeID.ToString());
        }
    }
}
