/*
 * Shows a room's detail view as DevExpress tabs: an overview tab, and a user-defined-fields tab
 * shown only with read rights and loaded field data. Opening the view loads the room's
 * user-defined field definitions and works out rights from the cascaded rights list. A shared name
 * list in DetailDataInfo stops repeated reloads. Store and Cancel act on the overview tab first
 * and then on the user-defined tab, through component references captured while rendering. So they
 * do nothing useful until a render has filled those references.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.MasterData.Detail.Tab;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using DRARIRA.CommonFunct;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.MasterData.Detail
{
    public class DetailRoom : ComponentBase, IFormDetail
    {
        // DB --------------------------------------------------
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime? JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [Parameter]
        public bool DetailFormWithEditBtn { get; set; }

        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildOverviewTab. It stays null until the overview tab
        /// has rendered, and then Store reports Failed and Cancel reports Aborted.
        /// </summary>
        Tab.Room_Overview room_Overview;

        /// <summary>
        /// Removing this type's name means the next parameter set on a fresh instance reloads
        /// instead of being skipped.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            // Entferne den derzeitigen Detail-Type, damit wenn der Senden-Button hinter einem Tab geklickt wird,
            // wenn man wieder aktiv auf den Detail-Reiter klickt ein refresh passiert.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);


            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Loads only once per registration. The type name is added before the awaits, so a
        /// parameter set arriving during the load also returns early.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;

            // Returning before the name is registered lets a later parameter set, once the
            // cascaded rights arrive, still do the load.
            if (((IFormDetail)this).RightsList == null)
                return;

            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;

            DetailDataInfo.LstNotReload.Add(this.GetType().Name);


            await LoadUserDefInfosData();

            await CheckRights();
        }

        /// <summary>
        /// Set by the reference capture in BuildUserDefinedTab. It stays null when that tab is not
        /// rendered, and then Store and Cancel only involve the overview.
        /// </summary>
        UserDefinedTab userdefinedTab { get; set; }
        UserDefInfosDataHelperData userDefInfosDataHelperData { get; set; }
        [CascadingParameter]
        DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        /// <summary>
        /// Fetches the room table's user-defined field data for this detail record. An invalid
        /// server token clears the stored access token and forces a full reload to the login route.
        /// The "please create fields" error shows a popup. Other error codes are ignored.
        /// </summary>
        async Task LoadUserDefInfosData()
        {
            var client = await apiHttpClient.GetAuthenticatedClient(false);
            

            UserDefInfosDataHelper userDefInfosDataHelper = new();
            userDefInfosDataHelperData = await userDefInfosDataHelper.LoadData(this.apiHttpClient, client, API.Core.Enums.TypeOfTableUserDefInfos.Inventory_Rooms, DetailDataInfo);
            if (userDefInfosDataHelperData?.ErrorCode != null)
            {
                switch (userDefInfosDataHelperData.ErrorCode)
                {
                    case API.Core.Enums.ErrorCodes.ServerTokenIsInvalid:
                        // Removing the token first keeps the login page from reusing the rejected
                        // token.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                        break;

                    case API.Core.Enums.ErrorCodes.UserDefinedFieldsPleaseCreateForUDI:
                        await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
                        break;
                }
            }
        }

        [CascadingParameter]
        EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Saves the overview first; the user-defined fields are saved only if that did not fail.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (room_Overview == null)
                return TypeOfStoreResult.Failed;

            TypeOfStoreResult result = await room_Overview.Store();
            if (result != TypeOfStoreResult.Failed && userdefinedTab != null)
            {
                TypeOfStoreResult userdefined_result;
                // Uses the key held in the overview's detail data after its own save.
                userdefined_result = await userdefinedTab.Store(room_Overview.DetailDataInfo?.PKID, false);
                // Only SavedNotPossible from the overview is replaced. For example, overview
                // SavedNotPossible and fields Successfully gives Successfully, which shows the
                // toast. Overview Successfully keeps Successfully whatever the fields return.
                if (result == TypeOfStoreResult.SavedNotPossible)
                    result = userdefined_result;
            }

            if (result == TypeOfStoreResult.Successfully)
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });

            return result;
        }
        /// <summary>
        /// The user-defined tab is cancelled only when the overview reports Cancelled, and its
        /// result is what gets returned. Any other overview result is returned as is.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            if (this.room_Overview == null)
                return TypeOfCancelResult.Aborted;

            TypeOfCancelResult result = await room_Overview.Cancel();
            if (result == TypeOfCancelResult.Cancelled && userdefinedTab != null)
            {
                result = await userdefinedTab.Cancel();
            }
            return result;
        }

        /// <summary>
        /// Right 48 in the list sets the editable flag and right 121 sets the readable flag. The
        /// readable flag decides whether BuildTabPages adds the user-defined tab.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(48);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(121);

            return Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so Blazor's diff matches the same frames on
            // every render. They run 0 to 23 across the three builder methods.
            builder.OpenComponent<DxTabs>(0);
            builder.AddComponentParameter(1, "SizeMode", SizeMode.Large);
            // AllTabs renders every page's content up front, so both child references can be
            // captured without the user opening each tab.
            builder.AddComponentParameter(2, "RenderMode", TabsRenderMode.AllTabs);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildTabPages);
            builder.CloseComponent();
        }

        private void BuildTabPages(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabPage>(4);
            builder.AddComponentParameter(5, "Text", ADMasterDataRESX.TabOverview);
            builder.AddComponentParameter(6, "TabIconUrl", "./Images/Icons/DetailTabs/Overview.png");
            builder.AddComponentParameter(7, "CssClass", "tabPage");
            builder.AddComponentParameter(8, "TabIconCssClass", "tabPageIcon");
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildOverviewTab);
            builder.CloseComponent();

            // Until LoadUserDefInfosData has filled the dictionary, only the overview tab is
            // built.
            if (((IFormDetail)this).Right_Readable && userDefInfosDataHelperData?.DicUserDefInfosInfoForPage != null)
            {
                builder.OpenComponent<DxTabPage>(14);
                builder.AddComponentParameter(15, "Text", ADMasterDataRESX.TabUserDefined);
                builder.AddComponentParameter(16, "TabIconUrl", "./Images/Icons/DetailTabs/Userdefined.png");
                builder.AddComponentParameter(17, "CssClass", "tabPage");
                builder.AddComponentParameter(18, "TabIconCssClass", "tabPageIcon");
                builder.AddAttribute(19, "ChildContent", (RenderFragment)BuildUserDefinedTab);
                builder.CloseComponent();
            }
        }

        private void BuildOverviewTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Tab.Room_Overview>(10);
            builder.AddComponentParameter(11, "DetailDataInfo", DetailDataInfo);
            builder.AddComponentParameter(12, "DetailFormWithEditBtn", DetailFormWithEditBtn);
            // This capture is what connects Store and Cancel to the rendered overview component.
            builder.AddComponentReferenceCapture(13, value => room_Overview = (Tab.Room_Overview)value);
            builder.CloseComponent();
        }

        private void BuildUserDefinedTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<UserDefinedTab>(20);
            builder.AddComponentParameter(21, "Data", userDefInfosDataHelperData);
            builder.AddComponentParameter(22, "DetailFormWithEditBtn", DetailFormWithEditBtn);
            // This capture lets Store and Cancel reach the user-defined tab. It is never set when
            // the condition in BuildTabPages skips this tab.
            builder.AddComponentReferenceCapture(23, value => userdefinedTab = (UserDefinedTab)value);
            builder.CloseComponent();
        }
    }
}
