/*
 * Serves as the Blazor detail form for employee records. It loads user-defined field data and sets
 * its read and edit flags once per shared detail context, then passes save and cancel requests
 * first to the employee overview component and then to the user-defined tab. The string list
 * LstNotReload inside DetailDataInfo is shared state: this component's type name in it means the
 * data is already loaded. Initialization clears that entry so each new instance loads again.
 * Parameter updates then add it back before loading.
 */
namespace DRARIRA.AssetDesk.MasterData.Detail
{
    using DRARIRA.AssetDesk.API.Core.Enums;
    using DRARIRA.AssetDesk.Controls;
    using DRARIRA.AssetDesk.Controls.Controllers;
    using DRARIRA.AssetDesk.MasterData.Detail.Tab;
    using DRARIRA.AssetDesk.UserDefFields.DetailTab;
    using DRARIRA.Controls.Classes;
    using DRARIRA.Controls.Controls.Common;
    using DRARIRA.License;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
    using Microsoft.JSInterop;
    using System.Net.Http;

    public partial class DetailEmployee: ComponentBase, IFormDetail
    {
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }

        [Parameter]
        public bool DetailFormWithEditBtn { get; set; } = false;

        [CascadingParameter]
        List<int>? IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }

        bool IFormDetail.Right_Editable { get; set; }

        [CascadingParameter]
        public LicenseDataManagerAssetDesk? LicenseData { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // The list travels with DetailDataInfo, so it can still hold this name from an earlier
            // instance; removing it lets this instance load.
            if (this.DetailDataInfo != null && this.DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                this.DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (this.DetailDataInfo == null)
            {
                return;
            }

            // Loading waits for the cascading rights list; a later parameter pass that supplies it
            // will trigger the load.
            if (((IFormDetail)this).RightsList == null)
            {
                return;
            }

            if (this.DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }

            // The name is added before any await, so parameter sets that arrive while loading or
            // afterwards skip a second load.
            this.DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            await this.LoadUserDefInfosData();

            await this.CheckRights();
        }

        private UserDefinedTab? userdefinedTab { get; set; }

        private UserDefInfosDataHelperData? userDefInfosDataHelperData { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        private async Task LoadUserDefInfosData()
        {
            HttpClient httpClient = await this.apiHttpClient.GetAuthenticatedClient();

            this.userDefInfosDataHelperData = await new UserDefInfosDataHelper().LoadData(this.apiHttpClient, httpClient, TypeOfTableUserDefInfos.Employee, this.DetailDataInfo);

            if (this.userDefInfosDataHelperData?.ErrorCode != null)
            {
                switch (this.userDefInfosDataHelperData.ErrorCode)
                {
                    // The stored access token is removed and the page is fully reloaded at the
                    // login redirect route, because forceLoad is true.
                    case ErrorCodes.NotAuthorized:
                        await this.JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        this.Navigation.NavigateTo("/redirectToLogin", true);
                        break;

                    case ErrorCodes.GeneralError:
                        // The popup box is a cascading parameter that this line assumes is
                        // present.
                        await this.PopupMessageBox!.ShowError(this.userDefInfosDataHelperData.ResponseMessageTask, this.userDefInfosDataHelperData.ErrorMessage);
                        break;
                }
            }
        }

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        private Employee_Overview? employee_Overview { get; set; }

        public async Task<TypeOfStoreResult> Store()
        {
            // With no overview component held, nothing is saved and Default is returned.
            if (this.employee_Overview == null)
            {
                return TypeOfStoreResult.Default;
            }

            TypeOfStoreResult result = await this.employee_Overview.Store();

            // A Default result from the overview skips the user-defined tab. With Saved, the tab
            // is still stored, but its result is ignored.
            if (result != TypeOfStoreResult.Default && this.userdefinedTab != null)
            {
                // The key comes from the overview's detail data and may be null.
                TypeOfStoreResult userDefResult = await this.userdefinedTab.Store(this.employee_Overview.DetailDataInfo?.PKID);

                // Example: overview NoChanges and tab Saved gives Saved, so the toast is shown.
                // Overview Saved and tab NoChanges stays Saved.
                if (result == TypeOfStoreResult.NoChanges)
                {
                    result = userDefResult;
                }
            }

            if (result ==  TypeOfStoreResult.Saved)
            {
                await this.ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                {
                    ShowSavedDataSuccess = true
                });
            }

            return result;
        }

        public async Task<TypeOfCancelResult> Cancel()
        {
            if (this.employee_Overview == null)
            {
                return TypeOfCancelResult.Cancel;
            }

            TypeOfCancelResult result = await this.employee_Overview.Cancel();

            // The user-defined tab is asked only when the overview reports ApproveButNotSaved, and
            // its answer replaces the result.
            if (result == TypeOfCancelResult.ApproveButNotSaved && this.userdefinedTab != null)
            {
                result = await this.userdefinedTab.Cancel();
            }

            return result;
        }

        public Task CheckRights()
        {
            // Without a rights list, both flags keep their current values.
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(34);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(20);

            // The flags depend only on whether the list contains 34 and 20, so the work is
            // synchronous and a completed task is returned.
            return Task.CompletedTask;
        }
    }
}
