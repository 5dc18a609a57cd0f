/*
 * Drives a building detail form that pairs an overview component with a user-defined-fields tab.
 * Once both DetailDataInfo and the cascaded rights list are present, it loads the user-defined
 * field info for the BUILDING table once per component instance and sets the read and edit flags
 * from the rights list. To stop repeat loads, it writes its own type name into the LstNotReload
 * list that sits on the shared DetailDataInfo. Store and Cancel ask the overview first, then the
 * user-defined tab, and merge the two results into one.
 */
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.MasterData.Detail.Tab;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.MasterData.Logging;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using Microsoft.AspNetCore.Components;

namespace DRARIRA.AssetDesk.MasterData.Detail
{
    public partial class DetailBuilding: DRARIRAEditFormTemplateAPI, IFormDetail
    {
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }


        [CascadingParameter]
        private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        // comes from popup flag
        [Parameter]
        public bool DetailFormWithEditBtn
        {
            get; set;
        }

        // comes from template.razor
        [CascadingParameter]
        List<int>? IFormDetail.RightsList { get; set; }

        /// <summary>
        /// Stays null until the overview component is assigned; Store and Cancel then return early
        /// without touching the user-defined tab.
        /// </summary>
        private Building_Overview? building_Overview;

        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// A new instance clears any marker left by an earlier one, so that OnParametersSetAsync
        /// loads again for this instance.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            // prevent back button auf Detail when 2X change Detail tab
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs on every parameter update, but the guards allow one load per instance: it waits
        /// until both DetailDataInfo and the cascaded rights list have arrived, and later updates
        /// stop at the marker check.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {

            if (DetailDataInfo == null)
            {
                return;
            }
            
            // Reload after right is fetched
            if ((this as IFormDetail).RightsList == null)
            {
                return;
            }

            // prevent back button auf Detail when 2X change Detail tab
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            // The marker is added before the awaits, so a parameter update that runs while the
            // loads are still pending also returns early.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            // User-defined data is loaded before the rights flags are set, so the flags stay unset
            // until the load call has returned.
            await LoadUserDefInfosData();
            await CheckRights();
        }

        #region TabUserdefined

        /// <summary>
        /// May be null, in which case Store and Cancel rely on the overview result alone.
        /// </summary>
        private UserDefinedTab? userdefinedTab
        {
            get; set;
        }

        private UserDefInfosDataHelperData? userDefInfosDataHelperData;

        /// <summary>
        /// Fetches user-defined field info for the BUILDING table with an authenticated client and
        /// keeps the result in userDefInfosDataHelperData. Error codes other than the two handled
        /// below cause no action.
        /// </summary>
        private async Task LoadUserDefInfosData()
        {

            var Authenticatedclient = await GetAuthenticatedClient(apiHttpClient);

            userDefInfosDataHelperData = await new UserDefInfosDataHelper().LoadData(apiHttpClient, Authenticatedclient, TypeOfTableUserDefInfos.BUILDING, DetailDataInfo);

            if (userDefInfosDataHelperData?.ErrorCode != null)
            {
                switch (userDefInfosDataHelperData.ErrorCode)
                {
                    case ErrorCodes.Unauthorized:
                        // Drops the stored access token before the forced full reload, so the
                        // login route starts without the old token.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);

                        break;

                    case ErrorCodes.Exception:
                        await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
                        break;
                }
            }           
        }
        #endregion

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Example: the overview returns OK and the user-defined tab returns SuccessWithoutChanges,
        /// so the result stays OK and the toast shows. If the tab returns ErrorOccured, that value
        /// is returned and no toast is shown.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            // Save data
            if (building_Overview == null)
            {
                return TypeOfStoreResult.Cancelled;
            }

            var resultState = await building_Overview.Store();
            if (resultState != TypeOfStoreResult.ErrorOccured)
            {
                // User-defined fields are saved only after the overview, keyed by the overview's
                // PKID, and skipped when the overview failed.
                if (userdefinedTab != null)
                {
                    var resultUserDefined = await userdefinedTab.Store(building_Overview.DetailDataInfo?.PKID);
                    // The user-defined result replaces the overall one unless that tab had nothing
                    // to store.
                    if (resultUserDefined != TypeOfStoreResult.SuccessWithoutChanges)
                    {
                        resultState = resultUserDefined;
                    }
                }
            }

            // Only a plain OK raises the saved toast; SuccessWithoutChanges, Cancelled and error
            // states return quietly.
            if (resultState == TypeOfStoreResult.OK)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
            }

            return resultState;
        }

        [CascadingParameter]
        private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        /// <summary>
        /// The user-defined tab is consulted only when the overview reports NoChanges, and its
        /// answer then becomes the result. Any other overview result is returned without asking the
        /// tab. A missing overview counts as OK.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            // Cancel the edit form

            if (building_Overview == null)
            {
                return TypeOfCancelResult.OK;
            }

            var resultState = await building_Overview.Cancel();

            if (resultState == TypeOfCancelResult.NoChanges)
            {
                if (userdefinedTab != null)
                {
                    var resultUserDefined = await userdefinedTab.Cancel();
                    resultState = resultUserDefined;
                }
            }

            return resultState;
        }

        #region IFormDetail

        bool IFormDetail.Right_Readable { get; set; }

        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// If the rights list is absent, both flags keep their previous values. Right ID 44 sets
        /// the edit flag and 119 sets the read flag, each on its own, so a list holding only 44
        /// gives editable but not readable.
        /// </summary>
        public Task CheckRights()
        {

            if ((this as IFormDetail).RightsList == null)
            {
                return Task.CompletedTask;
            }


            (this as IFormDetail).Right_Editable = (this as IFormDetail).RightsList.Contains(44);

            (this as IFormDetail).Right_Readable = (this as IFormDetail).RightsList.Contains(119);

            return Task.CompletedTask;
        }
        #endregion IFormDetail
    }
}
