/*
 * Loads one asset's mobile display details (screen size, resolution, density, font scaling, pixels
 * per inch) and shows them as read-only fields. Fetching is guarded by this component's type name
 * in the shared LstNotReload list. OnInitializedAsync removes the name, the first parameter pass
 * adds it and fetches by PKID, and later passes skip the fetch while it stays. Success stores the
 * record, a 401 sends the user to log in again, and anything else opens the cascaded error popup.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using Blazored.LocalStorage;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Forms;
using DRARIRA.CommonFunct;
using DRARIRA.License;
using System.Net.Http;
using System.Net.Http.Json;

// ReSharper disable RedundantNameQualifier
namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Display
{
    public partial class Mobile_Display
    {
        #region SharingData
        /// <summary>
        /// Supplies the asset key PKID and the shared LstNotReload list that marks which detail
        /// parts have already loaded.
        /// </summary>
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Stays null until a successful load; rendering swaps null for an empty model, so the
        /// fields show blank.
        /// </summary>
        private HWMobileDisplayIOModel MobileDisplay { get; set; }

		[CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
		#endregion

		#region Injects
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
		#endregion


		protected override async Task OnInitializedAsync()
        {	
	        // Removing the name on creation makes the first parameter pass fetch again, even if an
	        // earlier instance had marked it loaded.
	        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
                DetailDataInfo.LstNotReload.Remove(GetType().Name);

			await base.OnInitializedAsync();
		}

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {	            
                // Adding the name before any await stops parameter passes that arrive during the
                // request from starting a second fetch.
                DetailDataInfo.LstNotReload.Add(GetType().Name);
                
                var client = await apiHttpClient.GetAuthenticatedClient(false);
                // The request task goes unawaited into the JSON helper, and the same task is
                // passed to the error popup below.
                var response = client.GetAsync($"HWMobileDisplay/GetByAssetId/{DetailDataInfo.PKID}");
                var data = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWMobileDisplayIOModel>>(response);
                // A null response fails both checks and reaches the popup with a null message.
                if (data?.IsSuccess == true)
                {
                    MobileDisplay = data.Data;
                }
                else if (data?.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");                    
                    // forceLoad true reloads the whole app at the login redirect after the token
                    // is removed.
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, data?.Message);
                }
            }
        }
    }
}
