/*
 * Shows the SIM/mobile assignments of one contract in a grid and saves entries kept in memory once
 * the contract has a key. Each time parameters are set, the grid settings are built at most once
 * per load cycle, gated by the component's type name in the shared DetailDataInfo.LstNotReload
 * list. When the contract has no PKID yet, the component switches to in-memory mode with an empty
 * list. Store then sends that list in a single PUT after the contract's PKID is known.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
	public partial class Contract_Assignment_ListSIM : ComponentBase
	{
		#region " APIs and JS "
		[Inject]
		private ADManagerSetHelper ADManagerSetClassic { get; set; }
		[Inject]
		private LocalizationDataHelper DBLocalizationData { get; set; }
		[Inject]
		private SaleTaxHelper SaleTaxClassic { get; set; }
		[Inject]
		private NavigationManager Navigation { get; set; }
		[Inject]
		private IJSRuntime JsRuntime { get; set; }
		[Inject]
		private HttpClient httpClient { get; set; }
		[Inject]
		private ApiHttpClientFactory apiHttpClient { get; set; }
		#endregion

		[Parameter]
		public FormDetailBaseData DetailDataInfo { get; set; }

		[Parameter]
		public bool? IsReadOnly { get; set; }

		[Parameter]
		public Action<int> CountChanged { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Stays null until OnParametersSetAsync has passed all its guards and built the settings.
        /// </summary>
        private GridSetting gridSetting;
        private List<ContractMobileIOModel> LstContractMobileInfo { get; set; }
        /// <summary>
        /// Set to true only when the contract had no PKID at load time. Together with a non-null
        /// list, it is what makes Store do any work.
        /// </summary>
        private bool LoadListInMemory { get; set; }

        protected override async Task OnInitializedAsync()
		{
			// Removing the type name clears the load-once marker, so a new instance of this
			// component rebuilds its grid even if an earlier instance left the name in the shared
			// list.
			if (DetailDataInfo != null &&
                DetailDataInfo.LstNotReload.Contains(GetType().Name))
			{
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

			await base.OnInitializedAsync();
		}

		protected override async Task OnParametersSetAsync()
		{
			if (DetailDataInfo == null)
			{
				return;
			}
			// A null IsReadOnly means the parent has not decided yet. Building now would fix the
			// wrong read-only state into the grid settings.
			if (IsReadOnly is null)
			{
				return;
			}
			if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
			{
				return;
			}

			// The marker is added before the try block, so later parameter updates skip the
			// rebuild even when building throws.
			DetailDataInfo.LstNotReload.Add(GetType().Name);
			try
			{
                LstContractMobileInfo = null;
				// With no PKID, the RequestUri below ends in an empty ID. Entries for a new
				// contract are instead collected in the in-memory list.
				if (DetailDataInfo.PKID == null)
				{
					LoadListInMemory = true;
					LstContractMobileInfo = new List<ContractMobileIOModel>();
				}

				await Task.Run(() =>
				{
					gridSetting = new GridSetting()
					{
						Name = "ListContractMobile",
						SetHeaderInControl = false,
						GridUISettingID = 1005,
						RequestUri = $"ContractMobile/GetByContractID/{DetailDataInfo.PKID}",
						OnCreateColumnSetting = CreateColumnSetting,
						FormDetailSet = CreateFormTemplateSetting(),
						OpenTreeBtn = false,
						NewButtonRight = { 102 },
						DeleteButtonRight = 103,
						IsReadOnly = IsReadOnly.GetValueOrDefault(),
						// Configure grid settings based on parameters
						ShowGroupPanel = false,
						ShowSearchBox = false,                   // Show/hide search box
						PageSizeSelectorVisible = false,         // Show/hide pagination dropdown
						AllowPrintAndExport = false,             // Show/hide "Print" and "Export" buttons
						DxGridDivClass = "grid-class",
						DxGridDivStyle = "height:100%;width: 399%;overflow: overlay;",

                    };
				}).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// Errors are only logged. gridSetting keeps its previous value, and the marker
				// stays set.
				LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
			}
		}

		/// <summary>
		/// Each entry gives a data field, its localized caption and a flag, which is true for the
		/// first six columns and false for the last two. The data and type-code arguments are
		/// passed on to GridColumnSettingList unchanged.
		/// </summary>
		private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
		{
			var gridcol = new GridColumnSettingList(lstgridData, dicColumnTypeCode)
			{
				{ "MobileNo", Resources.ADContractRESX.MobileNo, true },
				{ "CardNo", Resources.ADContractRESX.CardNo, true },
				{ "Employee_FullName", Resources.ADContractRESX.Employee_FullName, true },
				{ "Provider", Resources.ADContractRESX.Provider, true },
				{ "Tariff", Resources.ADContractRESX.Tariff, true },
				{ "ContractType", Resources.ADContractRESX.ContractType, true },
				{ "ApplicationArea", Resources.ADContractRESX.ApplicationArea, false },
				{ "MasterCard", Resources.ADContractRESX.MasterCard, false },
			};

			return gridcol.LstGridColumnSetting;
		}

        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Deletes go to the ContractMobile endpoint keyed by ContractMobileID, and new or
            // edited rows open in DetailAssignment_SIM.
            return new FormDetailSetting
            {

                RequestDeleteUri = "ContractMobile",
                PKName = "ContractMobileID",
                FormDetailType = typeof(DetailAssignment_SIM),
                FormDetailCaptionNew = Resources.ADContractRESX.NewContractMobile,
                FormDetailCaptionEdit = Resources.ADContractRESX.EditContractMobile,
            };
        }

        /// <summary>
        /// Returns NotNeeded outside in-memory mode, Done after a successful PUT, and Successful in
        /// every other path, including failures already handled here.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (LoadListInMemory && LstContractMobileInfo != null)
            {
                // In-memory entries stay unsent while the contract still has no key.
                if (DetailDataInfo == null || DetailDataInfo.PKID == null)
                {
                    return TypeOfStoreResult.Successful;
                }
                foreach (var item in LstContractMobileInfo)
                {
                    // Every collected entry is stamped with the contract's key. For example, a
                    // PKID of 42 gives each item ContractID 42.
                    item.ContractID = Convert.ToInt32(DetailDataInfo?.PKID);
                }
                var client = await apiHttpClient.GetAuthenticatedClient(false);
                var responses = client.PutAsJsonAsync("ContractMobile/PutAsList", LstContractMobileInfo);

                // The pending PUT task is handed to the helper, which returns the parsed
                // JsonResponse or null.
                var Result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responses);
                if (Result?.IsSuccess == true)
                {
                    return TypeOfStoreResult.Done;

                }
                else if (Result is not null && Result.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                {

                    // On Unauthorized, the stored token is dropped and a full page load sends the
                    // user to the login redirect.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    // Any other failure, including a null result, is shown in the cascading popup
                    // along with the request task.
                    await PopupMessageBox.ShowError(responses, Result?.Message);
                }
                return TypeOfStoreResult.Successful;
            }
            return TypeOfStoreResult.NotNeeded;
        }
	}
}
