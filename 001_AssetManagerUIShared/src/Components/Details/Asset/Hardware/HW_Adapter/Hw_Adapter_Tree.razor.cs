/*
 * Shows the hardware adapter cards of one asset as a tree of three groups and reports the card a
 * user picks. On a parameter set, unless this component's type name is already in
 * DetailDataInfo.LstNotReload, it fetches the asset's cards by PKID. It sorts them into network,
 * audio and video group nodes in treeViewData, re-renders and selects the first card found. The
 * list entry added before loading stops repeated loads on later parameter sets, and
 * OnInitializedAsync removes it so each new instance loads once. BuildRenderTree hosts a
 * TreeDetailCtrl over treeViewData, keeps it in _treedetail for clearing and selecting, and routes
 * its OnSelect to OnTreeSelect, which forwards the node's card to OnTreeNodeSelect.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using DevExpress.Blazor.Reporting.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.JSInterop;
using System.Net;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using static System.Net.Mime.MediaTypeNames;
using static DRARIRA.AssetDesk.Controls.LocalizationDataHelper;
using System.Dynamic;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using Parameter = Microsoft.AspNetCore.Components.ParameterAttribute;
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Adapter
{
    public class Hw_Adapter_Tree : ComponentBase
    {
        /// <summary>
        /// Supplies the asset's PKID and the shared LstNotReload list; while it is null, nothing is
        /// loaded.
        /// </summary>
        [@Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree and null until the tree control has
        /// rendered, which is why each use goes through ?..
        /// </summary>
        private Common.TreeDetailCtrl? _treedetail;

        [CascadingParameter]
        private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        /// <summary>
        /// Receives the HWCardIOModel of the selected card, or null when a group node is selected.
        /// </summary>
        [@Parameter]
        public EventCallback<HWCardIOModel> OnTreeNodeSelect { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        [Inject]
        private DictionaryHelper DBDictionary { get; set; } = default!;

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

        [Inject]
        private ILocalStorageService LocalStorage { get; set; } = default!;

        [Inject]
        private HttpClient httpClient { get; set; } = default!;

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;

        /// <summary>
        /// The same list instance is handed to TreeDetailCtrl on each render, so it is cleared and
        /// refilled in place rather than replaced.
        /// </summary>
        private List<TreeDetailData> treeViewData = new List<TreeDetailData>();

        protected override Task OnInitializedAsync()
        {
            // A leftover entry from an earlier instance would otherwise block this new instance's
            // first load.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null)
            {
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == false)
                {
                    // The name is added before any await, so a parameter set that arrives while
                    // this load is still running finds the entry and starts no second load.
                    DetailDataInfo.LstNotReload.Add(this.GetType().Name);

                    // treeViewData is cleared, so the next load starts with no groups from an
                    // earlier load.
                    treeViewData.Clear();
                    // Also drops the nodes the tree control holds from the previous load.
                    _treedetail?.ClearNodes();

                    // Stays "root" unless a card is found; the first card found replaces it,
                    // searching network cards first, then audio, then video.
                    var selectTreeID = "root";

                    var client = await apiHttpClient.GetAuthenticatedClient();

                    //呼叫webapi取得後端資料存入treeViewdata
                    var response = client.GetAsync($"HWCard/GetByAssetId/{DetailDataInfo.PKID}");

                    // The GetAsync task is not awaited on its own; it is handed to
                    // apiHttpClient.GetFromJsonAsync, which yields the JsonResponse, and the same
                    // task is later given to ShowError.
                    var _ret = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWCardIOModel>>>(response);

                    if (_ret?.IsSuccess == true)
                    {
                        // Type is compared with the enum member's name, so a card whose Type names
                        // none of NET, SOUND or VIDEO appears in no group.
                        var networkCards = _ret?.Data?.Where(x => x.Type == HW_AdapterType.NET.ToString()).ToList();
                        var soundCards = _ret?.Data?.Where(x => x.Type == HW_AdapterType.SOUND.ToString()).ToList();
                        var videoCards = _ret?.Data?.Where(x => x.Type == HW_AdapterType.VIDEO.ToString()).ToList();

                        //新建一組節點
                        if (networkCards is not null && networkCards.Any())
                        {
                            // Group nodes use fixed IDs 1 for network, 2 for audio and 3 for
                            // video, with no parent, no NodeData and SearchKey "root"; a group is
                            // added only when it has cards.
                            treeViewData.Add(new TreeDetailData(LocalizationDetailRESX.Network, 1, null, true, NodeData: null, SearchKey: "root"));

                            foreach (var item in networkCards)
                            {
                                // Find returns the first node with this ID.
                                TreeDetailData? TreeRoot = treeViewData.Find(x => x.TreeNodeID == 1);

                                // Each child takes its HWCardID as node ID and SearchKey and the
                                // group ID as parent. Its label is Model, or the ID text when
                                // Model is null.
                                if (TreeRoot is not null)
                                {
                                    //加入子節點
                                    TreeRoot.Children.Add(new TreeDetailData(item.Model ?? item.HWCardID.ToString(), item.HWCardID, 1, false, NodeData: item, SearchKey: item.HWCardID.ToString()));
                                }

                                // Example: with no network cards and audio cards 7 then 9, the
                                // first audio pass sets "7" and card 9 leaves it unchanged.
                                if (selectTreeID == "root")
                                {
                                    selectTreeID = item.HWCardID.ToString();
                                }
                            }
                        }
                        if (soundCards is not null && soundCards.Any())
                        {
                            treeViewData.Add(new TreeDetailData(LocalizationDetailRESX.Audio, 2, null, true, NodeData: null, SearchKey: "root"));

                            foreach (var item in soundCards)
                            {
                                // Find searches only the top-level list, which holds just the
                                // group nodes, so a card whose HWCardID is 2 cannot be matched
                                // here.
                                TreeDetailData? TreeRoot = treeViewData.Find(x => x.TreeNodeID == 2);

                                if (TreeRoot is not null)
                                {
                                    //加入子節點
                                    TreeRoot.Children.Add(new TreeDetailData(item.Model ?? item.HWCardID.ToString(), item.HWCardID, 2, false, NodeData: item, SearchKey: item.HWCardID.ToString()));
                                }

                                if (selectTreeID == "root")
                                {
                                    selectTreeID = item.HWCardID.ToString();
                                }
                            }
                        }

                        if (videoCards is not null && videoCards.Any())
                        {
                            treeViewData.Add(new TreeDetailData(LocalizationDetailRESX.Video, 3, null, true, NodeData: null, SearchKey: "root"));

                            foreach (var item in videoCards)
                            {
                                TreeDetailData? TreeRoot = treeViewData.Find(x => x.TreeNodeID == 3);

                                if (TreeRoot is not null)
                                {
                                    //加入子節點
                                    TreeRoot.Children.Add(new TreeDetailData(item.Model ?? item.HWCardID.ToString(), item.HWCardID, 3, false, NodeData: item, SearchKey: item.HWCardID.ToString()));
                                }

                                if (selectTreeID == "root")
                                {
                                    selectTreeID = item.HWCardID.ToString();
                                }
                            }
                        }

                        // Re-renders so TreeDetailCtrl receives the refilled list before the
                        // selection below.
                        await this.InvokeAsync(StateHasChanged);
                    }
                    else if (_ret?.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        // An unauthorized reply removes the stored access token and makes a forced
                        // full-page load of /redirectToLogin.
                        await this.JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                        this.Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        // Other failures show an error built from the response task and the server
                        // message, and the tree stays empty.
                        await PopupMessageBox!.ShowError(response, _ret?.Message);
                    }

                    // Runs after every outcome; when no card was loaded, it asks the control to
                    // select "root".
                    this._treedetail?.SelectNode(selectTreeID);
                }
            }
        }

        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
        {
            // Group nodes carry no NodeData, and any other NodeData type fails the as cast, so
            // both cases send null to the parent.
            await this.OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWCardIOModel);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 3 are fixed constants so the renderer can match this
            // component's frames across renders.
            builder.OpenComponent<Common.TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            builder.AddComponentReferenceCapture(3, value => _treedetail = (Common.TreeDetailCtrl)value);
            builder.CloseComponent();
        }
    }
}
