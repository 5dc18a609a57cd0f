/*
 * Shows and saves one bot text-and-vector record, fetched by the key in DetailDataInfo. A name
 * list on DetailDataInfo makes the record load only once: OnInitializedAsync removes this
 * component's type name, and OnParametersSetAsync loads only while the name is absent, then adds
 * it. Store sends the record through BotRAG and writes a returned key back into DetailDataInfo. In
 * both the load and the save, an Unauthorized result clears the stored access token and forces a
 * full reload to the login route.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net;
using System.Net.Http.Json;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.Bot.Resources;

namespace DRARIRA.AssetDesk.Bot.ADWBot.BotEditor
{
    public partial class ADWBotTrainingTextDetail : DRARIRAEditFormTemplateAPI, IFormDetail
    {
        #region Parameters
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
        #endregion


        #region Properties

        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        private ADW_BotTextAndVectorIOModel _botTextAndVectorInfo { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        protected string errorMessage;
        #endregion

        #region Init

        protected override Task OnInitializedAsync()
        {
            // Clearing the name for a new instance lets its first parameter pass load data, even
            // if an earlier instance left the name in the list.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Nothing loads until the cascaded rights list arrives. Adding the name before
            // awaiting stops later parameter updates from fetching again.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                await ((IFormDetail)this).CheckRights();
                HttpClient client = await GetAuthenticatedClient(apiHttpClient);
                // With a null key nothing is fetched and the record stays null, so Store later
                // returns Error without calling the API.
                if (DetailDataInfo.PKID != null)
                {
                    // The request task is passed on unawaited to the factory's GetFromJsonAsync,
                    // and the same task is given to ShowError on failure.
                    Task<HttpResponseMessage> response = client.GetAsync("ADW_BotTextAndVector/" + DetailDataInfo.PKID);
                    JsonResponse<ADW_BotTextAndVectorIOModel>? result = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_BotTextAndVectorIOModel>>(response);
                    if (result?.IsSuccess == true)
                    {
                        _botTextAndVectorInfo = result?.Data;
                    }
                    else
                    {
                        if (result?.ErrorCode == HttpStatusCode.Unauthorized)
                        {
                            // The true argument forces a full page load instead of client-side
                            // routing, so no in-memory state from the session is kept.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox.ShowError(response, result?.Message);
                        }
                    }
                }
            }

        }
        #endregion

        #region Methods
        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        public async Task<TypeOfStoreResult> Store()
        {
            // Clears any message left from an earlier save attempt.
            errorMessage = String.Empty;
            if (_botTextAndVectorInfo != null)
            {
                BotRAG botRAG = new BotRAG(apiHttpClient);
                (HttpResponseMessage response, JsonResponse result) = await botRAG.SaveTextAndVectorFromInputAsync(_botTextAndVectorInfo);
                if (result?.IsSuccess == true)
                {
                    // The key is copied only when Data is a boxed long. A boxed int, for example,
                    // fails the test, so PKID keeps its old value.
                    if (DetailDataInfo != null && result.Data != null && result.Data is long)
                    {
                        DetailDataInfo.PKID = Convert.ToInt64(result.Data);
                    }

                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
                }
                else
                {
                    if (result?.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(response, result?.Message);
                        return TypeOfStoreResult.Error;
                    }
                }
                return TypeOfStoreResult.OK;
            }
            // A record that never loaded is reported as Error and no save request is sent.
            return TypeOfStoreResult.Error;

        }
        #endregion

        #region Event

        #endregion
        #region Cancel
        [CascadingParameter] DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        #endregion
        /// <summary>
        /// Always reports OK, so cancelling never asks about unsaved changes.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            TypeOfCancelResult result = TypeOfCancelResult.OK;
            await Task.Run(() =>
            {
                result = TypeOfCancelResult.OK;
            });
            return result;
        }

        [CascadingParameter] List<int>? IFormDetail.RightsList { get; set; }
        /// <summary>
        /// A null rights list leaves both flags as they were. Otherwise Right_Editable is true only
        /// if the list holds 40, and Right_Readable only if it holds 117.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(40);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(117);

            return Task.CompletedTask;
        }

        /// <summary>
        /// These flags are explicit interface members, so this class reads and writes them only
        /// through an IFormDetail cast.
        /// </summary>
        bool IFormDetail.Right_Readable { get; set; }

        bool IFormDetail.Right_Editable { get; set; }
    }
}
