/*
 * Loads one asset's Windows Update settings and turns them into display text for a detail tab. The
 * shared LstNotReload list on DetailDataInfo makes the fetch happen once per instance:
 * initialization clears this component's name from it, and the parameter handler adds the name
 * before requesting by PKID, so later parameter updates skip the call. An unauthorized reply
 * clears the stored token and forces a login redirect, and any other failure opens the error
 * popup.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
	public partial class WindowsUpdate_Detail : ComponentBase
	{
		[Inject]
		private LocalizationDataHelper DBLocalizationData { get; set; }
		[Inject]
		private DictionaryHelper DBDictionary { get; set; }
		[Inject]
		private ADManagerSetHelper ADManagerSetClassic { get; set; }
		[Parameter]
		public FormDetailBaseData DetailDataInfo { get; set; }
		[Inject]
		private NavigationManager Navigation { get; set; }
		[Inject]
		private IJSRuntime JsRuntime { get; set; }
		[Inject]
		private ApiHttpClientFactory apiHttpClient { get; set; }
		[Inject]
		private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
		[Inject]
		private HttpClient httpClient { get; set; }
		[Inject]
		private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
		[Inject]
		private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
		private SWWindowsUpdateIOModel WU_Info { get; set; }
		private string WindowsUpdateAUOptionText { get; set; }
		private string WindowsUpdateScheduledInstallDay { get; set; }

		[CascadingParameter]
		private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

		/// <summary>
		/// Clearing a name left by an earlier instance lets a newly created component fetch its
		/// data again.
		/// </summary>
		protected override Task OnInitializedAsync()
		{
			if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
			{
				DetailDataInfo.LstNotReload.Remove(GetType().Name);
			}

			return base.OnInitializedAsync();
		}

		protected override async Task OnParametersSetAsync()
		{
			if (DetailDataInfo == null || DetailDataInfo.LstNotReload.Contains(GetType().Name))
				return;
			// The name is added before the first await, so a re-render while the request is
			// pending returns early and starts no second fetch.
			DetailDataInfo.LstNotReload.Add(GetType().Name);

			var client = (await apiHttpClient.GetAuthenticatedClient(false));
			Task<HttpResponseMessage> response = client.GetAsync($"SWWindowsUpdate/GetByAssetId/{DetailDataInfo.PKID}");

			var apiResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<SWWindowsUpdateIOModel>>(response);
			if (apiResponse?.IsSuccess == true)
			{
				WU_Info = apiResponse.Data;
				if (WU_Info != null)
				{
					WindowsUpdateAUOptionText = ColumnEntryDic.Current.CorrectDisplayText("WindowsUpdateAUOptions", WU_Info?.AUOptions);

					// Only option 4 gets a schedule text: the localized day, then the hour and the
					// localized o'clock word, for example "<day> 3 <OClock>" when
					// ScheduledInstallTime is 3.
					if (WU_Info?.AUOptions == 4)
					{
						WindowsUpdateScheduledInstallDay = ColumnEntryDic.Current.CorrectDisplayText("WindowsUpdateScheduledInstallDay", WU_Info?.ScheduledInstallDay);

						// An hour of 0 or null leaves only the day.
						if (WU_Info?.ScheduledInstallTime > 0)
							WindowsUpdateScheduledInstallDay += " " + WU_Info?.ScheduledInstallTime + " " + Details.Resources.LocalizationDetailRESX.OClock;
					}
				}
			}
			else
			{
				// A null response also lands here and shows the popup with a null message.
				if (apiResponse?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
				{
					await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
					Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
				}
				else
					await PopupMessageBox.ShowError(response, apiResponse?.Message);
			}
		}
	}
}
