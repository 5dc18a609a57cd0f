/*
 * Shows a tree of the printers that belong to one asset and reports which printer the user picks.
 * The printers are fetched from the API by the asset's PKID and split by
 * Printer_DisplayAsNetworkPrinter into two group nodes: printers (node ID 2) and network printers
 * (node ID 1). Loading happens in OnParametersSetAsync and is guarded by the shared
 * DetailDataInfo.LstNotReload list, keyed by this component's type name. Selecting a node passes
 * its HWPrinterIOModel to the parent through OnTreeNodeSelect.
 */
using AssetManagerUI.Shared.Components.Details.Common;
using AssetManagerUI.Shared.Components.Details.Resources;
using DevExpress.Blazor;
using DevExpress.XtraReports.UI;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Runtime;
using Microsoft.AspNetCore.Components.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using Blazored.LocalStorage;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Printer
{
    public class Hw_Printer_Tree : ComponentBase
    {
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
	[Inject] private HttpClient httpClient { get; set; }
	
	[Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
	[Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
        [Parameter] public EventCallback<HWPrinterIOModel> OnTreeNodeSelect { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        private TreeDetailCtrl _treedetail;
        List<TreeDetailData> treeViewData = new List<TreeDetailData>();


        /// <summary>
        /// The tree control gets the same treeViewData list instance, so nodes added to it later
        /// show up once the component re-renders. The captured reference is used for ClearNodes and
        /// SelectNode.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TreeDetailCtrl>(0);
            builder.AddComponentParameter(1, "treeViewData", treeViewData);
            builder.AddComponentParameter(2, "OnSelect", EventCallback.Factory.Create<DRARIRATreeEventArgs<TreeDetailData>>(this, OnTreeSelect));
            builder.AddComponentReferenceCapture(3, value => _treedetail = (TreeDetailCtrl)value);
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            // Removing the marker lets a new instance load again, even if an earlier instance left
            // its type name in the shared list.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {

            // The marker is added before the fetch, so it stays set even if the request fails.
            // Later parameter updates then skip loading until a new instance is initialized.
            if (DetailDataInfo == null || DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;

            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            await base.OnParametersSetAsync();

            _treedetail?.ClearNodes();

			// ParentID starts as "root" and is replaced by the first printer handled in either
			// loop. The non-network loop runs first. Example: non-network IDs 7 and 9 plus network
			// ID 3 give "7". With no printers it stays "root".
			var selectedID = "root";
			var ParentID = selectedID;

                var Client = await apiHttpClient.GetAuthenticatedClient(false);
				// The request task is not awaited here. The helper awaits it and parses the JSON,
				// and the same task is passed to ShowError if the call fails.
				var responseapi = Client.GetAsync($"HWPrinter/GetByAssetId/{DetailDataInfo.PKID}");
				JsonResponse<List<HWPrinterIOModel>> response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<HWPrinterIOModel>>>(responseapi);

			
			if (response?.IsSuccess == true)
			{
				List<HWPrinterIOModel>? LstNetworkSoftware = response.Data?.Where(x => x.Printer_DisplayAsNetworkPrinter == true).ToList();
				List<HWPrinterIOModel>? LstSoftware = response.Data?.Where(x => x.Printer_DisplayAsNetworkPrinter == false).ToList();

				if (LstSoftware != null && LstSoftware.Any())
				{
					// Child nodes use the HWPrinterID as their ID and key. Their label is
					// PrinterName, or the ID when the name is null.
					treeViewData.Add(new TreeDetailData(LocalizationDetailRESX.Printers, 2, null, true,null, selectedID));
					foreach (var item in LstSoftware)
					{
						// The group node is looked up by ID 2 on each pass, and each printer is
						// attached under it.
						TreeDetailData? _Node = treeViewData.Find(x => x.TreeNodeID == 2);
						if (_Node != null)
							_Node.Children.Add(new TreeDetailData(item.PrinterName ?? item.HWPrinterID.ToString(), item.HWPrinterID, 2, false, item , item.HWPrinterID.ToString()));

						if (ParentID == selectedID)
							ParentID = $"{item.HWPrinterID}";
					}
				}

				if (LstNetworkSoftware != null && LstNetworkSoftware.Any())
				{
					// The network group is added after the printers group, so it appears second in
					// the list.
					treeViewData.Add(new TreeDetailData(LocalizationDetailRESX.NetworkPrinters, 1, null, true, null, selectedID));
					foreach (var item in LstNetworkSoftware)
					{
						TreeDetailData? _Node = treeViewData.Find(x => x.TreeNodeID == 1);
						if (_Node != null)
							_Node.Children.Add(new TreeDetailData(item.PrinterName ?? item.HWPrinterID.ToString(), item.HWPrinterID, 1, false, item, item.HWPrinterID.ToString()));

						if (ParentID == selectedID)
							ParentID = $"{item.HWPrinterID}";
					}
				}

				// InvokeAsync makes the re-render run on the renderer's context after the awaited
				// API call.
				await InvokeAsync(StateHasChanged);
			}
			else
			{
				// Handle Unauthorized (401) - likely token expired
				if ((int?)response?.ErrorCode == 401)
				{
					// Removes the stored access token from the browser's localStorage. forceLoad
					// makes the login redirect reload the whole app.
					await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
					Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
				}
				else
				{
					await PopupMessageBox.ShowError(responseapi, response?.Message);
				}
		
			}

			// This also runs after a failed load, when ParentID is still "root".
			_treedetail?.SelectNode(ParentID);

			await base.OnParametersSetAsync();
		}

        private async Task OnTreeSelect(DRARIRATreeEventArgs<TreeDetailData> args)
        {
			// The "as" cast yields null when no node was given or its NodeData is not an
			// HWPrinterIOModel. Group nodes are created with null data, so picking one sends null.
			await OnTreeNodeSelect.InvokeAsync(args?.Node?.DataItem?.NodeData as HWPrinterIOModel);
		}
	}
}
