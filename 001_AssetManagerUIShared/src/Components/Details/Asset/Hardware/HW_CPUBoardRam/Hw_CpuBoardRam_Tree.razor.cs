/*
 * Builds a tree of one asset's hardware from a single authenticated API call and hands it to a
 * TreeDetailCtrl, which renders it. The tree has a CPU group, a motherboard node, a TPM node and
 * RAM slots. Node selections are passed up to the parent through OnTreeNodeSelect. The class name
 * in DetailDataInfo.LstNotReload works as a load-once flag: OnInitializedAsync removes it so a new
 * instance reloads, and OnParametersSetAsync adds it before fetching so later parameter updates
 * don't fetch again. After building, the first CPU or RAM leaf is selected. A 401 clears the
 * stored token and forces a login redirect, and other failures show an error popup.
 */
using System.Net.Http.Json;
using System.Text.Json;
using AssetManagerUI.Shared.Components.Details.Common;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.Controls.Controls;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using System.Linq;
using DRARIRA.AssetDesk.Controls.Controllers;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam;

public class Hw_CpuBoardRam_Tree : ComponentBase
{
    /// <summary>
    /// Pairs one memory module with the asset's total memory, so the detail view of a slot gets
    /// both from one NodeData object.
    /// </summary>
    public class RamInfo
    {
        public HWPhysMemIOModel RamData { get; set; }
        public long SumMem { get; set; }
    }


    /// <summary>
    /// Top-level nodes use fixed IDs: 1 CPU, 2 motherboard, 3 RAM, 4 TPM. Child nodes find their
    /// group by these IDs with Find.
    /// </summary>
    List<TreeDetailData> treeViewData = new List<TreeDetailData>();

    [Parameter] public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; } = null!;
    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [Parameter] public EventCallback<DynamicNodeDetail> OnTreeNodeSelect { get; set; }

    [Parameter] public int? NodeType { get; set; }
    /// <summary>
    /// Set by the reference capture in BuildRenderTree, so it is null until the first render; hence
    /// the null-conditional calls on it.
    /// </summary>
    private AssetManagerUI.Shared.Components.Details.Common.TreeDetailCtrl _treedetail;

    [Inject] private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
    [Inject] private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject] private ILocalStorageService LocalStorage { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TreeDetailCtrl>(0);
        builder.AddComponentParameter(1, "treeViewData", treeViewData);
        // Wrapping OnTreeSelect through EventCallback.Factory with this as receiver makes tree
        // events re-render this component.
        builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
        builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        // Removing the flag lets a newly created instance load in OnParametersSetAsync, even if an
        // earlier instance had set it.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
        }

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            // The flag is added before the first await, so a parameter update arriving during the
            // request does not start a second load.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            _treedetail?.ClearNodes();
            const string rootNodeName = "root";
            // Stays "root" until the first leaf sets it; every later leaf sees it changed and
            // leaves it alone, so the first leaf added wins.
            var FocusedRowKey = rootNodeName;


            // This is the unawaited Task; GetFromJsonAsync awaits it, and the same task is handed
            // to ShowError on failure.
            var request = (await apiHttpClient.GetAuthenticatedClient()).GetAsync($"HwCpuMainboardRamTree/GetByAssetId/{DetailDataInfo.PKID}");
            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<HwCpuMainboardRamTreeIOModel>>(request);
            if (result?.IsSuccess == true)
            {
                if (result.Data is not null)
                {
                    if (result.Data.CPU is not null && result.Data.CPU.Any())
                    {
                        // The CPU group is created only when at least one CPU exists; its children
                        // are keyed by HWCPUID, or 0 if it is missing.
                        treeViewData.Add(new TreeDetailData("CPU", 1, null, true, null, rootNodeName, null));
                        foreach (var hwcpuioModel in result.Data.CPU)
                        {
                            if (hwcpuioModel != null)
                            {
                                // CPUID is preferred over CPUName, and the text is empty if both
                                // are null.
                                var treeItemText = hwcpuioModel?.CPUID ?? hwcpuioModel?.CPUName;
                                treeViewData.Find(x => x.TreeNodeID == 1)?.Children.Add(new TreeDetailData(treeItemText ?? string.Empty, hwcpuioModel?.HWCPUID ?? 0, 1, false, hwcpuioModel, $"{hwcpuioModel?.HWCPUID}", null));
                                if (FocusedRowKey == rootNodeName)
                                {
                                    FocusedRowKey = $"{hwcpuioModel?.HWCPUID}";
                                }
                            }
                        }
                    }

                    if (result.Data.MainBoard is not null)
                    {
                        // Added only when present; its MemSlotsAvailable also decides which RAM
                        // branch runs.
                        treeViewData.Add(new TreeDetailData(LocalizationDetailRESX.Motherboard, 2L, null, false, result.Data.MainBoard, rootNodeName, null));
                    }

                    // Added whenever Data is non-null, even if TPM is null, in which case the node
                    // carries null NodeData.
                    treeViewData.Add(new TreeDetailData("Trusted Platform Module (TPM)", 4L, null, false, result.Data.TPM, rootNodeName, null));

                    var ram = result.Data.RAM;

                    #region ram items

                    if (ram is not null)
                    {
                        // Known slot count with modules. Example: MemSlotsAvailable 4 with modules
                        // in slots 0 and 2 gives Slot 1 and Slot 3 with locator text and ID, and
                        // Slot 2 and Slot 4 empty. A count of zero, or a null count with a null or
                        // empty list, adds no RAM node.
                        if (result.Data.MainBoard?.MemSlotsAvailable > 0 && ram.RamList != null && ram.RamList.Any())
                        {
                            treeViewData.Add(new TreeDetailData("RAM", 3L, null, true, null, rootNodeName, null));

                            Dictionary<int, HWPhysMemIOModel> dictTreeNodes = new Dictionary<int, HWPhysMemIOModel>();

                            foreach (var ramObject in ram.RamList)
                            {
                                if (ramObject is not null)
                                {
                                    if (ramObject.Slotnumber is not null)
                                    {
                                        // Slotnumber is taken as zero-based: Slotnumber 0 is shown
                                        // as "Slot 1". If two modules share a slot number, only the
                                        // first is kept. Modules with a slot number at or
                                        // above MemSlotsAvailable are never shown.
                                        dictTreeNodes.TryAdd(Convert.ToInt32(ramObject.Slotnumber), ramObject);
                                    }
                                }
                            }


                            for (int i = 0; i < result.Data.MainBoard.MemSlotsAvailable; i++)
                            {
                                string slotName = $"Slot {i + 1}";
                                var treeItemText = slotName;
                                if (dictTreeNodes.ContainsKey(i))
                                {
                                    // DeviceLocator, or Tag when it is null, is appended directly
                                    // to the slot name.
                                    treeItemText += $"{((dictTreeNodes[i].DeviceLocator ?? dictTreeNodes[i].Tag))}";
                                    // The key is slotName rather than the module ID, so occupied
                                    // and empty slots are selected the same way through
                                    // FocusedRowKey.
                                    treeViewData.Find(x => x.TreeNodeID == 3)?.Children.Add(new TreeDetailData(treeItemText, dictTreeNodes[i].HWPhysMemID, 3, false, new RamInfo { RamData = dictTreeNodes[i], SumMem = ram.SumMem }, slotName, null));
                                }
                                else
                                {
                                    // An empty slot gets ID 0 and null NodeData.
                                    treeViewData.Find(x => x.TreeNodeID == 3)?.Children.Add(new TreeDetailData(treeItemText, 0, 3, false, null, slotName, null));
                                }

                                if (FocusedRowKey == rootNodeName)
                                {
                                    FocusedRowKey = slotName;
                                }
                            }
                        }
                        else if (result.Data.MainBoard?.MemSlotsAvailable > 0 && ram.RamList != null && !ram.RamList.Any())
                        {
                            // Known slot count with an empty list: every slot is listed as empty.
                            treeViewData.Add(new TreeDetailData("RAM", 3L, null, true, null, rootNodeName, null));

                            for (int i = 0; i < result.Data.MainBoard.MemSlotsAvailable; i++)
                            {
                                string slotName = $"Slot {i + 1}";

                                treeViewData.Find(x => x.TreeNodeID == 3)?.Children.Add(new TreeDetailData(slotName, 0, 3, false, null, slotName, null));

                                if (FocusedRowKey == rootNodeName)
                                {
                                    FocusedRowKey = slotName;
                                }
                            }
                        }
                        else if (result.Data.MainBoard?.MemSlotsAvailable == null && ram.RamList != null && ram.RamList.Any())
                        {
                            // No slot count: modules are listed in list order, keyed by
                            // HWPhysMemID, and Slotnumber is ignored.
                            treeViewData.Add(new TreeDetailData("RAM (?? Slots)", 3L, null, true, null, rootNodeName, null));

                            for (int i = 0; i < ram.RamList.Count; i++)
                            {
                                var treeItemText = ram.RamList[i].DeviceLocator ?? ram.RamList[i].Tag;
                                treeViewData.Find(x => x.TreeNodeID == 3)?.Children.Add(new TreeDetailData(treeItemText ?? string.Empty, ram.RamList[i].HWPhysMemID, 3, false, new RamInfo { RamData = ram.RamList[i], SumMem = ram.SumMem }, $"{ram.RamList[i].HWPhysMemID}", null));
                                if (FocusedRowKey == rootNodeName)
                                {
                                    FocusedRowKey = $"{ram.RamList[i].HWPhysMemID}";
                                }
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    // With null Data nothing is re-rendered and no node is selected.
                    return;
                }
                // InvokeAsync runs StateHasChanged on the renderer's dispatcher after the tree
                // list has been filled.
                await InvokeAsync(StateHasChanged);
            }
            else if (result?.ErrorCode == 401)
            {
                // Removes the token from browser localStorage through JS interop, then forceLoad
                // true makes a full page load of the login route.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(request, result?.Message);
            }

            // Also runs after the error popup, with FocusedRowKey still "root".
            _treedetail?.SelectNode(FocusedRowKey);
        }
    }

    /// <summary>
    /// Forwards a tree selection to the parent as a DynamicNodeDetail.
    /// </summary>
    private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
    {
        if (args is null)
        {
            // Null event args are forwarded as a null selection.
            await OnTreeNodeSelect.InvokeAsync(null);
        }
        else if (args?.Node?.DataItem is TreeDetailData nData)
        {
            // NodeTypeID is the group ID: a top node uses its own ID, and a child uses its
            // parent's. For example, a RAM slot under 3 gives 3 and the motherboard gives 2.
            var res = new DynamicNodeDetail()
            {
                NodeID = nData.TreeNodeID,
                NodeTypeID = nData.ParentNodeID == null ? Convert.ToInt32(nData?.TreeNodeID ?? 0) : Convert.ToInt32(nData.ParentNodeID),
                NodeData = nData?.NodeData,
            };
            await OnTreeNodeSelect.InvokeAsync(res);
        }
    }
}
