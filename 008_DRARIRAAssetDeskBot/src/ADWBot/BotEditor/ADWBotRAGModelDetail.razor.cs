/*
 * Loads one bot RAG model record into a detail form and saves it back through the asset desk API,
 * serving as an IFormDetail inside a host edit form. The shared DetailDataInfo carries the record
 * key and the LstNotReload list, where this component's type name marks the record as already
 * fetched. An Unauthorized reply, on load or on store, drops the stored access token and forces a
 * reload to the login route.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.Controls.Controls;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Bot.ADWBot.BotEditor
{
    public partial class ADWBotRAGModelDetail : DRARIRAEditFormTemplateAPI, IFormDetail
    {
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Holds the record between loading and Store. It stays null when there is no PKID or the
        /// fetch fails, and Store then sends nothing.
        /// </summary>
        private ADW_BotRAGModelIOModel _botRAGModelInfo { get; set; }

        protected string errorMessage;

        protected override async Task OnInitializedAsync()
        {
            // Clearing the mark on first initialization makes a new instance fetch again, even if
            // an earlier instance left its name in the shared list.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Loading waits until the cascaded rights list has arrived. Later parameter updates
            // skip it, because the type name is added before the request is made.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                // Rights are checked before the fetch, so Right_Readable and Right_Editable follow
                // the current RightsList.
                await ((IFormDetail)this).CheckRights();

                HttpClient apiClient = await this.GetAuthenticatedClient(apiHttpClient);
                // With no PKID the form stays empty, as for a new record, and no request is sent.
                if (DetailDataInfo.PKID != null)
                {
                    Task<HttpResponseMessage> httpResponseMessage = apiClient.GetAsync($"ADW_BotRAGModel/{DetailDataInfo.PKID}");
                    var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_BotRAGModelIOModel>>(httpResponseMessage);
                    if (jsonResponse?.IsSuccess == true)
                    {
                        _botRAGModelInfo = jsonResponse?.Data;
                    }
                    else if (jsonResponse != null && jsonResponse.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        // forceLoad true makes the navigation a full page reload rather than an
                        // in-app route change.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(httpResponseMessage, jsonResponse?.Message!);
                    }
                }
            }
        }

        [CascadingParameter] List<int> DRARIRA.Controls.Classes.IFormDetail.RightsList { get; set; }
        bool DRARIRA.Controls.Classes.IFormDetail.Right_Readable { get; set; }
        bool DRARIRA.Controls.Classes.IFormDetail.Right_Editable { get; set; }

        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        public async Task<TypeOfStoreResult> Store()
        {
            // Starts as CancelStore, so a null record, an Unauthorized reply or any other failure
            // all report that nothing was stored.
            TypeOfStoreResult result = TypeOfStoreResult.CancelStore;
            errorMessage = string.Empty;


            if (_botRAGModelInfo != null)
            {
                HttpClient apiClient = await this.GetAuthenticatedClient(apiHttpClient);
                Task<HttpResponseMessage> httpResponseMessage = apiClient.PutAsJsonAsync($"ADW_BotRAGModel/StoreBotRAGModelList", _botRAGModelInfo);
                var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(httpResponseMessage);

                if (jsonResponse?.IsSuccess == true)
                {
                    // Only a long in Data is taken as the new key. For example, a Data of 42L sets
                    // PKID to 42 and ADW_BotRAGModelID to 42 through the int cast, so a later
                    // Store sends that id in the record.
                    if (DetailDataInfo != null && jsonResponse.Data != null && jsonResponse.Data is long)
                    {
                        DetailDataInfo.PKID = System.Convert.ToInt64(jsonResponse.Data);
                        if(_botRAGModelInfo != null)
                            _botRAGModelInfo.ADW_BotRAGModelID = (int)DetailDataInfo.PKID!;
                    }
                    await ShowToastNotification.InvokeAsync(new() { ShowSavedDataSuccess = true });
                    result = TypeOfStoreResult.DoneAddOrEdit;
                }
                else if (jsonResponse != null && jsonResponse.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // The failed request task goes to ShowError along with the server message,
                    // which may be null.
                    await PopupMessageBox.ShowError(httpResponseMessage, jsonResponse?.Message!);
                    result = TypeOfStoreResult.CancelStore;
                }
            }
            return result;
        }

        [CascadingParameter] private DRARIRAEditFormWarningDataChanged? EditFormWarningDataChanged { get; set; }

        /// <summary>
        /// Always returns CancelUnChanged, whatever was edited in the form.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            TypeOfCancelResult result = TypeOfCancelResult.CancelUnChanged;
            await Task.Run(() =>
            {
                result = TypeOfCancelResult.CancelUnChanged;
            });
            return result;
        }

        private const int EditFormEditRight = 40;
        private const int BotRAGModelReadRight = 117;

        /// <summary>
        /// Editable requires EditFormEditRight and readable requires BotRAGModelReadRight in
        /// RightsList. With no list, both flags keep their previous values.
        /// </summary>
        Task IFormDetail.CheckRights()
        {
            if (((IFormDetail)this).RightsList == null) return Task.CompletedTask;
            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(EditFormEditRight);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(BotRAGModelReadRight);
            return Task.CompletedTask;
        }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] HttpClient httpClient { get; set; } = null!;
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        [Inject] DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
    }
}
