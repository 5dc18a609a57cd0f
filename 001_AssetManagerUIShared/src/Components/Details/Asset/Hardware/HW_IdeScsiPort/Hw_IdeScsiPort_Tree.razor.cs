/*
 * Builds and shows the IDE/SCSI port tree for one asset's detail view. When parameters are set, it
 * fetches the asset's port rows from the API once per load cycle. Rows with an interface type
 * become controller, channel and drive nodes; rows without one become category and drive nodes;
 * the root is then selected. DetailDataInfo.LstNotReload is shared state that gates loading:
 * initialization removes this component's type name, and the first load adds it back, so later
 * parameter updates don't fetch again. Selecting a node passes its ID, type and row to the parent
 * through OnTreeNodeSelect.
 */
using AssetManagerUI.Shared.Components.Details.Common;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.UserDefFields;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Text.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort
{
#pragma warning disable IDE0060
#pragma warning disable ACL0015 // Remove unused parameter
#pragma warning disable IDE0060 // Remove unused parameter
    public partial class Hw_IdeScsiPort_Tree
    {
        
        #region Property
        /// <summary>
        /// Tree control whose nodes are cleared before each load and whose root is selected after
        /// it. Every call goes through ?. because it can be null.
        /// </summary>
        private TreeDetailCtrl _treedetail;

        /// <summary>
        /// Top-level nodes of the tree: controller nodes of type 1 and category nodes whose type is
        /// an HW_IdeScsiPort value. Channels and drives hang off their Children lists, and the
        /// lookups below match nodes by type and display name.
        /// </summary>
        List<TreeDetailData> treeViewData = new List<TreeDetailData>();

        /// <summary>
        /// Holds the asset PKID used in the request and the LstNotReload list that decides whether
        /// this component loads again.
        /// </summary>
        [Parameter]
        public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Raised when a node is selected, carrying the node's details, or null when the tree
        /// reports no selection args.
        /// </summary>
        [Parameter]
        public EventCallback<DynamicNodeDetail> OnTreeNodeSelect { get; set; }

        /// <summary>
        /// Shows the API error when the request fails for any reason other than Unauthorized.
        /// </summary>
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        #endregion

        #region Inject
        [Inject] private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
        [Inject] private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Supplies the authenticated HttpClient and reads the JSON response of the port request.
        /// </summary>
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
        #endregion


        #region OnInitializedAsync
        /// <summary>
        /// Removing this type's name lets the following OnParametersSetAsync load the data, even
        /// when an earlier instance left the name in the shared list.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                    DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        #endregion

        #region OnParametersSetAsync
        protected async override Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
                return;
            // The name is added before any await, so parameter sets that arrive during this load
            // or after it return early until the name is removed again.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            #region TreeView aufbauen
            // Only the control's nodes are cleared here; treeViewData keeps whatever it already
            // holds.
            _treedetail?.ClearNodes();
            const string root = "root";
            // The root key is selected once loading ends, whatever the outcome.
            string selectId = root;

            HttpClient client = await apiHttpClient.GetAuthenticatedClient();
            // The request task is not awaited here. It is handed to the JSON helper and, on
            // failure, to the error box.
            var res = client.GetAsync($"HWIdeScsiPort/GetByAssetId/{DetailDataInfo.PKID}");
            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWIdeScsiPortIOModel>>>(res);

            if (result?.IsSuccess == true)
            {
                // Rows with an interface type form the controller, channel and drive hierarchy;
                // rows without one are grouped by Category further down.
                var items = result.Data?.Where(x => x.InterfaceType != null).ToList();
                var items2 = result.Data?.Where(x => x.InterfaceType == null).ToList();

                if (items != null)
                {
                    foreach (var item in items)
                    {
                        // A row with no controller name, channel name or model adds no node at
                        // all.
                        if (item.ControllerName != null ||
                            item.ChannelName != null ||
                            item.Model != null)
                        {
                            #region ControllerName
                            // Unnamed controllers of the same interface type share one node.
                            // InterfaceType "IDE" with no name becomes "IDE:???", and later rows
                            // like it match that node by name.
                            if (item.ControllerName == null)
                                item.ControllerName = item.InterfaceType + ":" + "???";

                            // Controllers are keyed by display name only, and ControllerID becomes
                            // the node ID, or 0 when missing. The flag passed is true only when
                            // the row also carries channel or model data.
                            var FindControllerNode = treeViewData.Find(x => x.TreeNodeType == 1 && x.DisplayName == item.ControllerName);
                            if (FindControllerNode == null)
                                treeViewData.Add(new TreeDetailData(item.ControllerName,
                                                                    item.ControllerID ?? 0,
                                                                    null,
                                                                    (item.ChannelName != null || item.Model != null) ? true : false,
                                                                    item,
                                                                    root,
                                                                    1));
                            #endregion

                            #region ChannelName
                            if (item.ChannelName != null || item.Model != null)
                            {
                                // A drive without a channel name still gets a channel node, shown
                                // as "???".
                                if (item.ChannelName == null)
                                    item.ChannelName = "???";

                                // Channels are matched by ControllerChannelID under the controller
                                // found by name. Rows that have no channel ID are matched as ID 0
                                // and share the first such channel node.
                                var FindChannelNode = treeViewData.Find(x => x.TreeNodeType == 1 && x.DisplayName == item.ControllerName)?.Children.Find(x => x.TreeNodeType == 2 && x.TreeNodeID == (item.ControllerChannelID ?? 0));
                                // The channel is added under the controller node found or created
                                // above. Its flag is true only when the row has a model.
                                if (FindChannelNode == null)
                                    treeViewData.Find(x => x.TreeNodeType == 1 && x.DisplayName == item.ControllerName)?.Children.Add(new TreeDetailData(item.ChannelName,
                                                                                                                                                         item.ControllerChannelID ?? 0,
                                                                                                                                                         null,
                                                                                                                                                         item.Model != null ? true : false,
                                                                                                                                                         item,
                                                                                                                                                         root,
                                                                                                                                                         2));
                                #endregion


                                #region Storage
                                // The drive's node type comes from parsing the upper-cased
                                // Category into the HW_IdeScsiPort enum. A drive whose Category is
                                // missing or not a name the enum defines is left out.
                                if (item.Model != null && Enum.TryParse(typeof(DRARIRA.AssetDesk.API.Core.Enums.HW_IdeScsiPort), item.Category?.ToUpper(), out var storageType))
                                    treeViewData.Find(x => x.TreeNodeType == 1 && x.DisplayName == item.ControllerName)?.Children.Find(x => x.TreeNodeType == 2 && x.TreeNodeID == (item.ControllerChannelID ?? 0))?.Children.Add(new TreeDetailData(item.Model,
                                                                                                                                                                                                                       item.StorageID ?? 0,
                                                                                                                                                                                                                       null,
                                                                                                                                                                                                                       false,
                                                                                                                                                                                                                       item,
                                                                                                                                                                                                                       root,
                                                                                                                                                                                                                       (int)storageType));
                                #endregion
                            }
                        }
                    }
                }

                // Rows without an interface type become top-level category nodes, each with drive
                // children.
                if (items2 != null)
                {
                    foreach (var item in items2)
                    {
                        // A null Category is set to an empty string. A row whose category is not
                        // a name the enum defines is skipped.
                        if (item.Category == null)
                            item.Category = string.Empty;
                        if (!Enum.TryParse(typeof(DRARIRA.AssetDesk.API.Core.Enums.HW_IdeScsiPort), item.Category.ToUpper(), out _))
                            continue;

                        // A category node matches by its enum value and by the Category text as
                        // written. Two rows whose Category differs only in case parse to the same
                        // enum value but produce separate nodes.
                        var FindCategoryNode = treeViewData.Find(x => x.TreeNodeType == (int)Enum.Parse(typeof(DRARIRA.AssetDesk.API.Core.Enums.HW_IdeScsiPort), item.Category.ToUpper()) &&
                                                                            x.DisplayName == item.Category);
                        // A new category node takes the first matching row's StorageID as its ID
                        // and carries no row data.
                        if (FindCategoryNode == null)
                            treeViewData.Add(new TreeDetailData(item.Category,
                                                                item.StorageID ?? 0,
                                                                null,
                                                                true,
                                                                null,
                                                                root,
                                                                (int)Enum.Parse(typeof(DRARIRA.AssetDesk.API.Core.Enums.HW_IdeScsiPort), item.Category.ToUpper())));

                        // Looked up again so the drive goes under the category node, whether that
                        // node already existed or was just created.
                        var FindStorageNode = treeViewData.Find(x => x.TreeNodeType == (int)Enum.Parse(typeof(DRARIRA.AssetDesk.API.Core.Enums.HW_IdeScsiPort), item.Category.ToUpper()) &&
                                                                            x.DisplayName == item.Category);
                        if (FindStorageNode == null)
                            continue;

                        // A drive without a model is still listed, with an empty name. Its node
                        // type equals the category's enum value.
                        FindStorageNode.Children.Add(new TreeDetailData(item.Model ?? string.Empty,
                                                                        item.StorageID ?? 0,
                                                                        null,
                                                                        false,
                                                                        item,
                                                                        root,
                                                                        (int)Enum.Parse(typeof(DRARIRA.AssetDesk.API.Core.Enums.HW_IdeScsiPort), item.Category.ToUpper())));
                    }
                }

                // Re-renders once, after all nodes are built.
                await InvokeAsync(StateHasChanged);
            }
            else if (result?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // An Unauthorized response removes the stored access token and forces a full page
                // load of the login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Any other failure, a null result included, shows the request together with the
                // response message, if there is one.
                await PopupMessageBox.ShowError(res, result?.Message);

            }
            #endregion

            // Selecting the root after every load gives the tree a defined selection, even when
            // nothing was added.
            _treedetail?.SelectNode(selectId);
        }
        #endregion

        /// <summary>
        /// Turns a tree selection into a DynamicNodeDetail for the parent. Null args are forwarded
        /// as null, while a node without a DataItem raises nothing.
        /// </summary>
        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
        {
            if (args == null)
            {
                await OnTreeNodeSelect.InvokeAsync(null);
                return;
            }

            var item = args?.Node?.DataItem;

            if (item != null)
            {
                // The node ID, the node type and the API row it was built from are passed on. A
                // node without a type is reported as type 0.
                DynamicNodeDetail dynamicNodeDetail = new()
                {
                    NodeID = item.TreeNodeID,
                    NodeTypeID = item.TreeNodeType ?? 0,
                    NodeData = item.NodeData
                };


                await OnTreeNodeSelect.InvokeAsync(dynamicNodeDetail);
            }
        }

    }
}
