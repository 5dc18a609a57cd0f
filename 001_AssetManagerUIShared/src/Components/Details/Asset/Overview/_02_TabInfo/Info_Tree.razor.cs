/*
 * Builds the navigation tree for an asset's information tab and renders it through one
 * TreeDetailCtrl. On each parameter update, if the asset group id is set and this component's type
 * name is not yet in NodeDetailInfo.LstNotReload, it records the name there and adds a root node.
 * It then attaches child sections chosen by the asset group and by active license modules, picks a
 * default selected key and re-renders. After every render the stored key is pushed to the tree
 * control. User selections update that key and pass the node's data string to the parent through
 * OnTreeNodeSelect, while OnInitializedAsync removes the name again so a new instance rebuilds.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Common;
using Blazored.LocalStorage;
using DevExpress.Blazor.Reporting;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo {
    public class Info_Tree : ComponentBase {
        /// <summary>
        /// Node list handed to the tree control by reference in BuildRenderTree.
        /// OnParametersSetAsync appends to it in place and then re-renders, so the control sees the
        /// new nodes.
        /// </summary>
        private List<TreeDetailData> treeViewData = new List<TreeDetailData>();

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it is null until the first render,
        /// which is why every use goes through the ?. operator.
        /// </summary>
        private TreeDetailCtrl _treedetail;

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

        [Parameter]
        public NodeDetailData NodeDetailInfo { get; set; }

        [Parameter]
        public EventCallback<string> OnTreeNodeSelect { get; set; }

        /// <summary>
        /// Key the tree should show as selected. It starts at the root key, is replaced by a
        /// default section during the build and by the user's choice in OnTreeSelect, and is
        /// applied after each render.
        /// </summary>
        private string treeselectedKey { get; set; } = "root";
        [CascadingParameter]
        public LicenseDataManagerAssetDesk LicenseData { get; set; }

        protected override Task OnInitializedAsync() {
            // The name guard lives on the NodeDetailInfo object rather than in this component, so
            // it outlives a disposed instance. Removing it here lets a newly created Info_Tree
            // rebuild its tree on the next parameter pass instead of skipping it.
            if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name)) {
                NodeDetailInfo.LstNotReload.Remove(GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync() {
            // デバイス情報が設定されているかチェック
            if (NodeDetailInfo?.AssetType_AssetGroupID != null &&
                !NodeDetailInfo.LstNotReload.Contains(GetType().Name))
            {
                // 再読み込み防止リストに自分(Info_Tree)を追加
                NodeDetailInfo.LstNotReload.Add(GetType().Name);
                // Asks an already captured tree control to drop its nodes before the list is
                // refilled. On the first build the control does not exist yet, so this call is
                // skipped.
                _treedetail?.ClearNodes();
                string rootNodeName = "root";
                treeselectedKey = rootNodeName;
                // Root node with id 0. Every later section finds its parent by looking up id 0 in
                // this list, so sections attach under this node, and its last argument is the same
                // "root" key used as the starting selection.
                treeViewData.Add(new TreeDetailData(LocalizationRESX.TabAssetInfo, 0, null, true, null, rootNodeName));
                switch (NodeDetailInfo.AssetType_AssetGroupID) {
                    // PC情報の場合
                    case (int)TypeOfAssetGroup.DEVICE_PERSONAL_COMPUTER:
                        // シャーシ情報表示
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoChassis, 1,0, false, "chassis", "chassis"));
                            }
                        }
                        // For a PC the default selection becomes the chassis section, the first
                        // child added. The key was just reset to the root key above, so this check
                        // always passes here.
                        if (treeselectedKey == rootNodeName) {
                            treeselectedKey = "chassis";
                        }

                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoProduct, 2, 0, false, "product", "product"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData("BIOS", 3, 0, false, "bios", "bios"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoOperatingSystem, 4, 0, false, "os", "os"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData("Trusted Platform Module (TPM)", 5, 0, false, "tpm", "tpm"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData("Windows Update", 6, 0, false, "wu", "wu"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoMemory, 7, 0, false, "ram", "ram"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                // Networking gets id 8 so the three address sections below can
                                // find it among the root's children and nest under it, giving ids
                                // 81 to 83 with parent 8.
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoNetworking, 8, 0, true, "nw", "nw"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                var dNodeNw = dNode.Children.Find(x => x.TreeNodeID == 8);
                                if (dNodeNw != null) {
                                    dNodeNw.Children.Add(new TreeDetailData(LocalizationRESX.InfoNetworkAdapter, 81, 8, false, "na", "na"));
                                }
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                var dNodeNw = dNode.Children.Find(x => x.TreeNodeID == 8);
                                if (dNodeNw != null) {
                                    dNodeNw.Children.Add(new TreeDetailData(LocalizationRESX.InfoNetworkIPAddresses, 82, 8, false, "ip", "ip"));
                                }
                            }
                        }

                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                var dNodeNw = dNode.Children.Find(x => x.TreeNodeID == 8);
                                if (dNodeNw != null) {
                                    dNodeNw.Children.Add(new TreeDetailData(LocalizationRESX.InfoNetworkIPAddressesV6, 83, 8, false, "ipv6", "ipv6"));
                                }
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoLocalUsersAndAdministrators, 9, 0, false, "lu", "lu"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoScanInformation, 10, 0, false, "scan", "scan"));
                            }
                        }
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            // This break leaves the switch, not the method, so the license-gated
                            // sections below are still considered even when no root node is found.
                            if (dNode == null) { break; }
                            dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoVirtualSystem, 11, 0, false, "vs", "vs"));
                        }
                        break;

                    // サーバー情報の場合
                    case (int)TypeOfAssetGroup.DEVICE_SERVER:
                    // スキャナーも同じ
                    case (int)TypeOfAssetGroup.DEVICE_SCANNER:
                        {
                            var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                            if (dNode != null) {
                                dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoScanInformation, 10, 0, false, "scan", "scan"));
                            }
                        }
                        if (treeselectedKey == rootNodeName) {
                            treeselectedKey = "scan";
                        }

                        break;
                }

                // The responsibility section is added for any asset group, but only when license
                // data is present and that module reports active. A missing module makes the ?.
                // chain yield null, which does not equal true.
                if (LicenseData != null && LicenseData.GetModuleData(TypeOfLicenseModuleAssetDesk.RESPONSIBILITY_MANAGEMENT)?.IsActive == true) {
                    var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                    if (dNode == null) { }
                    else {
                        dNode.Children.Add(new TreeDetailData(LocalizationRESX.InfoResponsible, 12, 0, false, "rs", "rs"));
                    }
                }

                // Same gate for the KPI module, with id 13 following the responsibility section's
                // 12.
                if (LicenseData != null && LicenseData.GetModuleData(TypeOfLicenseModuleAssetDesk.KPI) ?.IsActive == true) {
                    var dNode = treeViewData.Find(x => x.TreeNodeID == 0);
                    if (dNode == null) { }
                    else {
                        dNode.Children.Add(new TreeDetailData("KPIs", 13, 0, false, "kpi", "kpi"));
                    }
                }

                // Only groups outside the two switch branches still hold the root key here, so for
                // them the responsibility section becomes the default selection.
                if (treeselectedKey == rootNodeName) {
                    treeselectedKey = "rs";
                }
                // InvokeAsync runs StateHasChanged on the renderer's synchronization context. The
                // control then re-renders with the appended nodes, and OnAfterRender selects the
                // chosen key.
                await InvokeAsync(StateHasChanged);
            }
        }

        protected override void OnAfterRender(bool firstRender) {
            // Runs after every render, not only the first, so the control is re-synced to the
            // stored key each time. Before the reference is captured, nothing happens.
            _treedetail?.SelectNode(treeselectedKey);
        }

        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args) {
            // Only a node with a search key changes the stored selection. Selecting a node without
            // one leaves the previous key, which is reapplied after the next render.
            if (args?.Node?.DataItem?.SearchKey != null) {
                treeselectedKey = args?.Node?.DataItem?.SearchKey == null ? "root" : args?.Node?.DataItem?.SearchKey;
            }
            // The parent is notified on every selection, even when the node has no search key.
            // NodeData that is not a string arrives as null because of the as cast.
            await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as string);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // Renders only the tree control. The fixed sequence numbers 0 to 3 let Blazor diff the
            // same frame positions on every render.
            builder.OpenComponent<TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            // Binding the callback to this component makes OnTreeSelect run against its state and
            // triggers this component's re-render after the handler finishes.
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            // Stores the rendered control instance so the lifecycle methods can call ClearNodes
            // and SelectNode on it.
            builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
            builder.CloseComponent();
        }
    }
}
