/*
 * Builds the navigation tree for the asset info tab. The tree has a root node, plus a
 * virtual-system child when the asset is virtual and a responsible child when the licence module
 * is active. The chosen key is remembered and reapplied to the tree control after each render. A
 * selection sends the node's NodeData string to the parent through OnTreeNodeSelect. This
 * component's type name in NodeDetailInfo.LstNotReload acts as a shared "already built" flag.
 * Initialization clears the flag, and the first usable parameter set adds it again, so the tree is
 * built once per instance.
 */
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_02_TabInfo.Detail;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.CommonFunct;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_02_TabInfo
{
    public partial class EnBloc_Info_Tree : ComponentBase
    {
        #region Inject

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion Inject

        #region Parameter
        /// <summary>
        /// Reference to the rendered tree control; it can be null before the first render, hence
        /// the null-conditional calls.
        /// </summary>
        private EnBloc_TreeDetailCtrl _treedetail;
        private List<TreeDetailData> treeViewData = new();
        private string treeselectedKey { get; set; } = "root";
        [Parameter] public NodeDetailData NodeDetailInfo { get; set; }
        [Parameter] public EventCallback<string> OnTreeNodeSelect { get; set; }
        [CascadingParameter] public LicenseDataManagerAssetDesk LicenseData { get; set; }
        [CascadingParameter] public int ResponsibleId { get; set; }
        #endregion Parameter

        #region Initialize Data

        protected override Task OnInitializedAsync()
        {
            // A new instance removes any flag left by an earlier instance, so it rebuilds its own
            // tree.
            if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                NodeDetailInfo.LstNotReload.Remove(GetType().Name);
            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {

            // The tree is not built until the asset-or-group type is known.
            if (NodeDetailInfo != null && NodeDetailInfo.AssetType_AssetGroupID != null)
            {
                // Each build rebuilds treeViewData from scratch. Later
                // parameter updates for the same node data are skipped.
                if (NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                    return;

                // The flag is set before building, so later parameter updates for the same node
                // data return early.
                NodeDetailInfo.LstNotReload.Add(GetType().Name);
                _treedetail?.ClearNodes();
                treeViewData.Clear();

                string defaultSelect = "root";
                treeselectedKey = defaultSelect;
                // The root has TreeNodeID 0; both child nodes are attached by finding it with that
                // ID.
                treeViewData.Add(new TreeDetailData(ADLifecycleRESX.TabAssetInfo, 0, null, true, null, defaultSelect));
                if (NodeDetailInfo.AssetType_AssetGroupID == (int)TypeAssetOrGroup.IsVirtual)
                {
                    TreeDetailData root = treeViewData.Find(x => x.TreeNodeID == 0);

                    if (root != null)
                    {
                        root.Children.Add(new TreeDetailData(ADLifecycleRESX.InfoVirtualSystem, (long)TypeTreeRootAsset.Virtual, 0, false, "vs", "vs"));
                    }
                    // Virtual assets open on the virtual-system node because the key is still at
                    // its default here.
                    if (treeselectedKey == defaultSelect)
                        treeselectedKey = "vs";

                }
                // The responsible node is added only when LicenseData is present and the
                // IRPersonal10000 module reports IsActive true.
                if (LicenseData != null)
                    if (LicenseData.GetModuleData(TypeOfLicenseModuleAssetDesk.IRPersonal10000)?.IsActive == true)
                    {
                        TreeDetailData root = treeViewData.Find(x => x.TreeNodeID == 0);

                        if (root != null)
                        {
                            root.Children.Add(new TreeDetailData(ADLifecycleRESX.InfoResponsible, (long)TypeTreeRootAsset.Responsible, 0, false, "rs", "rs"));

                        }

                    }

                // This runs whether or not the responsible node was added, so every non-virtual
                // asset ends with "rs" as the selected key.
                if (treeselectedKey == defaultSelect)
                    treeselectedKey = "rs";

                // Requests a re-render so the rebuilt nodes appear; OnAfterRender then selects the
                // stored key.
                await InvokeAsync(StateHasChanged);
            }

        }

        protected override void OnAfterRender(bool firstRender)
        {
            // Runs after every render, not only the first, so the stored key is reapplied after
            // each rebuild or refresh.
            _treedetail?.SelectNode(treeselectedKey);
        }

        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
        {
            // The stored key changes only when the clicked node has a SearchKey; otherwise the
            // earlier key is kept.
            if (args?.Node?.DataItem?.SearchKey != null)
                treeselectedKey = args?.Node?.DataItem?.SearchKey == null ? "root" : args?.Node?.DataItem?.SearchKey;
            // The parent is notified even when no key was stored. If NodeData is not a string, the
            // parent receives null.
            await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as string);

        }
        #endregion Initialize Data



    }
}
