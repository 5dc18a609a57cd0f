/*
 * Shows and edits one location's full record in a detail tab. OnParametersSetAsync loads the
 * record from the API once per shared DetailDataInfo, using the component's type name in
 * LstNotReload as a marker that OnInitializedAsync clears. The data is held twice: LocationInfo is
 * bound for editing, and LocationOriginalInfo is a deep clone used to detect changes, restore on
 * cancel and warn about unsaved data. Store validates LocationInfo, sends it to the API and
 * refreshes the clone on success. CheckRights reads the cascaded RightsList and must run before
 * IsReadOnly is computed.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text;
using System.Text.Encodings.Web;
using static System.Net.WebRequestMethods;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab
{
	public partial class Location_Overview : ComponentBase, IFormDetail
	{
		#region Parameter

		/// <summary>
		/// Shared with the parent: its LstNotReload list, PKID and DemoMode drive loading, saving
		/// and edit mode here.
		/// </summary>
		[Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; } = null!;

		[CascadingParameter]
		private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

		[CascadingParameter]
		private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

		/// <summary>
		/// When true, the form starts read-only, shows the loading panel and the save toast, and
		/// uses the fixed-height layout class.
		/// </summary>
		[Parameter]
		public bool DetailFormWithEditBtn { get; set; } = false;

		#endregion Parameter

		#region Injections

		[Inject]
		private LocalizationDataHelper DBLocalizationData { get; set; } = null!;

		[Inject]
		private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

		[Inject]
		private NavigationManager Navigation { get; set; } = null!;

		[Inject]
		private IJSRuntime JsRuntime { get; set; } = null!;

		[Inject]
		private HttpClient httpClient { get; set; } = null!;

		[Inject]
		private ProtectedSessionStorage ProtectedSessionStore { get; set; } = null!;

		[Inject]
		private ProtectedLocalStorage ProtectedLocalStore { get; set; } = null!;

		[Inject]
		private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

		#endregion Injections

		#region Properties

		/// <summary>
		/// Working copy bound to the inputs, so edits go straight into it.
		/// </summary>
		private LocationFullInfoIOModel LocationInfo { get; set; }
		/// <summary>
		/// Baseline snapshot for change detection and for restoring on cancel.
		/// </summary>
		private LocationFullInfoIOModel LocationOriginalInfo { get; set; }
		
		private bool IsReadOnly { get; set; } = true;

		string MasterdataClassValue = ADMasterDataRESX.MasterdataClass_VariableHeight;

		/// <summary>
		/// CSS class of the name field, which ValidateFieldHelper can change through ref when the
		/// name is empty.
		/// </summary>
		string css_DisplayName = "text-black";
		#endregion Porperties

		#region CascadingParameter

		/// <summary>
		/// Implemented explicitly, so code here reaches these members only through a cast to
		/// IFormDetail.
		/// </summary>
		[CascadingParameter]
		List<int> IFormDetail.RightsList { get; set; } = null!;

		bool IFormDetail.Right_Readable { get; set; }

		bool IFormDetail.Right_Editable { get; set; }

		private bool ShowBtnEdit { get; set; }
		#endregion CascadingParameter

		#region Page Init

		/// <summary>
		/// Removing the marker lets this new instance load again, even if an earlier instance
		/// marked the shared DetailDataInfo as loaded.
		/// </summary>
		protected override async Task OnInitializedAsync()
		{
			if (DetailDataInfo is not null)
				if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
					DetailDataInfo.LstNotReload.Remove(GetType().Name);

			await base.OnInitializedAsync();
		}

		protected async override Task OnParametersSetAsync()
		{
			// Loading waits until RightsList has arrived. Adding the marker first makes later
			// parameter sets skip the API call.
			if (DetailDataInfo is not null && ((IFormDetail)this).RightsList is not null
				&& !DetailDataInfo.LstNotReload.Contains(GetType().Name))
			{
				DetailDataInfo.LstNotReload.Add(GetType().Name);

				if (DetailFormWithEditBtn)
					MasterdataClassValue = ADMasterDataRESX.MasterdataClass_FixedHeight;

				ShowBtnEdit = !DetailDataInfo.DemoMode;

				// Must precede the IsReadOnly line, which reads Right_Editable.
				await CheckRights();

				// Example: with the edit button off, 42 present in RightsList and no demo mode,
				// the form is editable at once. Any one of the three conditions makes it
				// read-only.
				IsReadOnly = DetailFormWithEditBtn || !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode;

				if (DetailDataInfo.PKID is not null)
				{
					if (DetailFormWithEditBtn)
						await ShowLoadingPanel.InvokeAsync(new() { Visible = true });

					// The request is started without awaiting; the pending task goes to
					// GetFromJsonAsync and later to ShowError for the error dialog.
					HttpClient _httpClient = await apiHttpClient.GetAuthenticatedClient();

					var getFullInfo = _httpClient.GetAsync($"Location/GetFullInfo/{DetailDataInfo.PKID}");

					JsonResponse<LocationFullInfoIOModel> JsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<LocationFullInfoIOModel>>(getFullInfo);

					// Hides the panel again by passing default arguments, before the response is
					// inspected.
					if (DetailFormWithEditBtn)
						await ShowLoadingPanel.InvokeAsync(new());

					if (JsonResponse?.IsSuccess ?? false)
					{
						LocationInfo = JsonResponse.Data;

						// Gives the bound address fields an object to write into, and gives the
						// clone the same shape.
						if (LocationInfo is not null && LocationInfo.AddressInfo is null)
							LocationInfo.AddressInfo = new AddressIOModel();

						// A clone rather than a reference, so edits to LocationInfo never move the
						// baseline.
						LocationOriginalInfo = LocationInfo.DeepClone();
					}
					else if (JsonResponse?.ErrorCode == EnumJsonResponseErrorCode.Unauthorized)
					{
						// Remove token from local storage
						await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

						// Redirect to a login page
						Navigation.NavigateTo("/redirectToLogin", true);
					}
					else
					{
						// On failure the form is locked, but the Edit button is still offered
						// outside demo mode.
						ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
						IsReadOnly = true;
						await PopupMessageBox.ShowError(getFullInfo, JsonResponse?.Message);
					}
				}
			}
		}

		#endregion Page Init

		#region Edit Events
		/// <summary>
		/// Nastavuje parametry detailu pro editaci stavajici lokality
		/// </summary>
		private void Edit_Click()
		{
			// Save and Cancel reverse these two flags.
			IsReadOnly = false;
			ShowBtnEdit = false;
		}

		/// <summary>
		/// Nastavuje parametry detailu pro zobrazeni existujici lokality
		/// </summary>
		private void Cancel_Click()
		{
			warningDescription = string.Empty;

			IsReadOnly = true;
			ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);

			// Restores from a fresh clone so the baseline itself stays untouched by later edits.
			LocationInfo = LocationOriginalInfo.DeepClone(); 
		}

		#endregion Edit Events

		#region Save Events

		[CascadingParameter]
		private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

		[CascadingParameter]
		private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; } = null!;

		private string warningDescription = "";

		/// <summary>
		/// Store can return SaveSuccess on its navigation path without refreshing the baseline, so
		/// cloning here covers that case as well.
		/// </summary>
		private async Task Save_Click()
		{
			warningDescription = string.Empty;

			if (await Store() == TypeOfStoreResult.SaveSuccess)
				LocationOriginalInfo = LocationInfo.DeepClone();
		}

		/// <summary>
		/// Ulozi data lokality pres API.
		/// </summary>
		public async Task<TypeOfStoreResult> Store()
		{
			warningDescription = string.Empty;

			// An unchanged form returns InformationNotFound with no validation and no API call.
			if (!DataIsChangedHelper.HasPropItemChanged(LocationInfo, LocationOriginalInfo))
				return TypeOfStoreResult.InformationNotFound;

			StringBuilder sbError = new StringBuilder();

			// An empty or whitespace name appends a message and changes css_DisplayName. Any text
			// in sbError blocks the save.
			ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(LocationInfo?.BaseInfo.LocationName), ADMasterDataRESX.DisplayName, ref css_DisplayName, sbError);

			if (sbError.Length > 0)
			{
				await PopupMessageBox.Show("Asset.Desk WEB", sbError.ToString(), DRARIRAPopupMessageBox.ButtonOk);
				return TypeOfStoreResult.ErrorDuringSave;
			}

			HttpClient _httpClient = await apiHttpClient.GetAuthenticatedClient();

			// Sends the whole model as a PUT; the pending task is kept for the error dialog.
			var result = _httpClient.PutAsJsonAsync<LocationFullInfoIOModel>("Location/StoreFullInfo", LocationInfo);

			JsonResponse JsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(result);

			// On success, a long in Data becomes the new PKID so later loads and saves use the
			// assigned key.
			if (JsonResponse?.IsSuccess == true)
			{
				//Odchycení vloženého a přiřazeného ID - aby se následně mohl v rámci detailu s tímto ID operovat
				if (DetailDataInfo is not null && JsonResponse.Data != null && JsonResponse.Data is long)
					DetailDataInfo.PKID = Convert.ToInt64(JsonResponse.Data);

				//Zorbazení zprávu o uložení
				if (DetailFormWithEditBtn)
					await ShowToastNotification.InvokeAsync(new() { ShowSavedDataSuccess = true });

				// After saving, the form returns to read-only in edit-button mode or when right 42
				// is missing.
				IsReadOnly = DetailFormWithEditBtn || !((IFormDetail)this).Right_Editable;
				ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;

				// The comparison works because the baseline still holds the pre-save values here.
				// Example: a renamed location with LocationID 15 forces a full reload of /9/15.
				if (DetailFormWithEditBtn && LocationInfo?.BaseInfo?.LocationID != 0)
				{
					if (LocationOriginalInfo?.BaseInfo?.LocationName != LocationInfo?.BaseInfo?.LocationName)
					{
						string menuRoute = $"/9/{LocationInfo?.BaseInfo?.LocationID}";
						Navigation.NavigateTo(menuRoute, true);
						return TypeOfStoreResult.SaveSuccess;
					}
				}

				LocationOriginalInfo = LocationInfo.DeepClone();

				return TypeOfStoreResult.SaveSuccess;
			}
			else
			{
				// Error code 629 only sets the DuplicateLocation warning; the form stays editable
				// so the user can correct the input.
				if (JsonResponse is not null && (int)JsonResponse.ErrorCode == 629)
				{
					warningDescription = ADMasterDataRESX.DuplicateLocation;
				}
				else if (JsonResponse is not null && JsonResponse.ErrorCode == EnumJsonResponseErrorCode.Unauthorized)
				{
					// Remove token from local storage
					await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
					// Redirect to a login page
					Navigation.NavigateTo("/redirectToLogin", true);
				}
				else
				{
					// Other failures lock the form and show the error for the pending request.
					ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
					IsReadOnly = true;

					await PopupMessageBox.ShowError(result, JsonResponse?.Message);
				}

				// Every failure path, including the login redirect, reports ErrorDuringSave.
				return TypeOfStoreResult.ErrorDuringSave;
			}
		}
		#endregion Save Events

		/// <summary>
		/// The cascaded warning component compares the working copy with the baseline to decide how
		/// cancelling proceeds.
		/// </summary>
		public async Task<TypeOfCancelResult> Cancel()
		{
			return await EditFormWarningDataChanged.CheckForDataChangedAsync(LocationInfo, LocationOriginalInfo);
		}

		#region Rights
		/// <summary>
		/// Funkce načte, jsou-li od předka předány platné cascade parameter - některé z práv
		/// </summary>
		public Task CheckRights()
		{
			// Without a rights list, both flags keep their current values, which are false unless
			// set earlier.
			if (((IFormDetail)this).RightsList == null)
				return Task.CompletedTask;

			((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(42);
			((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(118);

			// The work is synchronous; returning a completed Task keeps the awaited call site
			// unchanged.
			return Task.CompletedTask;
		}

		#endregion Rights
	}
}
