/*
 * Loads, edits and stores one contract appointment in a Blazor detail tab, either through the REST
 * API or in a local list held by the parent form. OnParametersSetAsync loads once per
 * DetailDataInfo, sets rights and read-only state, and fills the edited model and a deep-cloned
 * baseline. Cancel and Store both compare the edited model with that baseline. Store validates the
 * title, then either writes to the local list or PUTs to the API, takes over a returned key and
 * refreshes the baseline. An unauthorized reply on load or store removes the stored access token
 * and forces a full reload to the login redirect.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using Microsoft.AspNetCore.Http.Extensions;
using DRARIRA.Controls.Controls.Common;
using Microsoft.Extensions.DependencyInjection;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Helper;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DevExpress.Blazor;
using System.Net.Http;
using DRARIRA.CommonFunct;
using System.Text;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Contract.Resources;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    public partial class DetailContractAppointment : DRARIRAEditFormTemplateAPI, IFormDetail
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
        ContractAppointmentIOModel ContractAppointmentInfo { get; set; }
        /// <summary>
        /// Baseline for change detection. Only a successful API store refreshes it; the local-list
        /// path returns without touching it.
        /// </summary>
        ContractAppointmentIOModel ContractAppointmentInfoOriginal { get; set; }

        [CascadingParameter]
        public List<int> RightsList { get; set; }

        public bool Right_Readable { get; set; }
        public bool Right_Editable { get; set; }

        /// <summary>
        /// Starts true so the form stays locked until the parameters arrive and rights are
        /// evaluated.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        // css
        private string css_Title = "text-black";



        protected async override System.Threading.Tasks.Task OnParametersSetAsync()
        {
            // The component's type name in LstNotReload marks it as loaded for this
            // DetailDataInfo. Later parameter updates therefore skip the reload and keep the
            // user's edits.
            if (DetailDataInfo != null && RightsList != null && DetailDataInfo.LstNotReload.Contains(GetType().Name) == false)
            {
                DetailDataInfo.LstNotReload.Add(GetType().Name);

                await CheckRights();

                // For example, editable rights with DemoMode and OnlyRightRead both false give
                // false. Either flag set to true, or no edit right, makes the form read-only.
                IsReadOnly = !Right_Editable | DetailDataInfo.DemoMode | DetailDataInfo.OnlyRightRead;

                // No key means a new appointment or one kept in a local list. In local mode a copy
                // of the list item is edited, and a second clone is the baseline for change checks.
                if (DetailDataInfo.PKID == null)
                {
                    if (!DetailDataInfo.StoreDataToAPI && DetailDataInfo.CurrentDataSourceItem != null)
                    {
                        ContractAppointmentInfo = (DetailDataInfo.CurrentDataSourceItem as ContractAppointmentIOModel).DeepClone();
                        ContractAppointmentInfoOriginal = ContractAppointmentInfo.DeepClone();
                    }
                    return;
                }
                // The request task is not awaited here. It is handed to the JSON reader, and on
                // failure it is also passed to ShowError.
                var client = await GetAuthenticatedClient(apiHttpClient);

                var httpResponseTask = client.GetAsync($"ContractAppointment/{DetailDataInfo.PKID}");

                var data = await apiHttpClient.GetFromJsonAsync<JsonResponse<ContractAppointmentIOModel>>(httpResponseTask);

                // A null response fails this test and is handled like an unsuccessful one.
                if (data?.IsSuccess == true)
                {
                    ContractAppointmentInfo = data.Data;
                    ContractAppointmentInfoOriginal = ContractAppointmentInfo.DeepClone();
                }
                else
                {
                    if (data != null && data.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        // forceLoad true makes the browser do a full page load instead of
                        // client-side routing.
                        Navigation.NavigateTo("/redirectToLogin", true);
                        return;
                    }
                    await PopupMessageBox.ShowError(httpResponseTask, data?.Message);
                }
            }

        }

        public async System.Threading.Tasks.Task CheckRights()
        {
            // With no list, both flags keep their current values. The method has no await, so it
            // completes synchronously.
            if (RightsList == null)
                return;
            Right_Editable = RightsList.Contains(102);
            Right_Readable = RightsList.Contains(101);
        }

        [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
        public async Task<TypeOfCancelResult> Cancel()
        {

            // Compares the edited copy with the loaded or last stored clone to decide whether to
            // warn about unsaved changes.
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(ContractAppointmentInfo, ContractAppointmentInfoOriginal);
        }
        [CascadingParameter]

        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        public async System.Threading.Tasks.Task<TypeOfStoreResult> Store()
        {
            // This check comes before validation. An untouched form therefore returns
            // DataIsNotChanged even if its title is empty.
            if (!DataIsChangedHelper.HasPropItemChanged(ContractAppointmentInfo, ContractAppointmentInfoOriginal))
                return TypeOfStoreResult.DataIsNotChanged;

            // A null model skips validation and sending and ends with DataIsNotSaved.
            if (ContractAppointmentInfo != null)
            {
                StringBuilder stringBuilder = new StringBuilder();

                // Each failed field appends a message to the builder. A non-empty builder blocks
                // saving.
                ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(ContractAppointmentInfo?.Title), ADContractRESX.Title, ref css_Title, stringBuilder);

                if (stringBuilder.Length > 0)
                {
                    await PopupMessageBox.Show("Asset.Desk WEB", stringBuilder.ToString(), DRARIRAPopupMessageBox.ButtonOk);
                    return TypeOfStoreResult.DataIsNotSaved;
                }


                // In local mode nothing is sent. A new item is appended to the list, while the
                // edited copy of an existing one replaces it. A null DetailDataInfo does not match
                // here and falls through to the API path.
                if (DetailDataInfo?.StoreDataToAPI == false)
                {
                    if (DetailDataInfo?.LstDataSource != null)
                    {
                        DetailDataInfo.AddItemToLstDataSource<ContractAppointmentIOModel>(ContractAppointmentInfo);
                    }
                    return TypeOfStoreResult.DataIsSaved;
                }


                // A new appointment arrives with ContractID 0 and takes its contract from the
                // parent's FKID. For example, FKID 57 gives ContractID 57.
                if (ContractAppointmentInfo?.ContractID == 0 && DetailDataInfo?.FKID != null)
                {
                    ContractAppointmentInfo.ContractID = Convert.ToInt32(DetailDataInfo?.FKID);
                }
                // Without a contract ID nothing is sent and the store is refused.
                if (ContractAppointmentInfo?.ContractID == 0)
                    return TypeOfStoreResult.DataIsNotSaved;

                var client = await GetAuthenticatedClient(apiHttpClient);

                // The same PUT is used whether the appointment is new or already has an ID.
                var httpResponse = client.PutAsJsonAsync("ContractAppointment", ContractAppointmentInfo);

                var data = await apiHttpClient.GetFromJsonAsync<JsonResponse>(httpResponse);

                if (data?.IsSuccess == true)
                {
                    if (DetailDataInfo != null)
                    {
                        // Only a long in Data is taken as the new key. It is written to PKID and,
                        // narrowed to int, into the model's ContractAppointmentID.
                        if (data.Data != null && data.Data is long)
                        {
                            DetailDataInfo.PKID = Convert.ToInt64(data.Data);
                            if (ContractAppointmentInfo != null)
                                ContractAppointmentInfo.ContractAppointmentID = Convert.ToInt32(DetailDataInfo.PKID);
                        }
                    }
                    // The baseline is re-cloned after the ID is set, so an immediate Cancel or
                    // Store finds no changes.
                    ContractAppointmentInfoOriginal = ContractAppointmentInfo.DeepClone();
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                    return TypeOfStoreResult.DataIsSaved;
                }
                else
                {
                    if (data != null && data.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                        return TypeOfStoreResult.DataIsNotSaved;
                    }
                    // Other failures show the server's message, and the method then falls through
                    // to DataIsNotSaved.
                    await PopupMessageBox.ShowError(httpResponse, data?.Message);
                }
            }

            return TypeOfStoreResult.DataIsNotSaved;
        }


    }
}
