/*
 * Builds a department detail form as a DevExpress tab set, with an overview tab that is always
 * present and a user-defined fields tab. When parameters arrive, it loads the user-defined field
 * data and derives the rights flags. A shared LstNotReload list in DetailDataInfo makes that load
 * run only once for each component instance. Store and Cancel work through child components
 * captured during rendering, so they can only delegate after the first render. The user-defined
 * tab is only consulted after the overview tab passes it on.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.MasterData.Detail.Tab;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.MasterData.Detail;

public class DetailDepartment : ComponentBase, IFormDetail
{
    /// <summary>
    /// Set by the reference capture in BuildRenderTree; until then Store returns Error and Cancel
    /// returns NoCancel.
    /// </summary>
    private Department_Overview department_Overview;
    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    [Parameter]
    public bool DetailFormWithEditBtn { get; set; }


    /// <summary>
    /// Explicitly implemented interface members, so the class reads and writes them through a cast
    /// to IFormDetail.
    /// </summary>
    [CascadingParameter]
    List<int> IFormDetail.RightsList { get; set; }
    /// <summary>
    /// Filled by CheckRights and read during rendering to decide whether the user-defined tab
    /// appears.
    /// </summary>
    bool IFormDetail.Right_Readable { get; set; }
    bool IFormDetail.Right_Editable { get; set; }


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


    protected override Task OnInitializedAsync()
    {
        if (DetailDataInfo != null)
        {
            // Clears a marker left by an earlier instance of this component type, so that this new
            // instance loads its data again in OnParametersSetAsync.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name)) { DetailDataInfo.LstNotReload.Remove(this.GetType().Name); }
        }

        return base.OnInitializedAsync();
    }



    protected override async Task OnParametersSetAsync()
    {
        if (DetailDataInfo == null) { return; }
        // The rights list arrives as a cascading value; if it has not arrived yet, the load waits
        // for a later parameter update.
        if ((this as IFormDetail).RightsList == null) { return; }
        if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name)) { return; }
        // Marking the type name before loading means later parameter updates on the same instance
        // skip the load and rights check.
        DetailDataInfo.LstNotReload.Add(this.GetType().Name);


        // The load runs before the rights check, and rendering happens after this method
        // completes, so the tab decision sees both results.
        await LoadUserDefInfosData();
        await CheckRights();
    }




    #region User Defined ...............
    private UserDefinedTab userdefinedTab { get; set; }

    private UserDefInfosDataHelperData userDefInfosDataHelperData { get; set; }

    [CascadingParameter]
    DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    private async Task LoadUserDefInfosData()
    {
        // This local client hides the injected httpClient property; the loader receives both the
        // factory and this client.
        var httpClient = await apiHttpClient.GetAuthenticatedClient(false);

        userDefInfosDataHelperData = await new UserDefInfosDataHelper().LoadData(apiHttpClient, httpClient, TypeOfTableUserDefInfos.Department, DetailDataInfo);
        // A null result gives a null ErrorCode, which matches no case, and any other error codes
        // are ignored here.
        switch (userDefInfosDataHelperData?.ErrorCode)
        {
            case ErrorCodes.UnauthorizedAccess:
                // Removes the stored token from browser localStorage before the forced full-page
                // navigation to the login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
                break;
            case ErrorCodes.SqlError:
                // Relies on the cascaded popup box being present.
                await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
                break;
        }
    }

    #endregion User Defined ...............




    [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    public async Task<TypeOfStoreResult> Store()
    {
        if (department_Overview == null) { return TypeOfStoreResult.Error; }

        var isOk = await department_Overview.Store();

        // The user-defined tab is stored whenever the overview did not fail. Its result replaces
        // the overview result only when the overview returned ReportToParent. For example, Ok from
        // the overview stays Ok even if the user-defined store fails.
        if (isOk != TypeOfStoreResult.Error)
        {
            if (userdefinedTab != null)
            {
                // Passes the overview's PKID, which may be null, as the key for the user-defined
                // values.
                var userdefinedOk = await userdefinedTab.Store(department_Overview.DetailDataInfo?.PKID, false);
                // Wenn Speichern vom User Defined Error ist dann wird auch das Speichern entsprechend gewertet
                if (isOk == TypeOfStoreResult.ReportToParent) { isOk = userdefinedOk; }
            }
        }


        // The success toast appears only for a final Ok, so it does not appear for a
        // ReportToParent result or an error.
        if (isOk == TypeOfStoreResult.Ok)
        {
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
        }

        return isOk;
    }
    public async Task<TypeOfCancelResult> Cancel()
    {
        if (department_Overview == null) { return TypeOfCancelResult.NoCancel; }

        var isOk = await department_Overview.Cancel();

        // As with Store, the user-defined tab decides the result only when the overview hands the
        // decision up.
        if (isOk == TypeOfCancelResult.ReportToParent)
        {
            if (userdefinedTab != null) { isOk = await userdefinedTab.Cancel(); }
        }

        return isOk;
    }



    public Task CheckRights()
    {
        if ((this as IFormDetail).RightsList is null) { return Task.CompletedTask; }
        (this as IFormDetail).Right_Editable = (this as IFormDetail).RightsList.Contains(50);
        (this as IFormDetail).Right_Readable = (this as IFormDetail).RightsList.Contains(122);
        return Task.CompletedTask;
    }



    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxTabs>(0);
        builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
        // With AllTabs, every tab's content is rendered, so both child references get captured
        // even when their tab is not selected.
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
                page.OpenComponent<Department_Overview>(10);
                page.AddComponentParameter(11, "DetailDataInfo", DetailDataInfo);
                page.AddComponentParameter(12, "DetailFormWithEditBtn", DetailFormWithEditBtn);
                // This capture is the only place department_Overview is assigned.
                page.AddComponentReferenceCapture(13, value => department_Overview = (Department_Overview)value);
                page.CloseComponent();
            }));
            tabs.CloseComponent();

            if ((this as IFormDetail).Right_Readable)
            {
                // Without loaded user-defined data there is no tab to show, even for a user who
                // has the readable right.
                if (userDefInfosDataHelperData?.DicUserDefInfosInfoForPage != null)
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
                        // Supplies the reference that Store and Cancel use to reach the
                        // user-defined tab.
                        page.AddComponentReferenceCapture(23, value => userdefinedTab = (UserDefinedTab)value);
                        page.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }
            }
        }));
        builder.CloseComponent();
    }
}
