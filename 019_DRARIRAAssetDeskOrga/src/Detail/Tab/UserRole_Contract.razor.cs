/*
 * Shows the contract groups and contracts as a two-level tree of rights for one user role, lets
 * the user change each right with a combo box, and saves the changes. OnInitializedAsync fills the
 * combo item lists. OnParametersSetAsync works out edit rights and the read-only state, then
 * reloads through GenerateData only when a new UserRoles collection arrives or the component is
 * not yet marked in LstNotReload. GenerateData builds the tree nodes with AddNodeTreeData and
 * keeps a list of exception records for every node with an explicit right, plus deep-cloned
 * snapshots of both. OnContractRightValueChanged edits the tree rows and the exception list in
 * place, Store sends the exception list when it differs from its snapshot, and Cancel compares the
 * tree against its snapshot.
 */
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Orga.Enums;
using DRARIRA.AssetDesk.Orga.Resources;
using UserRoleToAbstractTypeEnum = DRARIRA.AssetDesk.API.Core.Enums.TypeOfUserRoleToAbstract;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab;

public class UserRole_Contract : ComponentBase, IFormDetail
{
    #region Properties
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Group rows can only be hidden, read or written, so this list has no Inherited entry; group
    /// rows with no stored right show WriteRight.
    /// </summary>
    private List<RightTypeCombo> ContractRightCombo_Parent = new List<RightTypeCombo>();
    /// <summary>
    /// Contract rows also offer Inherited, which is what a contract with no stored right shows.
    /// </summary>
    private List<RightTypeCombo> ContractRightCombo_Child = new List<RightTypeCombo>();
    [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
    /// <summary>
    /// Starts read-only so that combo boxes rendered before OnParametersSetAsync has run cannot be
    /// edited.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;
    bool IFormDetail.Right_Readable { get; set; }
    bool IFormDetail.Right_Editable { get; set; }
    [Parameter] public bool IsSystemRole { get; set; }

    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
    [Parameter] public IEnumerable<UserRoleIOModel> UserRoles { get; set; }
    /// <summary>
    /// Holds the last UserRoles reference seen, so a reload happens only when the parent passes a
    /// different collection instance.
    /// </summary>
    private IEnumerable<UserRoleIOModel> UserRolesBefore { get; set; }
    protected string errorMessage;
    /// <summary>
    /// Set by GenerateData and copied into new exception records; 0 when no id could be found.
    /// </summary>
    private long? userRoleID;
    #endregion Properties
    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    record RightTypeCombo(int? value, string displayText);

    /// <summary>
    /// Records of rights that differ from the default, grouped by reference type and reference id;
    /// entries set back to the default are kept and flagged IsDeleted instead of being removed.
    /// </summary>
    private List<UserRoleToAbstractIOModel> exceptionRoleRightsToContract = new List<UserRoleToAbstractIOModel>();
    /// <summary>
    /// Snapshot taken right after loading; Store compares it with the live list to decide whether
    /// anything must be sent.
    /// </summary>
    private List<UserRoleToAbstractIOModel> exceptionRoleRightsToContractOriginal = new List<UserRoleToAbstractIOModel>();
    private List<ContractTreeData> TreeListData { get; set; }
    /// <summary>
    /// Deep copy of the tree after loading, used by Cancel to detect unsaved edits.
    /// </summary>
    private List<ContractTreeData> TreeListDataOriginal { get; set; }
    private bool ShowBtnEdit { get; set; }

    protected override async Task OnInitializedAsync()
    {
        if (this.DetailDataInfo != null)
        {
            // Clears this component's mark so the first parameter set after creation always loads
            // data, even if an earlier instance left the mark behind.
            if (this.DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                this.DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
        }

        // Parent and child lists share their first three entries; only the child list gets
        // Inherited below.
        ContractRightCombo_Parent.Add(new RightTypeCombo((int)ContractRightTypeEnum.EmptyRight, ADOrgaRESX.Hide));
        ContractRightCombo_Parent.Add(new RightTypeCombo((int)ContractRightTypeEnum.ReadRight, ADOrgaRESX.Read));
        ContractRightCombo_Parent.Add(new RightTypeCombo((int)ContractRightTypeEnum.WriteRight, ADOrgaRESX.Write));

        ContractRightCombo_Child.Add(new RightTypeCombo((int)ContractRightTypeEnum.EmptyRight, ADOrgaRESX.Hide));
        ContractRightCombo_Child.Add(new RightTypeCombo((int)ContractRightTypeEnum.ReadRight, ADOrgaRESX.Read));
        ContractRightCombo_Child.Add(new RightTypeCombo((int)ContractRightTypeEnum.WriteRight, ADOrgaRESX.Write));
        ContractRightCombo_Child.Add(new RightTypeCombo((int)ContractRightTypeEnum.Inherited, ADOrgaRESX.Inherited));

        await base.OnInitializedAsync();
    }
    #region SetParam

    protected override async Task OnParametersSetAsync()
    {
        try
        {
            // Nothing is computed until both the detail info and the cascaded rights list are
            // present; the method runs again when they arrive.
            if (this.DetailDataInfo == null) return;
            if ((this as IFormDetail).RightsList == null) return;

            await CheckRights();
            // System roles are always read-only; other roles are read-only when the user lacks the
            // edit right or demo mode is on.
            if (!this.IsSystemRole)
                this.IsReadOnly = !(this as IFormDetail).Right_Editable | this.DetailDataInfo.DemoMode;
            else
                this.IsReadOnly = true;

            // Reference comparison: a new UserRoles instance always forces a reload, while the
            // same instance skips it once this component has been marked as loaded.
            if (UserRoles != UserRolesBefore)
            {
                UserRolesBefore = UserRoles;
            }
            else if (this.DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                return;
            }

            // Marks this component as loaded so later parameter updates with the same UserRoles do
            // not refetch the tree and discard the user's edits.
            if (!this.DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                this.DetailDataInfo.LstNotReload.Add(GetType().Name);
            }

            this.ShowBtnEdit = !this.DetailDataInfo.DemoMode;

            await CheckRights();
            var data = await GenerateData();

            // A null result becomes an empty list, so the tree and Cancel never work on null.
            this.TreeListData = data ?? new List<ContractTreeData>();
            // The snapshot is made after the null check so Cancel compares two lists of the same
            // shape.
            this.TreeListDataOriginal = this.TreeListData.DeepClone() ?? new List<ContractTreeData>();
        }
        catch (Exception e)
        {
            // Errors are logged and swallowed; the tree keeps whatever data it had before.
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(e);
        }
    }

    private async Task<List<ContractTreeData>> GenerateData()
    {
        // In the user admin context the role id is taken from the first entry of UserRoles;
        // otherwise the detail's primary key is the role id. Both fall back to 0.
        if (this.DetailDataInfo?.PKName == "UserAdminID")
        {
            this.userRoleID = this.UserRoles?.Select(x => x.UserRoleID).FirstOrDefault() ?? 0;
        }
        else
        {
            this.userRoleID = this.DetailDataInfo?.PKID ?? 0;
        }

        try
        {
            var httpClient = await apiHttpClient.GetAuthenticatedClient();

            // The request task is not awaited here; GetFromJsonAsync awaits and parses it, and the
            // same task is passed to ShowError on failure.
            var response = httpClient.GetAsync($"UserRoleToAbstract/GetContractRightByRole/{this.userRoleID}");

            JsonResponse<List<ContractTreeData>> res = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<ContractTreeData>>>(response);

            List<ContractTreeData> retVal = new List<ContractTreeData>();
            if (res?.IsSuccess == true && res.Data != null)
            {
                var lstQuery = res.Data ?? new List<ContractTreeData>();
                // Null keys sort before any string, so group rows come first; AddNodeTreeData
                // depends on this to find a child's parent already in the list.
                lstQuery = lstQuery.OrderBy(x => x.PARENTKEY).ToList();

                // Rebuilt from scratch on every load, so exception records from an earlier role
                // are dropped.
                this.exceptionRoleRightsToContract = new List<UserRoleToAbstractIOModel>();
                foreach (var info in lstQuery)
                {
                    // when parent
                    if (info.PARENTKEY == null)
                    {
                        // change to local name, short name
                        info.Caption = DBLocalizationData.GetValue("ContractGroup", "ShortName", info.ContractGroupID, info.Caption);
                    }


                    // Only rows that carry an explicit right from the server become exception
                    // records: group rows keyed by ContractGroupID with type ContractGroup,
                    // contract rows keyed by ContractID with type Contract.
                    if (info.PARENTKEY == null && info.AbstractRight != null)
                    {
                        this.exceptionRoleRightsToContract.Add(new UserRoleToAbstractIOModel()
                        {
                            AbstractRefID = info.ContractGroupID,
                            AbstractRefType = (int)UserRoleToAbstractTypeEnum.ContractGroup,
                            AbstractRight = info.AbstractRight ?? (int)ContractRightTypeEnum.WriteRight,
                            UserRoleID = (int)(this.userRoleID.HasValue ? this.userRoleID.Value : 0)
                        });
                    }

                    if (info.PARENTKEY != null && info.AbstractRight != null)
                    {
                        this.exceptionRoleRightsToContract.Add(new UserRoleToAbstractIOModel()
                        {
                            AbstractRefID = info.ContractID,
                            AbstractRefType = (int)UserRoleToAbstractTypeEnum.Contract,
                            AbstractRight = info.AbstractRight ?? (int)ContractRightTypeEnum.Inherited,
                            UserRoleID = (int)(this.userRoleID.HasValue ? this.userRoleID.Value : 0)
                        });
                    }

                    AddNodeTreeData(retVal, info.Caption ?? "", info.MASTERKEY, info.AbstractRight, info.ContractGroupID, info.ContractID, info.PARENTKEY, info.InventoryNo, info.ContractNo);


                }
                // Taken after the loop, so Store sees no change until the user edits a right.
                this.exceptionRoleRightsToContractOriginal = this.exceptionRoleRightsToContract.DeepClone() ?? new List<UserRoleToAbstractIOModel>();
            }
            else if (res != null && res.ErrorCode == ErrorCodes.Unauthorized)
            {
                // On Unauthorized the stored token is removed and a full page load goes to the
                // login route; the returned tree is empty.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                // Any other failure leaves an empty, read-only tree and shows the server message.
                this.ShowBtnEdit = this.DetailDataInfo != null && !this.DetailDataInfo.DemoMode;
                this.IsReadOnly = true;
                // error with data GetContractRightByRole
                await PopupMessageBox.ShowError(response, res?.Message);
            }

            return retVal;
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            // A thrown error also gives an empty tree, but unlike the failure branch it does not
            // change IsReadOnly.
            return new List<ContractTreeData>();
        }
    }

    /// <summary>
    /// Adds one tree row and applies the defaults. A stored right makes the row bold and also bolds
    /// its parent; a missing right becomes WriteRight for a group row or Inherited for a contract
    /// row, and the row keeps the medium weight. Example: a contract with ReadRight under parent
    /// key "G1" adds a bold row and turns the G1 row bold.
    /// </summary>
    private string AddNodeTreeData(List<ContractTreeData> data, string caption, string MASTERKEY, int? AbstractRight, int ContractGroupID, int ContractID, string? PARENTKEY = null, string? InventoryNo = null, string? ContractNo = null, string? cssClass = "font-medium")
    {
        if (AbstractRight != null)
        {
            cssClass = "font-semibold";
            if (PARENTKEY != null)
            {
                // Finds the parent only if it was added earlier, which the PARENTKEY ordering in
                // GenerateData ensures.
                var parent = data.Where(x => x.MASTERKEY == PARENTKEY).FirstOrDefault();
                if (parent != null)
                {
                    parent.CssClass = "font-semibold";
                }
            }
        }
        else
        {
            if (PARENTKEY == null)
            {
                AbstractRight = (int)ContractRightTypeEnum.WriteRight;
            }
            else
            {
                AbstractRight = (int)ContractRightTypeEnum.Inherited;
            }
        }

        ContractTreeData node = new ContractTreeData()
        {
            Caption = caption,
            MASTERKEY = MASTERKEY,
            PARENTKEY = PARENTKEY,
            ContractID = ContractID,
            ContractGroupID = ContractGroupID,
            ContractNo = ContractNo,
            InventoryNo = InventoryNo,
            AbstractRight = AbstractRight,
            CssClass = cssClass,
        };
        data.Add(node);
        // Returns the key of the new row.
        return node.MASTERKEY;
    }

    #endregion SetParam
    [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
    /// <summary>
    /// Tree rows are edited in place by OnContractRightValueChanged, so comparing them with the
    /// snapshot shows unsaved right changes.
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel()
    {
        return await this.EditFormWarningDataChanged.CheckForDataChangedAsync(this.TreeListData, this.TreeListDataOriginal);
    }

    /// <summary>
    /// Both the read right and the edit right depend on the single UserAdmin entry in the rights
    /// list.
    /// </summary>
    public Task CheckRights()
    {
        if ((this as IFormDetail).RightsList == null) return Task.CompletedTask;
        (this as IFormDetail).Right_Editable = (this as IFormDetail).RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);
        (this as IFormDetail).Right_Readable = (this as IFormDetail).RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Keeps the exception list in line with one combo change and then restyles the row. An
    /// existing record takes the new value and is flagged IsDeleted when the value equals the
    /// default (WriteRight for a group, Inherited for a contract). A new record is added only for a
    /// value other than the default. Example: setting a contract to ReadRight adds a Contract
    /// record; setting it back to Inherited flags that record IsDeleted.
    /// </summary>
    private void OnContractRightValueChanged(int? value, ContractTreeData info)
    {
        // This starting instance is replaced by the lookup in both branches below.
        UserRoleToAbstractIOModel? existInfo = new UserRoleToAbstractIOModel();

        // change right of parent
        if (info?.PARENTKEY == null)
        {
            existInfo = this.exceptionRoleRightsToContract.Where(x => x.AbstractRefID == info?.ContractGroupID && x.AbstractRefType == (int)UserRoleToAbstractTypeEnum.ContractGroup).FirstOrDefault();
        }
        // change right of child
        else
        {
            existInfo = this.exceptionRoleRightsToContract.Where(x => x.AbstractRefID == info?.ContractID && x.AbstractRefType == (int)UserRoleToAbstractTypeEnum.Contract).FirstOrDefault();
        }

        if (value != null)
        {
            if (existInfo != null)
            {
                // IsDeleted is reset first, so a record that was flagged earlier becomes active
                // again when a value other than the default is chosen.
                existInfo.AbstractRight = (int)value;
                existInfo.IsDeleted = false;
                if (info?.PARENTKEY == null && value == (int)ContractRightTypeEnum.WriteRight)
                {
                    existInfo.IsDeleted = true;
                }
                else if (info?.PARENTKEY != null && value == (int)ContractRightTypeEnum.Inherited)
                {
                    existInfo.IsDeleted = true;
                }
            }
            else if ((info?.PARENTKEY == null && value != (int)ContractRightTypeEnum.WriteRight) || (info?.PARENTKEY != null && value != (int)ContractRightTypeEnum.Inherited))
            {
                // if this record doesn't have <UserRoleToAbstractIOModel> so add new record
                this.exceptionRoleRightsToContract.Add(new UserRoleToAbstractIOModel()
                {
                    AbstractRight = (int)value,
                    AbstractRefType = info?.PARENTKEY == null ? (int)UserRoleToAbstractTypeEnum.ContractGroup : (int)UserRoleToAbstractTypeEnum.Contract,
                    AbstractRefID = info != null && info.PARENTKEY == null ? info.ContractGroupID : info != null ? info.ContractID : 0,
                    UserRoleID = (int)(this.userRoleID.HasValue ? this.userRoleID.Value : 0)
                });
            }
        }

        // The tree row itself is always updated, even for a null value, which leaves the exception
        // list unchanged.
        if (info != null)
        {
            info.AbstractRight = value;
            if (info.PARENTKEY == null)
            {
                // Group rows are bold whenever they differ from their WriteRight default.
                if (value != ((int)ContractRightTypeEnum.WriteRight))
                {
                    info.CssClass = "font-semibold";
                }
                else
                {
                    info.CssClass = "font-medium";
                }
            }
            else
            {
                // The parent row is found again so its bold state can follow the children.
                var parent = TreeListData?.Where(x => x.MASTERKEY == info.PARENTKEY).FirstOrDefault();
                if (value != (int)ContractRightTypeEnum.Inherited)
                {
                    info.CssClass = "font-semibold";
                    if (parent != null)
                    {
                        parent.CssClass = "font-semibold";
                    }
                }
                else
                {
                    info.CssClass = "font-medium";
                    if (parent != null)
                    {
                        // if parent has child with right
                        var exist = this.TreeListData?.Where(x => x.PARENTKEY == parent.MASTERKEY && x.AbstractRight != (int)ContractRightTypeEnum.Inherited).ToList();

                        // The parent also stays bold when its own right is not WriteRight.
                        if (exist?.Count > 0 || parent.AbstractRight != (int)ContractRightTypeEnum.WriteRight)
                        {
                            parent.CssClass = "font-semibold";
                        }
                        else
                        {
                            parent.CssClass = "font-medium";
                        }
                    }
                }
            }
        }
    }


    public async Task<TypeOfStoreResult> Store()
    {
        errorMessage = string.Empty;
        // check if there is any change
        bool check = DataIsChangedHelper.HasPropItemChanged(this.exceptionRoleRightsToContract, this.exceptionRoleRightsToContractOriginal);
        if (!check)
        {
            return TypeOfStoreResult.StoreNothing;
        }

        var httpClient = await apiHttpClient.GetAuthenticatedClient();

        // Every record is stamped with the detail's primary key rather than the userRoleID field;
        // a null DetailDataInfo converts to 0.
        foreach (var item in this.exceptionRoleRightsToContract)
        {
            item.UserRoleID = Convert.ToInt32(this.DetailDataInfo?.PKID);
        }
        // The whole list is sent, including unchanged records and those flagged IsDeleted.
        var inputModel = new UserRoleToAbstractTransferModel()
        {
            LstUserRoleToAbstractInfo = this.exceptionRoleRightsToContract
        };

        var response = httpClient.PutAsJsonAsync("UserRoleToAbstract/SetAbstrRightToUserRole", inputModel);

        JsonResponse res = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

        if (res?.IsSuccess == true)
        {
            // Success closes the edit form; the local snapshots are not refreshed here.
            return TypeOfStoreResult.CloseEditFormAfterStore;
        }
        else if (res != null && res.ErrorCode == ErrorCodes.Unauthorized)
        {
            // Same handling as in GenerateData for an expired session, and the form stays open.
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            return TypeOfStoreResult.DoNotCloseEditFormAfterStore;
        }
        else
        {
            // Other failures show the server message and keep the form open so the edits are not
            // lost.
            await PopupMessageBox.ShowError(response, res?.Message);
            return TypeOfStoreResult.DoNotCloseEditFormAfterStore;
        }
    }

    /// <summary>
    /// Builds the markup by hand: a scrolling div with a DevExpress tree list whose hierarchy comes
    /// from MASTERKEY and PARENTKEY. The sequence numbers are fixed constants, as Blazor's diffing
    /// needs.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "height: calc(100vh - 40rem) !important; overflow: auto");
        builder.OpenComponent<DxTreeList>(2);
        builder.AddComponentParameter(3, "Data", this.TreeListData);
        builder.AddComponentParameter(4, "KeyFieldName", "MASTERKEY");
        builder.AddComponentParameter(5, "ParentKeyFieldName", "PARENTKEY");
        builder.AddComponentParameter(6, "AutoExpandAllNodes", false);
        builder.AddComponentParameter(7, "FilterMenuButtonDisplayMode", TreeListFilterMenuButtonDisplayMode.Always);
        builder.AddComponentParameter(8, "VirtualScrollingEnabled", true);
        builder.AddComponentParameter(9, "ShowFilterRow", false);
        builder.AddComponentParameter(10, "HighlightRowOnHover", true);
        builder.AddComponentParameter(11, "ColumnResizeMode", TreeListColumnResizeMode.NextColumn);
        builder.AddComponentParameter(12, "TextWrapEnabled", false);
        builder.AddComponentParameter(13, "CssClass", "max-h-480");
        // The columns are passed as a render fragment; the right column is the only one with a
        // custom cell template.
        builder.AddAttribute(14, "Columns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<DxTreeListDataColumn>(15);
            columns.AddComponentParameter(16, "FieldName", "Caption");
            columns.AddComponentParameter(17, "Caption", RightRESX.Caption);
            columns.AddComponentParameter(18, "ReadOnly", true);
            columns.CloseComponent();

            columns.OpenComponent<DxTreeListDataColumn>(20);
            columns.AddComponentParameter(21, "FieldName", "InventoryNo");
            columns.AddComponentParameter(22, "Caption", RightRESX.InternalNumber);
            columns.CloseComponent();

            columns.OpenComponent<DxTreeListDataColumn>(24);
            columns.AddComponentParameter(25, "FieldName", "ContractNo");
            columns.AddComponentParameter(26, "Caption", RightRESX.ContractNumber);
            columns.CloseComponent();

            columns.OpenComponent<DxTreeListDataColumn>(28);
            columns.AddComponentParameter(29, "FieldName", "AbstractRight");
            columns.AddComponentParameter(30, "Caption", RightRESX.NodeType_Right);
            columns.AddComponentParameter(31, "ReadOnly", true);
            columns.AddComponentParameter(32, "FilterMenuButtonDisplayMode", TreeListFilterMenuButtonDisplayMode.Never);
            // Renders a combo box instead of the raw number; group rows get the list without
            // Inherited and contract rows the list with it.
            columns.AddAttribute(33, "CellDisplayTemplate", (RenderFragment<TreeListDataColumnCellDisplayTemplateContext>)(context => cell =>
            {
                if (context.DataItem is ContractTreeData row)
                {
                    if (row.PARENTKEY == null)
                    {
                        BuildRightComboBox(cell, 34, ContractRightCombo_Parent, row);
                    }
                    else
                    {
                        BuildRightComboBox(cell, 44, ContractRightCombo_Child, row);
                    }
                }
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        // Markup added after the div that widens grid header and action cells and sets the height
        // of text editors.
        builder.AddMarkupContent(55, "<style>\r\n    .dxbl-grid-header, .dxbl-grid-action {\r\n        width: 7rem !important\r\n    }\r\n\r\n    .dxbl-text-edit{\r\n        height: 2.5rem !important;\r\n    }\r\n</style>");
    }

    /// <summary>
    /// Renders one right combo box for a row. OpenRegion gives the combo its own sequence numbers,
    /// so the inner 0 to 9 cannot clash with the outer 34 and 44. Its ValueChanged handler sends
    /// the new value and the captured row to OnContractRightValueChanged, and IsReadOnly disables
    /// it.
    /// </summary>
    private void BuildRightComboBox(RenderTreeBuilder builder, int sequence, List<RightTypeCombo> items, ContractTreeData row)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRAComboBox<RightTypeCombo, int?>>(0);
        builder.AddComponentParameter(1, "Data", items);
        builder.AddComponentParameter(2, "Value", row.AbstractRight);
        builder.AddComponentParameter(3, "ValueExpression", (Expression<Func<int?>>)(() => row.AbstractRight));
        builder.AddComponentParameter(4, "ValueFieldName", "value");
        builder.AddComponentParameter(5, "TextFieldName", "displayText");
        builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => OnContractRightValueChanged(value, row)));
        builder.AddComponentParameter(7, "AllowUserInput", false);
        // The bold or medium class set by AddNodeTreeData and OnContractRightValueChanged is
        // applied here, and the next render picks up any change.
        builder.AddComponentParameter(8, "CssClass", row.CssClass);
        builder.AddComponentParameter(9, "ReadOnly", this.IsReadOnly);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
