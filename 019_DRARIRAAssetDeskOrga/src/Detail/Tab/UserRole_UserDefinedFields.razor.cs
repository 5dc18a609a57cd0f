using System.Linq.Expressions;
using System.Net.Http.Json;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Enums;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab;

/// <summary>
/// The role's rights on the user-defined fields: the field kinds with their fields, each field Hide, Read or Write.
/// A right is a UserRoleToAbstract row of type 8 on the field (UserDefInfosSettingID); a field without one is written,
/// as the field lists read it (no right or 3 writes, 2 reads, 0 hides).
/// </summary>
public class UserRole_UserDefinedFields : ComponentBase, IFormDetail
{
    private const int FieldRightType = 8;

    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
    bool IFormDetail.Right_Readable { get; set; }
    bool IFormDetail.Right_Editable { get; set; }
    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    [Parameter] public bool IsSystemRole { get; set; }
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

    private record RightTypeCombo(int? value, string displayText);

    private readonly List<RightTypeCombo> RightCombo =
        [new((int)ContractRightTypeEnum.EmptyRight, ADOrgaRESX.Hide), new((int)ContractRightTypeEnum.ReadRight, ADOrgaRESX.Read), new((int)ContractRightTypeEnum.WriteRight, ADOrgaRESX.Write)];

    private List<AbstractRightToFieldUserdefModel> TreeListData { get; set; } = [];
    private List<AbstractRightToFieldUserdefModel> TreeListDataOriginal { get; set; } = [];
    private bool IsReadOnly { get; set; } = true;

    protected override Task OnInitializedAsync()
    {
        DetailDataInfo?.LstNotReload.Remove(GetType().Name);
        return base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        try
        {
            if (DetailDataInfo == null || (this as IFormDetail).RightsList == null || DetailDataInfo.LstNotReload.Contains(GetType().Name))
                return;
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            await CheckRights();
            IsReadOnly = IsSystemRole || !(this as IFormDetail).Right_Editable || DetailDataInfo.DemoMode;

            var client = await apiHttpClient.GetAuthenticatedClient();
            var response = client.GetAsync($"UserRoleToAbstract/GetUserDefFieldRightByRole/{DetailDataInfo.PKID ?? 0}");
            var res = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AbstractRightToFieldUserdefModel>>>(response);
            if (res?.IsSuccess == true)
            {
                TreeListData = res.Data ?? [];
                // A field without a right of its own shows Write.
                foreach (var field in TreeListData.Where(x => x.PARENTKEY != null))
                    field.AbstractRight ??= (int)ContractRightTypeEnum.WriteRight;
                TreeListDataOriginal = TreeListData.DeepClone() ?? [];
            }
            else if (res?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                IsReadOnly = true;
                await PopupMessageBox.ShowError(response, res?.Message);
            }
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
        }
    }

    public Task CheckRights()
    {
        if ((this as IFormDetail).RightsList == null)
            return Task.CompletedTask;
        (this as IFormDetail).Right_Editable = (this as IFormDetail).RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);
        (this as IFormDetail).Right_Readable = (this as IFormDetail).RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);
        return Task.CompletedTask;
    }

    public Task<TypeOfCancelResult> Cancel() => EditFormWarningDataChanged.CheckForDataChangedAsync(TreeListData, TreeListDataOriginal);

    /// <summary>
    /// Sends every field of the role: Write as a row to remove (the role's field rights are replaced as a whole),
    /// Hide and Read as rows to keep.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        if (!DataIsChangedHelper.HasPropItemChanged(TreeListData, TreeListDataOriginal))
            return TypeOfStoreResult.StoreNothing;

        var inputModel = new UserRoleToAbstractTransferModel
        {
            LstUserRoleToAbstractInfo = TreeListData.Where(x => x.PARENTKEY != null).Select(x => new UserRoleToAbstractIOModel
            {
                UserRoleID = Convert.ToInt32(DetailDataInfo?.PKID),
                AbstractRefType = FieldRightType,
                AbstractRefID = x.UserDefInfosSettingID,
                AbstractRight = x.AbstractRight ?? (int)ContractRightTypeEnum.WriteRight,
                IsDeleted = (x.AbstractRight ?? (int)ContractRightTypeEnum.WriteRight) == (int)ContractRightTypeEnum.WriteRight,
            }).ToList()
        };

        var client = await apiHttpClient.GetAuthenticatedClient();
        var response = client.PutAsJsonAsync("UserRoleToAbstract/SetAbstrRightToUserRole", inputModel);
        JsonResponse res = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
        if (res?.IsSuccess == true)
        {
            TreeListDataOriginal = TreeListData.DeepClone() ?? [];
            return TypeOfStoreResult.SuccessfullySaved;
        }
        if (res?.ErrorCode == ErrorCodes.Unauthorized)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
        }
        else
        {
            await PopupMessageBox.ShowError(response, res?.Message);
        }
        return TypeOfStoreResult.Error;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "height: calc(100vh - 40rem) !important; overflow: auto");
        builder.OpenComponent<DxTreeList>(2);
        builder.AddComponentParameter(3, "Data", TreeListData);
        builder.AddComponentParameter(4, "KeyFieldName", "MASTERKEY");
        builder.AddComponentParameter(5, "ParentKeyFieldName", "PARENTKEY");
        builder.AddComponentParameter(6, "AutoExpandAllNodes", true);
        builder.AddComponentParameter(7, "CssClass", "max-h-480");
        builder.AddAttribute(8, "Columns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<DxTreeListDataColumn>(9);
            columns.AddComponentParameter(10, "FieldName", "Caption");
            columns.AddComponentParameter(11, "Caption", RightRESX.NameOfField);
            columns.AddComponentParameter(12, "ReadOnly", true);
            columns.CloseComponent();

            columns.OpenComponent<DxTreeListDataColumn>(13);
            columns.AddComponentParameter(14, "FieldName", "AbstractRight");
            columns.AddComponentParameter(15, "Caption", RightRESX.NodeType_Right);
            columns.AddComponentParameter(16, "ReadOnly", true);
            columns.AddAttribute(17, "CellDisplayTemplate", (RenderFragment<TreeListDataColumnCellDisplayTemplateContext>)(context => cell =>
            {
                // The field kinds carry no right of their own.
                if (context.DataItem is AbstractRightToFieldUserdefModel row && row.PARENTKEY != null)
                {
                    cell.OpenComponent<DRARIRAComboBox<RightTypeCombo, int?>>(18);
                    cell.AddComponentParameter(19, "Data", RightCombo);
                    cell.AddComponentParameter(20, "Value", row.AbstractRight);
                    cell.AddComponentParameter(21, "ValueExpression", (Expression<Func<int?>>)(() => row.AbstractRight));
                    cell.AddComponentParameter(22, "ValueFieldName", "value");
                    cell.AddComponentParameter(23, "TextFieldName", "displayText");
                    cell.AddComponentParameter(24, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => row.AbstractRight = value));
                    cell.AddComponentParameter(25, "ReadOnly", IsReadOnly);
                    cell.CloseComponent();
                }
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }
}
