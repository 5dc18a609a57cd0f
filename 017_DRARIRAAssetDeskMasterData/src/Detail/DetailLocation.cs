/*
 * Renders the location detail form as an overview tab plus a user-defined-fields tab, which
 * appears only when the readable right is set and user-defined data for the Locations table has
 * loaded. That data is loaded once per dialog on the first parameter set that has both
 * DetailDataInfo and the cascaded rights list; the class name in DetailDataInfo.LstNotReload
 * serves as the guard, and rights are checked afterwards. Store and Cancel call the captured
 * Location_Overview first and the captured UserDefinedTab second. The authenticated client comes
 * from the inherited GetAuthenticatedClient rather than directly from the factory.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Enums;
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
    public class DetailLocation : DRARIRAEditFormTemplateAPI, IFormDetail, IFormDetailBase
    {
        [Inject] Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }

        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
        [Parameter] public bool DetailFormWithEditBtn { get; set; } = false;

        /// <summary>
        /// Laden der Rechte
        /// </summary>        
        [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree; null until the overview tab has
        /// rendered.
        /// </summary>
        Location_Overview location_Overview { get; set; }

        /// <summary>
        /// Removing the name lets a newly created dialog load its user-defined data even if an
        /// earlier instance sharing the same DetailDataInfo left the name in the list.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            // Falls es Tabs je nach Form gibt, die nicht "satt initalisiert" soen, muss man den aktuellen Namen aus der List entfernen, wenn der Dialog initialisiert wird
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == true)
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);

            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Called again on each tab switch; after the first load the LstNotReload guard returns at
        /// once, so rights are not checked again either.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null) return;
            if (((IFormDetail)this).RightsList == null) return;

            // ParmeterSet wird bei Tabwechsel erneut ausgelöst, ist eine Form im Hintergrung, muss die Usedefined Form nicht neu geladen werden, da es dadurch immer wieder zu einem Request kommt und so die Form langsamer wird
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name) == true) return;
            // Added before any await, so a parameter set that arrives while loading is in progress
            // returns instead of starting a second request.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            await LoadUserDefInfosData();

            await CheckRights();
        }


        /// <summary>
        /// Null while the user-defined tab is not rendered, for example without the readable right;
        /// Store and Cancel then use the overview alone.
        /// </summary>
        UserDefinedTab userdefinedTab { get; set; }
        UserDefInfosDataHelperData userDefInfosDataHelperData { get; set; }
        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Loads the user-defined data for the Locations table and this record. UnAuthorized
        /// removes accessToken from browser localStorage and forces a full reload to the login
        /// redirect; TokenRenewFaild shows an error popup; any other outcome shows nothing.
        /// </summary>
        private async Task LoadUserDefInfosData()
        {
            var loadedHttpClient = await GetAuthenticatedClient(apiHttpClient);
            userDefInfosDataHelperData = await new UserDefInfosDataHelper().LoadData(apiHttpClient, loadedHttpClient, TypeOfTableUserDefInfos.Locations, DetailDataInfo);
            if (userDefInfosDataHelperData?.ErrorCode == ErrorCodes.UnAuthorized) // Zurück zum login
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else if (userDefInfosDataHelperData?.ErrorCode == ErrorCodes.TokenRenewFaild)
                await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
        }


        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Traced: overview NoStore and tab Store gives Store and a toast; overview NoChanged stays
        /// NoChanged whatever the tab returns; overview Error skips the tab and returns Error
        /// without a toast.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (location_Overview == null) return TypeOfStoreResult.NoChanged;
            var result = await location_Overview.Store();

            // The user-defined tab is stored unless the overview failed. The key is taken after the
            // overview has stored.
            if (result != TypeOfStoreResult.Error)
            {
                if (userdefinedTab != null)
                {
                    // The overview's PKID is read only after its Store has run, so the tab gets
                    // the key as it stands after that store.
                    var resultUserDef = await userdefinedTab.Store(location_Overview.DetailDataInfo?.PKID);
                    if (result == TypeOfStoreResult.NoStore) result = resultUserDef;
                }
            }

            // The toast appears only for Store; every other result reaches the caller with no
            // notification.
            if (result == TypeOfStoreResult.Store)
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });

            return result;
        }

        /// <summary>
        /// The tab's Cancel runs only after the overview returns NoCancel; with no overview
        /// rendered, Cancel is returned so the dialog can close.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            if (location_Overview == null) return TypeOfCancelResult.Cancel;

            TypeOfCancelResult result;
            result = await location_Overview.Cancel();

            if (result == TypeOfCancelResult.NoCancel && userdefinedTab != null)
                result = await userdefinedTab.Cancel();

            return result;
        }


        // Rechteprüfung
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null) return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(42);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(118);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Fixed sequence numbers let Blazor match elements between renders; the user-defined tab
        /// always uses 14 to 23, so adding or removing it leaves the overview's numbers unchanged.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabs>(0);
            builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
            // AllTabs renders every tab's content up front, which is what makes both reference
            // captures fire before the user opens a tab.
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
                    page.OpenComponent<Location_Overview>(10);
                    page.AddComponentParameter(11, "DetailDataInfo", DetailDataInfo);
                    page.AddComponentParameter(12, "DetailFormWithEditBtn", DetailFormWithEditBtn);
                    page.AddComponentReferenceCapture(13, value => location_Overview = (Location_Overview)value);
                    page.CloseComponent();
                }));
                tabs.CloseComponent();

                // The tab appears only after loading has produced DicUserDefInfosInfoForPage and
                // CheckRights has set Right_Readable.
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
