/*
 * Renders the floor detail form as DevExpress tabs: an overview tab always, and a
 * user-defined-fields tab only when the readable right is set and user-defined data has loaded. On
 * the first usable parameter set, the user-defined data for the Floors table is loaded once,
 * guarded by the class name in the shared DetailDataInfo.LstNotReload list, and rights are then
 * read from the cascaded rights list. Store and Cancel go to the captured Floor_Overview first and
 * to the captured UserDefinedTab second, and the overview's result takes precedence. Both
 * references are filled only by rendering, so before the first render Store returns NoChanged and
 * Cancel returns Cancel.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.MasterData.Detail.Tab;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.MasterData.Detail
{
    public class DetailFloor : ComponentBase, IFormDetail, IFormDetailBase
    {
        [Inject] Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }


        [Inject] HttpClient httpClient { get; set; }
        [Inject] ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Filled by the reference capture in BuildRenderTree; Store and Cancel test it for null
        /// before delegating to it.
        /// </summary>
        private Floor_Overview floor_Overview;

        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
        [Parameter] public bool DetailFormWithEditBtn { get; set; } = false;

        /// <summary>
        /// Cascaded from the parent; while it is null, OnParametersSetAsync does nothing and
        /// CheckRights leaves both rights false, which hides the user-defined tab.
        /// </summary>
        [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// The list belongs to DetailDataInfo and can outlive this component, so removing the name
        /// here lets a new instance load its user-defined data again.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            // Falls es Tabs je nach Form gibt, die nicht "satt initalisiert" soen, muss man den aktuellen Namen aus der List entfernen, wenn der Dialog initialisiert wird
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == true)
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);

            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs on every parameter change, tab switches included; the LstNotReload guard limits
        /// loading and the rights check to the first call that has both DetailDataInfo and
        /// RightsList.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null) return;
            if (((IFormDetail)this).RightsList == null) return;

            // ParmeterSet wird bei Tabwechsel erneut ausgelöst, ist eine Form im Hintergrung, muss die Usedefined Form nicht neu geladen werden, da es dadurch immer wieder zu einem Request kommt und so die Form langsamer wird
            if (DetailDataInfo.LstNotReload.Contains(GetType().Name) == true) return;
            // The name is added before the awaits, so a parameter set that arrives while loading
            // is still running returns early and sends no second request.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            await LoadUserDefInfosData();

            // Rights are set after loading, so the next render sees both Right_Readable and the
            // loaded data, the two values that decide whether the user-defined tab appears.
            await CheckRights();
        }

        /// <summary>
        /// Stays null while the user-defined tab is not rendered; Store and Cancel then use the
        /// overview result alone.
        /// </summary>
        UserDefinedTab userdefinedTab { get; set; }
        UserDefInfosDataHelperData userDefInfosDataHelperData { get; set; }
        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Loads the user-defined field data for the Floors table and the current record. On
        /// UnAuthorized it removes accessToken from browser localStorage and leaves for the login
        /// redirect; on TokenRenewFaild it shows an error popup; other error codes show nothing,
        /// and a null result keeps the user-defined tab hidden.
        /// </summary>
        private async Task LoadUserDefInfosData()
        {
            var loadedHttpClient = await apiHttpClient.GetAuthenticatedClient();
            userDefInfosDataHelperData = await new UserDefInfosDataHelper().LoadData(apiHttpClient, loadedHttpClient, TypeOfTableUserDefInfos.Floors, DetailDataInfo);
            if (userDefInfosDataHelperData?.ErrorCode == ErrorCodes.UnAuthorized) // Zurück zum login
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                // forceLoad true makes the browser load the page fresh instead of routing inside
                // the running app.
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else if (userDefInfosDataHelperData?.ErrorCode == ErrorCodes.TokenRenewFaild)
                await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
        }



        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Traced: overview NoChanged and tab Store gives Store and a toast; overview Store gives
        /// Store whatever the tab returns; overview DataWarning skips the tab, returns DataWarning
        /// and shows no toast.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (floor_Overview == null) return TypeOfStoreResult.NoChanged;
            var result = await floor_Overview.Store();

            // User-defined values are stored unless the overview failed. The key is read after the
            // overview has stored.
            if (result != TypeOfStoreResult.DataWarning)
            {
                if (userdefinedTab != null)
                {
                    var resultUserDef = await userdefinedTab.Store(floor_Overview.DetailDataInfo?.PKID);
                    // The user-defined result replaces only NoChanged. A Store from the overview
                    // stays Store whatever that tab returns.
                    if (result == TypeOfStoreResult.NoChanged) result = resultUserDef;
                }
            }

            // Only Store raises the success toast, so when both parts report NoChanged the user
            // sees nothing.
            if (result == TypeOfStoreResult.Store)
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });

            return result;
        }

        /// <summary>
        /// The user-defined tab is called only when the overview returns NoCancel; any other
        /// overview result is returned unchanged and the tab's Cancel is not called.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            if (floor_Overview == null) return TypeOfCancelResult.Cancel;

            TypeOfCancelResult result;
            result = await floor_Overview.Cancel();

            if (result == TypeOfCancelResult.NoCancel && userdefinedTab != null)
                result = await userdefinedTab.Cancel();

            return result;
        }
        // Rechteprüfung
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null) return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(46);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(120);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the tabs by hand with fixed sequence numbers, which Blazor compares between
        /// renders; the user-defined tab keeps 14 to 23 whether or not it is present, so the
        /// overview's numbers never shift.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabs>(0);
            builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
            // AllTabs renders every tab's content at once, so both components exist and their
            // references are captured even while their tab is not active.
            builder.AddComponentParameter(2, "RenderMode", TabsRenderMode.AllTabs);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<DxTabPage>(4);
                tabs.AddComponentParameter(5, "Text", ADMasterDataRESX.TabOverview);
                tabs.AddComponentParameter(6, "TabIconUrl", "./Images/Icons/DetailTabs/Overview.png");
                tabs.AddComponentParameter(7, "CssClass", "tabPage");
                tabs.AddComponentParameter(8, "TabIconCssClass", "tabPageIcon");
                tabs.AddAttribute(9, "ChildContent", (RenderFragment)(page =>
                {
                    page.OpenComponent<Floor_Overview>(10);
                    page.AddComponentParameter(11, "DetailDataInfo", DetailDataInfo);
                    page.AddComponentParameter(12, "DetailFormWithEditBtn", DetailFormWithEditBtn);
                    page.AddComponentReferenceCapture(13, value => floor_Overview = (Floor_Overview)value);
                    page.CloseComponent();
                }));
                tabs.CloseComponent();

                // Both conditions are needed: data without the right, or the right before loading
                // has finished, both leave the tab out.
                if (((IFormDetail)this).Right_Readable && userDefInfosDataHelperData?.DicUserDefInfosInfoForPage != null)
                {
                    tabs.OpenComponent<DxTabPage>(14);
                    tabs.AddComponentParameter(15, "Text", ADMasterDataRESX.TabUserDefined);
                    tabs.AddComponentParameter(16, "TabIconUrl", "./Images/Icons/DetailTabs/Userdefined.png");
                    tabs.AddComponentParameter(17, "CssClass", "tabPage");
                    tabs.AddComponentParameter(18, "TabIconCssClass", "tabPageIcon");
                    tabs.AddAttribute(19, "ChildContent", (RenderFragment)(page =>
                    {
                        page.OpenComponent<UserDefinedTab>(20);
                        page.AddComponentParameter(21, "Data", userDefInfosDataHelperData);
                        page.AddComponentParameter(22, "DetailFormWithEditBtn", DetailFormWithEditBtn);
                        page.AddComponentReferenceCapture(23, value => userdefinedTab = (UserDefinedTab)value);
                        page.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
