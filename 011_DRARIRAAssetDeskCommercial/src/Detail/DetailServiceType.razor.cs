/*
 * A Blazor detail form for one service type, built in code as a DevExpress tab strip with an
 * overview tab and, when allowed, a tab for user-defined fields. When parameters arrive, it loads
 * the user-defined field data once per instance, tracked through the shared LstNotReload list, and
 * then turns the cascaded rights list into read and write flags that rendering consults. Rendering
 * captures references to both child tabs. The outer form calls Cancel and Store, which pass
 * through those references to the overview tab first and then to the user-defined tab. Before the
 * first render the references are still null.
 */
using DRARIRA.AssetDesk.Commercial.Detail.Tab;
using DRARIRA.AssetDesk.Commercial.Logging;
using DRARIRA.AssetDesk.Commercial.Resources;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System;
using System.Threading.Tasks;
using DevExpress.Blazor;

namespace DRARIRA.AssetDesk.Commercial.Detail
{
    public class DetailServiceType : ComponentBase, IFormDetail
    {

        #region Services
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        SaleTaxHelper SaleTaxClassic { get; set; }

        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        IJSRuntime JsRuntime { get; set; }

        [Inject]
        HttpClient httpClient { get; set; }

        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }
        #endregion


        #region Parameters
        /// <summary>
        /// This is the main array with all data
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }
        #endregion


        #region CascadingParameters

        /// <summary>
        /// List of rights for the detail tabs
        /// </summary>
        [CascadingParameter]
        List<int> IFormDetail.RightsList { get; set; }

        /// <summary>
        /// Read right for all detail tabs
        /// </summary>
        bool IFormDetail.Right_Readable { get; set; }

        /// <summary>
        /// Write right for all detail tabs
        /// </summary>
        bool IFormDetail.Right_Editable { get; set; }
        #endregion

        #region References

        ServiceType_Overview serviceType_Overview { get; set; }


        #endregion


        #region Overrides

        /// <summary>
        /// Removing this type's name from the shared list means a newly created instance is not
        /// skipped, so its first OnParametersSetAsync loads data again even if an earlier instance
        /// had added the name.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo?.LstNotReload.Contains(this.GetType().Name) == true)
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }

            return base.OnInitializedAsync();
        }


        /// <summary>
        /// This runs on every parameter update, but only the first call with data and rights
        /// present does any work. Later calls return early because the type name is already in
        /// LstNotReload.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
            {
                return;
            }

            if (((IFormDetail)this).RightsList == null)
            {
                return;
            }

            //
            // Prüfen, ob die OP-Komponenten schon einmal gelesen wurden. Wenn nicht, kann hier die Tab-Komponente geladen werden.
            // Man wird gezwungen dies zu machen, weil man bei DRARIRA-OP-Title, das Control in einen Lazy-Block machen muss, damit nicht bei jeden die Daten geladen werden.
            // Daher können keine Komponenten in einen Lazy-Block gemacht werden, der in einer Tab-Component steht. (Nested Lazy Components)
            //
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }

            // The name is added before the awaits. A parameter update that arrives while loading
            // is still in progress then returns early instead of starting a second load.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            await LoadUserDefInfosData();

            // Rights are evaluated after the load. BuildRenderTree reads the readable flag and the
            // loaded data together to decide whether to show the second tab.
            await CheckRights();

        }

        /// <summary>
        /// Sequence numbers are fixed literals so that Blazor's diffing can match the same frames
        /// across renders. Numbering continues from the outer builder into the nested fragments.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTabs>(0);
            builder.AddAttribute(1, "SizeMode", SizeMode.Large);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                tabsBuilder.OpenComponent<DxTabPage>(3);
                tabsBuilder.AddAttribute(4, "Text", ADCommercialRESX.ServiceType);
                tabsBuilder.AddAttribute(5, "TabIconUrl", "./Images/Icons/DetailTabs/Overview.png");
                tabsBuilder.AddAttribute(6, "CssClass", "tabPage");
                tabsBuilder.AddAttribute(7, "TabIconCssClass", "tabPageIcon");
                tabsBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(pageBuilder =>
                {
                    pageBuilder.OpenComponent<ServiceType_Overview>(9);
                    pageBuilder.AddAttribute(10, "DetailDataInfo", DetailDataInfo);
                    // This reference is assigned only once the tab has rendered. Cancel and Store
                    // depend on it and treat null as "no overview tab".
                    pageBuilder.AddComponentReferenceCapture(11, value => serviceType_Overview = (ServiceType_Overview)value);
                    pageBuilder.CloseComponent();
                }));
                tabsBuilder.CloseComponent();

                // The user-defined tab needs two things: code 128 in the rights list, set in
                // CheckRights, and loaded data whose page dictionary is not null. If either is
                // missing, only the overview tab is shown.
                if (((IFormDetail)this).Right_Readable)
                {
                    if (userDefInfosDataHelperData?.DicUserDefInfosInfoForPage != null)
                    {
                        tabsBuilder.OpenComponent<DxTabPage>(12);
                        tabsBuilder.AddAttribute(13, "Text", ADCommercialRESX.Tab_Userdefined);
                        tabsBuilder.AddAttribute(14, "TabIconUrl", "./Images/Icons/DetailTabs/Userdefined.png");
                        tabsBuilder.AddAttribute(15, "CssClass", "tabPage");
                        tabsBuilder.AddAttribute(16, "TabIconCssClass", "tabPageIcon");
                        tabsBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(pageBuilder =>
                        {
                            pageBuilder.OpenComponent<UserDefinedTab>(18);
                            pageBuilder.AddAttribute(19, "Data", userDefInfosDataHelperData);
                            pageBuilder.AddComponentReferenceCapture(20, value => userdefinedTab = (UserDefinedTab)value);
                            pageBuilder.CloseComponent();
                        }));
                        tabsBuilder.CloseComponent();
                    }
                }
            }));
            builder.CloseComponent();
        }

        #endregion

        #region Properties

        UserDefinedTab userdefinedTab { get; set; }

        UserDefInfosDataHelperData userDefInfosDataHelperData { get; set; }

        [CascadingParameter]
        DRARIRAPopupMessageBox PopupMessageBox { get; set; }




        /// <summary>
        /// Get the page values for the UserDefFields
        /// </summary>
        /// <returns></returns>
        async Task LoadUserDefInfosData()
        {
            // Each load requests a fresh authenticated client from the factory. The data helper
            // uses that client together with the factory.
            var client =await  apiHttpClient.GetAuthenticatedClient(false);

            //
            // Load Data
            userDefInfosDataHelperData = await new UserDefInfosDataHelper().LoadData(apiHttpClient, client, TypeOfTableUserDefInfos.ServiceType, DetailDataInfo);

            // A null result or any other error code falls through without action. A null result
            // leaves userDefInfosDataHelperData null, which hides the user-defined tab.
            switch (userDefInfosDataHelperData?.ErrorCode)
            {
                case ErrorCodes.IdentificationExpired:
                    // The stored access token is removed before navigating. forceLoad true makes
                    // the browser fully reload the login redirect instead of routing on the client
                    // side.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                    break;

                case ErrorCodes.SmtpError:
                    await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
                    break;
            }
        }




        #endregion

        #region Classic Methods

        /// <summary>
        /// Called from the outside, sets the cancel option
        /// </summary>
        /// <returns></returns>
        public async Task<TypeOfCancelResult> Cancel()
        {

            // The result starts as NoDataChanged. The overview's answer replaces it, and the
            // user-defined tab is asked only when the overview returns NothingToDo. For example,
            // without an overview reference NoDataChanged is returned and the second tab is never
            // asked.
            var cancelResult = TypeOfCancelResult.NoDataChanged;

            //
            // Basic data tab
            if (serviceType_Overview != null)
            {
                cancelResult = await serviceType_Overview.Cancel();
            }
		
            
            //
            // UserDefinedTab
            if (cancelResult == TypeOfCancelResult.NothingToDo && userdefinedTab != null)
            {
                cancelResult = await userdefinedTab.Cancel();
            }

            return cancelResult;
        }

        [CascadingParameter]
        EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }


        /// <summary>
        /// Set the Store option from the outside
        /// </summary>
        /// <returns></returns>
        public async Task<TypeOfStoreResult> Store()
        {


            // Without a captured overview tab, Store reports a validation error and saves nothing.
            if (serviceType_Overview == null)
            {
                return TypeOfStoreResult.ValidateError;
            }

            var result = await serviceType_Overview.Store();


            //
            // Userdefined check
            if (result != TypeOfStoreResult.ValidateError && userdefinedTab != null)
            {
                var resultTemp = await userdefinedTab.Store(serviceType_Overview.DetailDataInfo?.PKID, false);

                if (result == TypeOfStoreResult.NothingToDo)
                {
                    result = resultTemp;
                }
            }

            // The success toast is shown only for Yes, including a Yes that came from the
            // user-defined tab.
            if (result == TypeOfStoreResult.Yes)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
            }

            return result;
        }






        /// <summary>
        /// Works off all read/write rights for the components within this box.
        /// </summary>
        public Task CheckRights()
        {
            // A null rights list leaves both flags unchanged.
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(64);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(128);


            return Task.CompletedTask;

        }
        #endregion






    }
}
