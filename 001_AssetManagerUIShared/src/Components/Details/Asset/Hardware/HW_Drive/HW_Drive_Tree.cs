/*
 * Loads one asset's drive hardware from the API and shows it as a two-level tree, with category
 * nodes for floppy, tape drive, USB storage and logical disks, and one child node per device. The
 * component renders a TreeDetailCtrl bound to the treeViewData list, fills that list in
 * OnParametersSetAsync, and then preselects the first device it added. The component's type name
 * in DetailDataInfo.LstNotReload stops the load from repeating on every parameter set, and
 * OnInitializedAsync removes that name so a new instance loads once. Node selections are turned
 * into DynamicNodeDetail values and passed to the parent through OnTreeNodeSelect.
 */
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Net.Http;
using AssetManagerUI.Shared.Components.Details.Common;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive
{
    public class Hw_Drive_Tree : ComponentBase
    {
        #region Granite
        #region DBLocalization Variable
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        #endregion
        #region DBDictionary Variable
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        #endregion
        #region ADManagerSet Variable
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        #endregion
        #region Navigation Variable
        [Inject] private NavigationManager Navigation { get; set; }
        #endregion
        #region JsRuntime Variable
        [Inject] private IJSRuntime JsRuntime { get; set; }
        #endregion
        #region ApiHttpClient Variable
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        #endregion
        #region LocalStorage Variable
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        #endregion
        #region HttpClient Variable
        [Inject] private System.Net.Http.HttpClient httpClient { get; set; }
        #endregion
        #region ProtectedSessionStore Variable
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        #endregion
        #region ProtectedLocalStore Variable
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        #endregion
        #endregion Granite

        #region Parameters
        /// <summary>
        /// Shared detail state from the parent: PKID is the asset id sent in the request, and
        /// LstNotReload holds the type names of components that have already loaded.
        /// </summary>
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
        /// <summary>
        /// Raised with a DynamicNodeDetail for a selected node, or with null when the tree reports
        /// a null selection.
        /// </summary>
        [Parameter] public EventCallback<DynamicNodeDetail> OnTreeNodeSelect { get; set; }
        /// <summary>
        /// Cascaded from an ancestor and used only to show the error when the request fails for a
        /// reason other than 401.
        /// </summary>
        [CascadingParameter] private DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        #endregion Parameters

        #region Variables
        /// <summary>
        /// The same list instance is handed to the tree control, so nodes added here appear after
        /// the next render.
        /// </summary>
        private List<TreeDetailData> treeViewData = new();
        /// <summary>
        /// Filled by the reference capture during rendering, so it is null until the first render;
        /// calls on it use ?. for that reason.
        /// </summary>
        private TreeDetailCtrl _treedetail;
        #endregion Variables

        /// <summary>
        /// Sequence numbers 0–3 are fixed constants so the renderer can diff the tree control
        /// between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
            builder.CloseComponent();
        }

        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                // Removing the name lets OnParametersSetAsync load this instance's data even if an
                // earlier instance left the name in the shared list.
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }
            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            // The name is added before the first await, so a parameter set that arrives while a
            // load is in progress finds it and skips the load.
            if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                _treedetail?.ClearNodes();
                // Category nodes get "root" as their SearchKey, and selectedNode stays "root"
                // until a device node has been added.
                string rootNode = "root";
                string selectedNode = rootNode;
                var client = await apiHttpClient.GetAuthenticatedClient(false);
                // The request task is kept in a variable because the helper awaits and
                // deserializes it, and the same task is passed to ShowError on failure.
                Task<HttpResponseMessage> HttpWebResponse = client.GetAsync($"HWDriveData/GetByAssetId/{DetailDataInfo.PKID}");
                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<HwDriveIOModel>>(HttpWebResponse);
                if (result?.IsSuccess == true)
                {

                    // Storage entries are split by their Category string; entries with any other
                    // category are not shown in the tree.
                    var floppyData = result.Data?.Storage?.Where(x => x.Category == "FLOPPY")?.ToList();
                    var tapeData = result.Data?.Storage?.Where(x => x.Category == "TAPEDRIVE")?.ToList();
                    var logicalData = result.Data?.LogicalDisk;
                    var usbData = result.Data?.UsbStorage;

                    if (floppyData != null && floppyData.Any())
                    {
                        // A category node uses the numeric drive-type value as its TreeNodeID; the
                        // Find calls below look it up among the top-level nodes by that id.
                        treeViewData.Add(new TreeDetailData("Floppy", (long)HW_DriveType.Floppy, SearchKey: rootNode));
                        foreach (var item in floppyData)
                        {
                            var floppyNode = treeViewData.Find(x => x.TreeNodeID == (long)HW_DriveType.Floppy);
                            if (floppyNode != null)
                                floppyNode.Children.Add(
                                    new TreeDetailData(
                                        item.Model ?? item.HWStorageID.ToString(),
                                        item.HWStorageID,
                                        (long)HW_DriveType.Floppy,
                                        false,
                                        item,
                                        SearchKey: HW_DriveType.Floppy.ToString() + "_" + item.HWStorageID.ToString())
                                    );
                            // Only the first device gets a selection key. For example, a floppy
                            // with HWStorageID 7 gives "Floppy_7", and later devices in any
                            // category leave it unchanged.
                            if (selectedNode == rootNode)
                            {
                                selectedNode = HW_DriveType.Floppy.ToString() + "_" + item.HWStorageID.ToString();
                            }

                        }
                    }

                    if (tapeData != null && tapeData.Any())
                    {
                        treeViewData.Add(new TreeDetailData("Tape Drive", (long)HW_DriveType.Tapedrive, SearchKey: rootNode));
                        foreach (var item in tapeData)
                        {
                            var tapeNode = treeViewData.Find(x => x.TreeNodeID == (long)HW_DriveType.Tapedrive);
                            if (tapeNode != null)
                                tapeNode.Children.Add(
                                    new TreeDetailData(
                                        item.Model ?? item.HWStorageID.ToString(),
                                        item.HWStorageID,
                                        (long)HW_DriveType.Tapedrive,
                                        false,
                                        item,
                                        SearchKey: HW_DriveType.Tapedrive.ToString() + "_" + item.HWStorageID.ToString())
                                    );
                            if (selectedNode == rootNode)
                            {
                                selectedNode = HW_DriveType.Tapedrive.ToString() + "_" + item.HWStorageID.ToString();
                            }

                        }
                    }

                    // USB devices come from their own list and are labelled by Caption, falling
                    // back to HWUSBID.
                    if (usbData != null && usbData.Any())
                    {
                        treeViewData.Add(new TreeDetailData("USB storages", (long)HW_DriveType.Usb, SearchKey: rootNode));
                        foreach (var item in usbData)
                        {
                            var usbNode = treeViewData.Find(x => x.TreeNodeID == (long)HW_DriveType.Usb);
                            if (usbNode != null)
                                usbNode.Children.Add(
                                    new TreeDetailData(
                                        item.Caption ?? item.HWUSBID.ToString(),
                                        item.HWUSBID,
                                        (long)HW_DriveType.Usb,
                                        false,
                                        item,
                                        SearchKey: HW_DriveType.Usb.ToString() + "_" + item.HWUSBID.ToString())
                                    );
                            if (selectedNode == rootNode)
                            {
                                selectedNode = HW_DriveType.Usb.ToString() + "_" + item.HWUSBID.ToString();
                            }
                        }
                    }

                    // Logical disks are added last, so one becomes the preselected node only if no
                    // floppy, tape or USB device was found.
                    if (logicalData != null && logicalData.Any())
                    {
                        treeViewData.Add(new TreeDetailData("Logical disks", (long)HW_DriveType.LogicalDisk, SearchKey: rootNode));
                        foreach (var item in logicalData)
                        {
                            // Null entries are skipped, so they neither add a child nor claim the
                            // selection.
                            if (item != null)
                            {
                                // The label joins LogName with the volume label in brackets, for
                                // example "C:" and "System" give "C: [System]".
                                var logicalNode = treeViewData.Find(x => x.TreeNodeID == (long)HW_DriveType.LogicalDisk);
                                if (logicalNode != null)
                                    logicalNode.Children.Add(
                                        new TreeDetailData(
                                            item.LogName + " [" + item?.VolumeLabel + "]",
                                            item?.HWLogicalDiskID ?? 0,
                                            (long)HW_DriveType.LogicalDisk,
                                            false,
                                            item,
                                            SearchKey: HW_DriveType.LogicalDisk.ToString() + "_" + item?.HWLogicalDiskID.ToString())
                                        );
                                if (selectedNode == rootNode)
                                {
                                    selectedNode = HW_DriveType.LogicalDisk.ToString() + "_" + item?.HWLogicalDiskID.ToString();
                                }
                            }

                        }
                    }

                    // Rendering is requested through InvokeAsync so the tree control picks up the
                    // new nodes on the component's dispatcher.
                    await InvokeAsync(StateHasChanged);

                }
                else if (result?.ErrorCode == 401)
                {
                    // On 401 the stored token is removed and a forced full-page load goes to the
                    // login redirect route.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(HttpWebResponse, result?.Message);
                }
                // Runs after every outcome; when no device was added or the request failed, the
                // key passed is still "root".
                _treedetail?.SelectNode(selectedNode);
                await base.OnParametersSetAsync();
            }
        }

        /// <summary>
        /// Maps a tree event to the parent's callback. A null event is forwarded as null, and a
        /// node without a DataItem is ignored.
        /// </summary>
        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
        {
            if (args == null)
                await OnTreeNodeSelect.InvokeAsync(null);
            else
            {
                var data = args.Node?.DataItem;
                if (data == null)
                    return;

                // NodeTypeID uses ParentNodeID when it is set and otherwise the node's own
                // TreeNodeID, converted to int in both cases; NodeData carries the device object
                // attached when the node was built.
                var par = new DynamicNodeDetail()
                {
                    NodeID = data.TreeNodeID,
                    NodeTypeID = data?.ParentNodeID == null ? Convert.ToInt32(data?.TreeNodeID ?? 0) : Convert.ToInt32(data.ParentNodeID),
                    NodeData = data?.NodeData,
                };
                await OnTreeNodeSelect.InvokeAsync(par);
            }
        }
    }
}
