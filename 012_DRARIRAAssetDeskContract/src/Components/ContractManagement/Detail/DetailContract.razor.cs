/*
 * Shows a contract's detail form as a set of tabs: overview, assignments, user-defined fields and
 * user-role rights. The page assembles the tabs and forwards Cancel and Store to each tab it
 * holds. Rights from the cascaded RightsList decide whether the form is read-only and whether the
 * last two tabs appear. The first parameter set after initialization loads the user-defined field
 * data, and a marker in the shared DetailDataInfo.LstNotReload list stops later parameter sets
 * from loading it again. Tab component references are captured during rendering, so Cancel and
 * Store skip any tab that has not been rendered.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Orga.Detail.Tab;
using DRARIRA.AssetDesk.UserDefFields.DetailTab;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail;

public class DetailContract : ComponentBase, IFormDetail, IFormDetailBase
{
    /// <summary>
    /// Shared form state. Its LstNotReload list is read and changed by this component, keyed by its
    /// type name.
    /// </summary>
    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    /// <summary>
    /// Rights IDs supplied by an ancestor. While this is null, OnParametersSetAsync does nothing,
    /// so rights, read-only state and user-defined data stay unset.
    /// </summary>
    [CascadingParameter]
    List<int> IFormDetail.RightsList { get; set; }

    bool IFormDetail.Right_Readable { get; set; }

    bool IFormDetail.Right_Editable { get; set; }
    /// <summary>
    /// Stays null until the first full OnParametersSetAsync pass, and is passed as null to the tabs
    /// until then.
    /// </summary>
    private bool? IsReadOnly { get; set; }

    #region - private var

    /// <summary>
    /// Filled by reference capture in BuildRenderTree. The overview tab is also the source of
    /// ContractInfo for the assignments tab and of the PKID used when storing user-defined fields.
    /// </summary>
    private Tab.Contract_Overview contract_Overview { get; set; }
    private Tab.Contract_Assignments contract_Assignments { get; set; }

    #endregion


    protected override Task OnInitializedAsync()
    {
        // Removing the type-name marker at initialization lets the next OnParametersSetAsync run
        // its full load, even if an earlier instance left the marker in the shared list.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
        }

        return base.OnInitializedAsync();
    }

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
        // The marker is added before any await, so another parameter set arriving while the load
        // runs returns here instead of loading twice.
        if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            return;
        }
        DetailDataInfo.LstNotReload.Add(this.GetType().Name);

        await CheckRights();

        // The form is read-only if the edit right is missing, or demo mode is on, or the form is
        // read-only by its settings. Any one of these is enough.
        IsReadOnly = !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode || DetailDataInfo.OnlyRightRead;

        await LoadUserDefInfosData();
    }

    UserDefinedTab userdefinedTab { get; set; }
    UserDefInfosDataHelperData userDefInfosDataHelperData { get; set; }

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>
    /// Loads the user-defined field data for contract tables into userDefInfosDataHelperData.
    /// Whether the user-defined tab appears depends on that data. A null result matches no case, so
    /// it is ignored.
    /// </summary>
    private async Task LoadUserDefInfosData()
    {
        // This local httpClient hides the injected property of the same name inside this method.
        var httpClient = await apiHttpClient.GetAuthenticatedClient();
        userDefInfosDataHelperData = await new DRARIRA.AssetDesk.UserDefFields.DetailTab.UserDefInfosDataHelper().LoadData(apiHttpClient, httpClient, TypeOfTableUserDefInfos.Contract, DetailDataInfo);
        switch (userDefInfosDataHelperData?.ErrorCode)
        {
            case ErrorCodes.AuthorizationError:
                // An authorization error deletes the stored access token and then forces a full
                // page reload to the login redirect route. No error message is shown.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
                return;
            case ErrorCodes.Exception:
                // Unlike the authorization error, the data loaded so far is kept here. The tab can
                // still render if its dictionary is set.
                await PopupMessageBox.ShowError(userDefInfosDataHelperData.ResponseMessageTask, userDefInfosDataHelperData.ErrorMessage);
                break;
        }

        return;
    }

    #region - for user rights

    Orga.Detail.Tab.AbstractRight_UserRole abstractRight_UserRole { get; set; }

    #endregion

    #region - dependend classes for contractgroup

    private ContractGroupSelectListItem _contractGroupSelectListItem { get; set; }

    /// <summary>
    /// Receives the contract group chosen in the overview tab. When the assignments and rights tabs
    /// are next rendered, they read its type ID and group ID.
    /// </summary>
    private void OnContractGroupSelectItemChanged(ContractGroupSelectListItem contractGroupSelectListItem)
    {
        _contractGroupSelectListItem = contractGroupSelectListItem; //This is what is updated by the event callback.
    }

    #endregion

    /// <summary>
    /// Asks the tabs to cancel in a fixed order: overview, user-defined, rights. Each later tab is
    /// tried only while every result so far is NothingToDo. The assignments tab is never asked. If
    /// the overview tab was never captured, the result is ActionFailed and no other tab is tried.
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel()
    {
        var retval = TypeOfCancelResult.ActionFailed;

        if (contract_Overview != null)
        {
            retval = await contract_Overview.Cancel();
        }

        if (retval == TypeOfCancelResult.NothingToDo && userdefinedTab != null)
        {
            retval = await userdefinedTab.Cancel();
        }

        if (retval == TypeOfCancelResult.NothingToDo && abstractRight_UserRole != null)
        {
            retval = await abstractRight_UserRole.Cancel();
        }

        return retval;
    }

    #region - store data

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// Tabs are stored in a fixed order: overview, assignments, user-defined, rights. An
    /// ActionFailed result stops all later tabs. Otherwise the first result other than NothingToDo
    /// is kept, except that a failed rights tab is always reported. Example: overview returns
    /// SomeDataChanged and assignments returns ActionFailed. The result stays SomeDataChanged, and
    /// the remaining tabs are still stored.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        // The overview tab must exist before anything is stored. Without it, the other tabs are
        // not stored either.
        if (contract_Overview == null)
        {
            return TypeOfStoreResult.ActionFailed;
        }

        var result = await contract_Overview.Store();

        if (result != TypeOfStoreResult.ActionFailed)
        {
            if (contract_Assignments != null)
            {
                var resultContractAssignments = await contract_Assignments.Store();

                if (result == TypeOfStoreResult.NothingToDo)
                {
                    result = resultContractAssignments;
                }
            }
        }

        if (result != TypeOfStoreResult.ActionFailed)
        {
            if (userdefinedTab != null)
            {
                // Runs after the overview store so the user-defined fields get the overview's PKID
                // as it stands after that save. The PKID may be null.
                var resultUserDefined = await userdefinedTab.Store(contract_Overview.DetailDataInfo?.PKID);

                if (result == TypeOfStoreResult.NothingToDo)
                {
                    result = resultUserDefined;
                }
            }
        }

        if (result != TypeOfStoreResult.ActionFailed)
        {
            if (abstractRight_UserRole != null)
            {
                var resultUserRoleRight = await abstractRight_UserRole.Store();

                if (result == TypeOfStoreResult.NothingToDo || resultUserRoleRight == TypeOfStoreResult.ActionFailed)
                {
                    result = resultUserRoleRight;
                }
            }
        }

        // The success toast is shown only when the final result is SomeDataChanged, not for
        // NothingToDo.
        if (result == TypeOfStoreResult.SomeDataChanged)
        {
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
        }

        return result;
    }

    #endregion

    #region - check rights

    /// <summary>
    /// Sets the edit right only if RightsList contains 102, and the read right only if it contains
    /// 101. With a null list, both rights keep their current values.
    /// </summary>
    public Task CheckRights()
    {
        if (((IFormDetail)this).RightsList == null)
        {
            return Task.CompletedTask;
        }

        ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(102);
        ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(101);

        return Task.CompletedTask;
    }

    #endregion

    #region - layout

    /// <summary>
    /// Builds the tab strip. The overview and assignments tabs are always added. The user-defined
    /// and rights tabs are added only if the read right is granted. RenderMode AllTabs renders
    /// every page, so each reference capture fills its field even for tabs that are not selected.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxTabs>(0);
        builder.AddComponentParameter(1, "SizeMode", SizeMode.Large);
        builder.AddComponentParameter(2, "RenderMode", TabsRenderMode.AllTabs);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(tabsBuilder =>
        {
            tabsBuilder.OpenComponent<DxTabPage>(4);
            tabsBuilder.AddComponentParameter(5, "Text", ADContractRESX.ContractData);
            tabsBuilder.AddComponentParameter(6, "TabIconUrl", "./Images/Icons/DetailTabs/Overview.png");
            tabsBuilder.AddComponentParameter(7, "CssClass", "tabPage");
            tabsBuilder.AddComponentParameter(8, "TabIconCssClass", "tabPageIcon");
            tabsBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(pageBuilder =>
            {
                pageBuilder.OpenElement(10, "div");
                pageBuilder.AddAttribute(11, "class", "my-2");
                pageBuilder.OpenComponent<Tab.Contract_Overview>(12);
                pageBuilder.AddComponentParameter(13, "DetailDataInfo", DetailDataInfo);
                pageBuilder.AddComponentParameter(14, "OnContractGroupSelectItemChanged", new Action<ContractGroupSelectListItem>(OnContractGroupSelectItemChanged));
                pageBuilder.AddComponentReferenceCapture(15, reference => contract_Overview = (Tab.Contract_Overview)reference);
                pageBuilder.CloseComponent();
                pageBuilder.CloseElement();
            }));
            tabsBuilder.CloseComponent();

            tabsBuilder.OpenComponent<DxTabPage>(17);
            tabsBuilder.AddComponentParameter(18, "Text", ADContractRESX.Assignments);
            tabsBuilder.AddComponentParameter(19, "TabIconUrl", "./Images/Icons/DetailTabs/Assignments.png");
            tabsBuilder.AddComponentParameter(20, "CssClass", "tabPage");
            tabsBuilder.AddComponentParameter(21, "TabIconCssClass", "tabPageIcon");
            tabsBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(pageBuilder =>
            {
                // These values are read each time this page fragment renders. A changed contract
                // group or overview data reaches the assignments tab only on a later render.
                int? contractGroupTypeId = _contractGroupSelectListItem?.ContractGroupTypeID;
                ContractIOModel contractInfo = contract_Overview?.ContractInfo;

                pageBuilder.OpenElement(23, "div");
                pageBuilder.AddAttribute(24, "class", "my-2");
                pageBuilder.OpenComponent<Tab.Contract_Assignments>(25);
                pageBuilder.AddComponentParameter(26, "DetailDataInfo", DetailDataInfo);
                pageBuilder.AddComponentParameter(27, "ContractGroupTypeID", contractGroupTypeId);
                pageBuilder.AddComponentParameter(28, "IsReadOnly", IsReadOnly);
                pageBuilder.AddComponentParameter(29, "ContractInfo", contractInfo);
                pageBuilder.AddComponentReferenceCapture(30, reference => contract_Assignments = (Tab.Contract_Assignments)reference);
                pageBuilder.CloseComponent();
                pageBuilder.CloseElement();
            }));
            tabsBuilder.CloseComponent();

            // Without the read right, the remaining tabs are not built. userdefinedTab and
            // abstractRight_UserRole then stay unset, so Cancel and Store pass over them.
            if (!((IFormDetail)this).Right_Readable)
            {
                return;
            }

            // The user-defined tab needs loaded page data. It is left out while the load has not
            // finished, has failed, or returned no dictionary.
            if (userDefInfosDataHelperData?.DicUserDefInfosInfoForPage != null)
            {
                tabsBuilder.OpenComponent<DxTabPage>(31);
                tabsBuilder.AddComponentParameter(32, "Text", ADContractRESX.TabUserDefined);
                tabsBuilder.AddComponentParameter(33, "TabIconUrl", "./Images/Icons/DetailTabs/Userdefined.png");
                tabsBuilder.AddComponentParameter(34, "CssClass", "tabPage");
                tabsBuilder.AddComponentParameter(35, "TabIconCssClass", "tabPageIcon");
                tabsBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(pageBuilder =>
                {
                    pageBuilder.OpenElement(37, "div");
                    pageBuilder.AddAttribute(38, "class", "my-2");
                    // The fixed height relative to the viewport makes long user-defined field
                    // lists scroll inside the tab instead of stretching the page.
                    pageBuilder.AddAttribute(39, "style", "height: calc(100vh - 39rem) !important; overflow:auto; ");
                    pageBuilder.OpenComponent<UserDefinedTab>(40);
                    pageBuilder.AddComponentParameter(41, "IsReadOnly", IsReadOnly);
                    pageBuilder.AddComponentParameter(42, "Data", userDefInfosDataHelperData);
                    pageBuilder.AddComponentReferenceCapture(43, reference => userdefinedTab = (UserDefinedTab)reference);
                    pageBuilder.CloseComponent();
                    pageBuilder.CloseElement();
                }));
                tabsBuilder.CloseComponent();
            }

            tabsBuilder.OpenComponent<DxTabPage>(44);
            tabsBuilder.AddComponentParameter(45, "Text", ADContractRESX.Right);
            tabsBuilder.AddComponentParameter(46, "TabIconUrl", "./Images/Icons/DetailTabs/UserRole.png");
            tabsBuilder.AddComponentParameter(47, "CssClass", "tabPage");
            tabsBuilder.AddComponentParameter(48, "TabIconCssClass", "tabPageIcon");
            tabsBuilder.AddAttribute(49, "ChildContent", (RenderFragment)(pageBuilder =>
            {
                // The contract is the subject of the rights, and its selected contract group is
                // the parent. With no group selected, the parent ID is passed as null.
                long? parentAbstractRefId = _contractGroupSelectListItem?.ContractGroupID;
                TypeOfUserRoleToAbstract? abstractRefType = TypeOfUserRoleToAbstract.Contract;
                TypeOfUserRoleToAbstract? parentAbstractRefType = TypeOfUserRoleToAbstract.ContractGroup;

                pageBuilder.OpenElement(50, "div");
                pageBuilder.AddAttribute(51, "class", "my-2");
                pageBuilder.OpenComponent<Orga.Detail.Tab.AbstractRight_UserRole>(52);
                pageBuilder.AddComponentParameter(53, "DetailDataInfo", DetailDataInfo);
                pageBuilder.AddComponentParameter(54, "IsReadOnly", IsReadOnly);
                pageBuilder.AddComponentParameter(55, "AbstractRefType", abstractRefType);
                pageBuilder.AddComponentParameter(56, "ParentAbstractRefID", parentAbstractRefId);
                pageBuilder.AddComponentParameter(57, "ParentAbstractRefType", parentAbstractRefType);
                pageBuilder.AddComponentReferenceCapture(58, reference => abstractRight_UserRole = (Orga.Detail.Tab.AbstractRight_UserRole)reference);
                pageBuilder.CloseComponent();
                pageBuilder.CloseElement();
            }));
            tabsBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // Emitted after the tab strip so it applies to every DevExpress row on the page,
        // overriding their display value.
        builder.AddMarkupContent(60, "<style>\r\n    .dxbl-row {\r\n        display: inherit !important;\r\n    }\r\n\r\n</style>");
    }

    #endregion

    #region - services

    /// <summary>
    /// Injected services. Only the navigation manager, the JS runtime and the API client factory
    /// are used in this file.
    /// </summary>
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private SaleTaxHelper SaleTaxClassic { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }
    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    #endregion
}
