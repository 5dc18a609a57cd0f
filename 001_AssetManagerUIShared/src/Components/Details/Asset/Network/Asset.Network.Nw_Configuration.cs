/*
 * Fetches the network-access records for the asset whose key is DetailDataInfo.PKID and passes the
 * first record that has IP addresses to a child detail component. A fetch is gated by the shared
 * DetailDataInfo.LstNotReload list. OnInitializedAsync removes this type's name, so a new instance
 * loads once. OnParametersSetAsync then adds the name and fetches, and later parameter sets return
 * early. A 401 response clears the stored access token and forces a full reload to the login
 * route. Other failures show a popup, and exceptions are only logged.
 */
namespace AssetManagerUI.Shared.Components.Details.Asset.Network;

using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Net.Http.Json;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

public class Nw_Configuration : ComponentBase
{

	[Parameter]
	public DRARIRA.Controls.Classes.FormDetailBaseData DetailDataInfo { get; set; }

	protected override Task OnInitializedAsync()
	{
		// Removing this type's marker lets a freshly created instance load even if an earlier
		// instance left the marker in the shared list.
		if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
		{
			DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
		}
		return base.OnInitializedAsync();
	}

	DRARIRA.AssetDesk.API.BLL.IOModels.Special.NWAccess_IPAddressDataIOModel? NodeInfo { get; set; }

	[CascadingParameter]
	DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox PopupMessageBox { get; set; }

	protected override async Task OnParametersSetAsync()
	{
		try
		{
			if (DetailDataInfo != null)
			{
				if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
				{
					return;
				}
				else
				{
					// The marker is added before any await, so a parameter set that arrives while
					// the request is pending sees it and returns.
					DetailDataInfo.LstNotReload.Add(this.GetType().Name);
					// Reset first so that an empty or failed response renders the child with null
					// instead of a previous record.
					NodeInfo = null;
					var httpClient = await apiHttpClient.GetAuthenticatedClient();
					// The request task is handed unawaited to GetFromJsonAsync, and on failure the
					// same task is also given to ShowError.
					Task<HttpResponseMessage> getNWAccessData = httpClient.GetAsync($"NWAccess/GetByAssetId/{DetailDataInfo.PKID}");
					var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<DRARIRA.AssetDesk.API.BLL.IOModels.Special.NWAccess_IPAddressDataIOModel>?>>(getNWAccessData);
					if (result?.IsSuccess == true)
					{
						if (result?.Data != null)
						{
							// Only the first record with at least one IP address is kept. For
							// example, records with 0, 2 and 1 addresses yield the second. If none
							// qualify, NodeInfo stays null.
							foreach (var item in result.Data)
							{
								if (item.IPAddresses?.Count > 0)
								{
									NodeInfo = item;
									break;
								}//IPAddresses
							}//foreach
						}//if (result?.Data != null)
					}
					else if (result?.ErrorCode == 401)
					{
						await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
						// The true argument forces a full page load rather than in-app navigation.
						Navigation.NavigateTo("/redirectToLogin", true);
					}
					else
					{
						await PopupMessageBox.ShowError(getNWAccessData, result?.Message);
					}
				}
			}
		}
		catch (Exception ex)
		{
			// The marker stays set after an exception, so no retry happens until the component is
			// initialized again.
			AssetManagerUI.Logging.LogToFileManager.LOGFILE._LogToFile(ex);
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "grid grid grid-cols-[13rem_1fr] gap-y-4 gap-x-12 py-4 px-12 w-full ronded-xl text-xl align-content-start");
		builder.OpenComponent<NW_Access.Nw_Access_Detail_Data>(2);
		// The child may receive null when nothing qualified or the call failed.
		builder.AddComponentParameter(3, "NodeDetail", NodeInfo);
		builder.CloseComponent();
		builder.CloseElement();
	}

	#region Inject
	[Inject]
	DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
	[Inject]
	DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
	[Inject]
	DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
	[Inject]
	NavigationManager Navigation { get; set; }
	[Inject]
	private IJSRuntime JsRuntime { get; set; }
	/// <summary>
	/// Supplies both the authenticated client and the JSON read used in OnParametersSetAsync.
	/// </summary>
	[Inject]
	DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
	[Inject]
	ILocalStorageService LocalStorage { get; set; }
	[Inject]
	HttpClient httpClient { get; set; }

	[Inject]
	Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
	[Inject]
	Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
	#endregion Inject
}
