/*
 * Blazor component that loads the abstract data (description, asset type, cost center, cost unit,
 * invoicing percent, service type, duration) for a batch of assets, merges them into one editable
 * form model and stores the edited form back for the whole batch. OnParametersSetAsync runs once
 * per DetailBaseData: it reads the user's rights, asks the server for one AbstractIOModel per
 * asset and keeps that list, a per-asset change-history record and a display Model with a
 * deep-cloned baseline. BuildRenderTree binds the form controls to Model. Store compares Model
 * with the baseline, pushes the form back into the per-asset list, sends that list and writes the
 * change history. Cancel_Click restores Model from the baseline.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup;

/// <summary>
/// Form component for the abstract tab, where one display model stands for several assets; the
/// parent is expected to call Store and Cancel_Click from outside.
/// </summary>
public class EnBloc_Asset_20_Abstract : ComponentBase
{
    /// <summary>
    /// Supplied by an ancestor; used to show the server's error message when a load or store fails.
    /// </summary>
    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;
    /// <summary>
    /// Starts read-only and is set to the inverse of Right_Editable once rights are read, so
    /// nothing is editable before the load has run.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;
    /// <summary>
    /// The merged display model that the form binds to; it stays null until a load returns data,
    /// but BuildRenderTree replaces null with empty objects.
    /// </summary>
    private AbstractIOModel? Model { get; set; }
    /// <summary>
    /// Deep-cloned baseline of Model, taken after a load and after a successful store; Store
    /// compares against it and Cancel_Click copies it back.
    /// </summary>
    private AbstractIOModel? ModelOriginal { get; set; }
    /// <summary>
    /// Integer right codes from an ancestor; CheckRights tests them for membership and the load
    /// does nothing until the list arrives.
    /// </summary>
    [CascadingParameter]
    public List<int>? RightsList { get; set; }
    /// <summary>
    /// Carries the selected assets (PKIDDetails) and the LstNotReload set that lets the load run
    /// only once per component type.
    /// </summary>
    [Parameter]
    public FormDetailBaseData? DetailBaseData { get; set; }
    public bool Right_Readable { get; set; } = false;
    public bool Right_Editable { get; set; } = false;
    private bool Right_DisplayCostCenter { get; set; } = false;
    private bool Right_DisplayDefaultServiceType { get; set; } = false;
    private bool Right_SelectCostCenterAccess { get; set; } = false;
    /// <summary>
    /// Merges the per-asset list into one display model on load and writes the display model back
    /// into that list on store.
    /// </summary>
    ChangeEnBlocHelper changeEnBlocHelper = new ChangeEnBlocHelper();
    /// <summary>
    /// Per-asset models exactly as the server returned them; Store writes the form into these and
    /// sends this list, not Model.
    /// </summary>
    List<AbstractIOModel>? enBlocData = new List<AbstractIOModel>();
    /// <summary>
    /// One history entry per loaded asset, pairing a deep-cloned "before" snapshot with the live
    /// "current" object, keyed by asset ID in RefID.
    /// </summary>
    private List<UserChangeHistoryListIOModel> userChangeHistoryList = new List<UserChangeHistoryListIOModel>();
    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; } = default!;

    /// <summary>
    /// Markup appended after the form on every render, including when Right_Readable is false, to
    /// recolour Ant Design checkboxes and tab buttons.
    /// </summary>
    private const string CheckboxAndTabStyle = """
        <style>
            .ant-checkbox-input:checked + .ant-checkbox-inner {
                background-color: green;
                border-color: green;
            }

            .ant-checkbox-checked .ant-checkbox-inner {
                background-color: green;
                border-color: green;
            }

            .ant-checkbox-wrapper:hover .ant-checkbox-inner, .ant-checkbox:hover .ant-checkbox-inner, .ant-checkbox-input:focus + .ant-checkbox-inner {
                border-color: green !important;
            }

            .ant-tabs-tab-btn:focus, .ant-tabs-tab-remove:focus, .ant-tabs-tab-btn:active, .ant-tabs-tab-remove:active {
                color: green;
            }

            .ant-tabs-tab:hover {
                color: green;
            }
        </style>
        """;

    protected override async Task OnParametersSetAsync()
    {
        // Both parameters are needed: without rights the flags can't be set, and without
        // DetailBaseData there are no assets to load.
        if (DetailBaseData == null || RightsList == null) return;
        // Guards against reloading on every parameter change; the type name is added before the
        // first await, so a second call that arrives while this load is still running returns at
        // once.
        if (DetailBaseData.LstNotReload.Contains(GetType().Name)) return;
        DetailBaseData.LstNotReload.Add(GetType().Name);
        await CheckRights();
        // Must follow CheckRights, because IsReadOnly is derived from the flag it sets.
        IsReadOnly = !Right_Editable;
        // Cleared so that history from an earlier load can't be stored together with the new
        // batch.
        userChangeHistoryList.Clear();
    
        // One request entry per selected asset; an asset without a tree node is sent with
        // TreeNodeID 0. An empty PKIDDetails still sends an empty list.
        List<GetEnBlocIOModel> listParams = new List<GetEnBlocIOModel>();
        if (DetailBaseData != null && DetailBaseData.PKIDDetails != null)
        {
            foreach (DetailPKData detail in (DetailBaseData?.PKIDDetails!))
            {
                GetEnBlocIOModel item = new GetEnBlocIOModel()
                {
                    AssetID = detail.PKID,
                    TreeNodeID = detail.TreeNodeID ?? 0
                };
                listParams.Add(item);
            }
        }
        // The request task is not awaited here; it is handed to apiHttpClient.GetFromJsonAsync to
        // obtain the typed JsonResponse.
        var tempClient = await apiHttpClient.GetAuthenticatedClient();
        var result = tempClient.PutAsJsonAsync($"asset/GetEnBlocAbstractInfo", listParams);
        var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AbstractIOModel>>>(result);
        if ((jsonResponse != null) && (jsonResponse?.IsSuccess == true) && (jsonResponse.Data != null))
        {
            // Kept as the list that Store later writes into and sends back.
            enBlocData = jsonResponse.Data;
            foreach (var item in jsonResponse.Data)
            {
                // BeforChangeData is a deep clone that holds the server state, while CurrentData
                // is the live list element, so later edits written into enBlocData appear in
                // CurrentData and the snapshot stays unchanged.
                UserChangeHistoryListIOModel userChangeHistory = new UserChangeHistoryListIOModel
                {
                    RefID = item.BaseInfo?.AssetID ?? 0,
                    RefName = item.BaseInfo?.AssetName ?? "",
                    BeforChangeData = item.DeepClone() ?? new AbstractIOModel(),
                    CurrentData = item,
                    Type = TypeOfUserChangeHistoryHistoryEventType.ModifyManualEdit,
                    TypeOfUserChangeHistory = TypeOfUserChangeHistory.ENBLOC_ASSET_PARAMETER_ABSTRACT
                };
                userChangeHistoryList.Add(userChangeHistory);
            }
           
            // With an empty result Model keeps its previous value and ModelOriginal is not reset.
            if (enBlocData != null && enBlocData.Count > 0)
            {
                // The merged model is a separate object from the list entries; edits to it reach
                // enBlocData only when Store runs.
                Model = changeEnBlocHelper.LoadDisplayModel<AbstractIOModel>(enBlocData);
                // Baseline for change detection and for Cancel_Click.
                ModelOriginal = Model.DeepClone();
             
            }
        }
        else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
        {
            // On an unauthorized response the stored token is removed and a full page load is
            // forced to the login redirect, so no stale client state remains.
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            // Any other failure, including a null response, shows the request and the server
            // message in the popup.
            await PopupMessageBox.ShowError(result, jsonResponse?.Message);
        }
    }



    public void Cancel_Click()
    {
        // Copies the baseline, so Model never becomes the same object as ModelOriginal and later
        // edits don't change the baseline.
        Model = ModelOriginal.DeepClone();
    }
    /// <summary>
    /// Returns NoChanges, Ok or Error; the caller decides what to do with the result.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        // Property-by-property comparison of the form with the baseline; when nothing differs no
        // request is sent and no history is written.
        if (DataIsChangedHelper.HasPropItemChanged(Model!, ModelOriginal!) == false) return TypeOfStoreResult.NoChanges; // No change

        // Spreads the single form model back onto each asset's model in enBlocData, which is the
        // payload sent below.
        changeEnBlocHelper.SaveDisplayModelToDBModels<AbstractIOModel>(enBlocData!, Model!);

        // Refresh CurrentData with the changed data:
        foreach (var item in userChangeHistoryList)
        {
            // Re-points each history entry at the list element with the same asset ID; if no
            // element matches, the entry keeps its old CurrentData.
            item.CurrentData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault() ?? item.CurrentData;
        }

        // Unlike the load, the store route starts with "Asset" in capitals, and the whole
        // per-asset list is sent.
        var tempClient = await apiHttpClient.GetAuthenticatedClient();
        var result = tempClient.PutAsJsonAsync($"Asset/StoreEnBlocAbstractInfo", enBlocData);
        var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(result);
        if (jsonResponse?.IsSuccess == true)
        {
            // Resets the baseline so that a second Store with no further edits returns NoChanges.
            ModelOriginal = Model.DeepClone();
            // History is written with the same authenticated client, and only after the server has
            // accepted the data, so a failed store leaves no history entries.
            await new UserChangeHistoryWriter(tempClient, ADManagerSetClassic).Store(userChangeHistoryList);
            foreach (var item in userChangeHistoryList)
                item.BeforChangeData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;
            return TypeOfStoreResult.Ok;
        }
        else if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
        {

            // Same unauthorized handling as the load; control then falls through and returns
            // Error.
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            await PopupMessageBox.ShowError(result, jsonResponse?.Message);
        }
        // Reached by both failure paths; the baseline and history snapshots are left untouched, so
        // a retry still sees the edits as changes.
        return TypeOfStoreResult.Error;
    }
    /// <summary>
    /// Copies the company code name and VAT exemption rate of the chosen cost center into the
    /// model; a null selection sets both to null. The cost center ID itself is set through
    /// MyValueChanged.
    /// </summary>
    void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
    {
        // BuildRenderTree always creates TreeNodeToCostCenterInfo before the combo box exists, so
        // in practice this check only matters if the model is replaced between renders.
        if (Model?.AssetCommercialInfo?.TreeNodeToCostCenterInfo != null)
        {
            Model.AssetCommercialInfo.TreeNodeToCostCenterInfo.CompanyCodeFullName = costcenter?.CompanyCodeFullName;
            Model.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterVATExemptionRate = costcenter?.VATExemptionRate;
        }

    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Fills every null level of the model before binding, because the value lambdas and
        // expressions below dereference the whole path with the null-forgiving operator.
        Model ??= new AbstractIOModel();
        Model.BaseInfo ??= new AssetIOModel();
        Model.AssetCommercialInfo ??= new AssetCommercialIOModel();
        Model.AssetCommercialInfo.AssetCommercialProcurementInfo ??= new AssetCommercialProcurementDataIOModel();
        Model.AssetCommercialInfo.TreeNodeToCostCenterInfo ??= new TreeNodeToCostCenterIOModel();

        // Without the read right the form is not rendered at all; only the style block is emitted.
        if (Right_Readable)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-enblocModalHeight px-2");
            builder.OpenElement(2, "div");
            // Four grid columns of label, value, label, value; each label and its control fill two
            // cells, so the row layout depends on how many controls are emitted.
            builder.AddAttribute(3, "class", "max-h-treeDetailUpper min-h-treeDetailUpper grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
            builder.AddAttribute(4, "style", "overflow:hidden");

            // Description
            builder.OpenElement(5, "label");
            builder.AddAttribute(6, "class", "font-medium my-auto");
            builder.AddAttribute(7, "for", "Abstract-description");
            builder.AddContent(8, ADLifecycleRESX.Description);
            builder.AddContent(9, ":");
            builder.CloseElement();
            // Spans three columns, so the description label and its box take a full row of the
            // four-column grid.
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-span-3");
            builder.OpenComponent<DRARIRATextBox>(13);
            builder.AddComponentParameter(14, "Id", "Abstract-description");
            builder.AddComponentParameter(15, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(16, "Text", Model.BaseInfo.Description);
            builder.AddComponentParameter(17, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model!.BaseInfo!.Description = value));
            builder.AddComponentParameter(18, "TextExpression", (Expression<Func<string>>)(() => Model!.BaseInfo!.Description));
            builder.CloseComponent();
            builder.CloseElement();

            // Asset type
            builder.OpenElement(20, "label");
            builder.AddAttribute(21, "class", "font-medium my-auto");
            builder.AddAttribute(22, "for", "Abstract-assetType");
            builder.AddContent(23, ADLifecycleRESX.AssetType);
            builder.AddContent(24, ":");
            builder.CloseElement();
            // The asset-group ID from the model is passed to the combo box together with the
            // selected asset type ID.
            builder.OpenComponent<DRARIRAComboBoxAssetType>(26);
            builder.AddComponentParameter(27, "AssetGroupID", Model.BaseInfo.AssetType_AssetGroupID);
            builder.AddComponentParameter(28, "Id", "Abstract-assetType");
            builder.AddComponentParameter(29, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(30, "Value", Model.BaseInfo.AssetTypeID);
            builder.AddComponentParameter(31, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model!.BaseInfo!.AssetTypeID = value));
            builder.AddComponentParameter(32, "ValueExpression", (Expression<Func<int?>>)(() => Model!.BaseInfo!.AssetTypeID));
            builder.CloseComponent();

            // Cost center and company code are emitted only with the display right; no placeholder
            // cells are added when they are hidden.
            if (Right_DisplayCostCenter)
            {
                // Cost center
                builder.OpenElement(33, "label");
                builder.AddAttribute(34, "class", "font-medium my-auto");
                builder.AddAttribute(35, "for", "Abstract-costcenter");
                builder.AddContent(36, ADLifecycleRESX.CostCenter);
                builder.AddContent(37, ":");
                builder.CloseElement();
                builder.OpenComponent<DRARIRAComboBoxCostCenter>(39);
                builder.AddComponentParameter(40, "ValueExpression", (Expression<Func<int?>>)(() => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.CostCenterID));
                // Editable only when the user has the general edit right and also the cost-center
                // select right.
                builder.AddComponentParameter(41, "ReadOnly", IsReadOnly || !Right_SelectCostCenterAccess);
                // Fires with the whole selected item so company code and VAT rate can be filled
                // in; the ID is written separately through MyValueChanged.
                builder.AddComponentParameter(42, "MySelectedItemChanged", EventCallback.Factory.Create<CostCenterSelectListItem>(this, OnSelectedCostCenterItemChanged));
                builder.AddComponentParameter(43, "MyValue", Model.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterID);
                builder.AddComponentParameter(44, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.CostCenterID = value));
                builder.CloseComponent();

                // Company code
                builder.OpenElement(45, "label");
                builder.AddAttribute(46, "class", "font-medium my-auto");
                builder.AddAttribute(47, "for", "Abstract-companycode");
                builder.AddContent(48, ADLifecycleRESX.CompanyCode);
                builder.AddContent(49, ":");
                builder.CloseElement();
                // Always read-only; its text comes from the selected cost center through
                // OnSelectedCostCenterItemChanged.
                builder.OpenComponent<DRARIRATextBox>(51);
                builder.AddComponentParameter(52, "Id", "Abstract-companycode");
                builder.AddComponentParameter(53, "ReadOnly", true);
                builder.AddComponentParameter(54, "Text", Model.AssetCommercialInfo.TreeNodeToCostCenterInfo.CompanyCodeFullName);
                builder.AddComponentParameter(55, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.CompanyCodeFullName = value));
                builder.AddComponentParameter(56, "TextExpression", (Expression<Func<string>>)(() => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.CompanyCodeFullName));
                builder.CloseComponent();
            }

            // Cost unit
            builder.OpenElement(57, "label");
            builder.AddAttribute(58, "class", "font-medium my-auto");
            builder.AddAttribute(59, "for", "Abstract-costunit");
            builder.AddContent(60, ADLifecycleRESX.CostUnit);
            builder.AddContent(61, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRATextBox>(63);
            builder.AddComponentParameter(64, "Id", "Abstract-costunit");
            builder.AddComponentParameter(65, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(66, "Text", Model.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostUnit);
            builder.AddComponentParameter(67, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.CostUnit = value));
            builder.AddComponentParameter(68, "TextExpression", (Expression<Func<string>>)(() => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.CostUnit));
            builder.CloseComponent();

            // Invoicing value
            builder.OpenElement(70, "label");
            builder.AddAttribute(71, "class", "font-medium my-auto");
            builder.AddAttribute(72, "for", "Abstract-invoicingValue");
            builder.AddContent(73, ADLifecycleRESX.InvoicingValue);
            builder.AddContent(74, ":");
            builder.CloseElement();
            // The invoicing value is the integer Percent field, shown with format "0", so no
            // decimals appear.
            builder.OpenComponent<DRARIRANumeric<int>>(76);
            builder.AddComponentParameter(77, "Id", "Abstract-invoicingValue");
            builder.AddComponentParameter(78, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(79, "Format", "0");
            builder.AddComponentParameter(80, "Value", Model.AssetCommercialInfo.TreeNodeToCostCenterInfo.Percent);
            builder.AddComponentParameter(81, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.Percent = value));
            builder.AddComponentParameter(82, "ValueExpression", (Expression<Func<int>>)(() => Model!.AssetCommercialInfo!.TreeNodeToCostCenterInfo!.Percent));
            builder.CloseComponent();

            if (Right_DisplayDefaultServiceType)
            {
                // Default service type
                builder.OpenElement(83, "label");
                builder.AddAttribute(84, "class", "font-medium my-auto");
                builder.AddAttribute(85, "for", "Abstract-defaultServiceType");
                builder.AddContent(86, ADLifecycleRESX.DefaultServiceType);
                builder.AddContent(87, ":");
                builder.CloseElement();
                builder.OpenComponent<DRARIRAComboBoxServiceType>(89);
                builder.AddComponentParameter(90, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(91, "Id", "Abstract-defaultServiceType");
                builder.AddComponentParameter(92, "Value", Model.AssetCommercialInfo.ServiceTypeID);
                builder.AddComponentParameter(93, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model!.AssetCommercialInfo!.ServiceTypeID = value));
                builder.AddComponentParameter(94, "ValueExpression", (Expression<Func<int?>>)(() => Model!.AssetCommercialInfo!.ServiceTypeID));
                builder.CloseComponent();
            }
            else
            {
                // Two empty labels take the place of the hidden service-type label and control,
                // keeping the four-column grid aligned for the duration block below.
                builder.AddMarkupContent(95, "<label class=\"font-medium my-auto\" for=\"Abstract-placeholder\"></label><label></label>");
            }

            // Duration
            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "col-span-3 pt-4 w-fit");
            builder.OpenElement(98, "div");
            builder.AddAttribute(99, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(100, ADLifecycleRESX.Duration);
            builder.CloseElement();
            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "grid grid-cols-2 gap-x-6 pl-3");

            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "flex pt-3 gap-x-2");
            builder.AddAttribute(106, "style", "max-height: 45px;");
            builder.OpenElement(107, "label");
            builder.AddAttribute(108, "class", "font-medium my-auto");
            builder.AddAttribute(109, "for", "Abstract-durationFrom");
            builder.AddContent(110, ADLifecycleRESX.Start);
            builder.AddContent(111, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(113);
            builder.AddComponentParameter(114, "Id", "Abstract-durationFrom");
            builder.AddComponentParameter(115, "ReadOnly", IsReadOnly);
            // Start of the duration is bound to the procurement PurchaseAt date.
            builder.AddComponentParameter(116, "Value", Model.AssetCommercialInfo.AssetCommercialProcurementInfo.PurchaseAt);
            builder.AddComponentParameter(117, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model!.AssetCommercialInfo!.AssetCommercialProcurementInfo!.PurchaseAt = value));
            builder.AddComponentParameter(118, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model!.AssetCommercialInfo!.AssetCommercialProcurementInfo!.PurchaseAt));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(120, "div");
            builder.AddAttribute(121, "class", "flex pt-3 gap-x-2");
            builder.AddAttribute(122, "style", "max-height: 45px;");
            builder.OpenElement(123, "label");
            builder.AddAttribute(124, "class", "font-medium my-auto");
            builder.AddAttribute(125, "for", "Abstract-durationTo");
            builder.AddContent(126, ADLifecycleRESX.End);
            builder.AddContent(127, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(129);
            builder.AddComponentParameter(130, "Id", "Abstract-durationTo");
            builder.AddComponentParameter(131, "ReadOnly", IsReadOnly);
            // End of the duration is bound to OutAt on the commercial info, not on the procurement
            // info.
            builder.AddComponentParameter(132, "Value", Model.AssetCommercialInfo.OutAt);
            builder.AddComponentParameter(133, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model!.AssetCommercialInfo!.OutAt = value));
            builder.AddComponentParameter(134, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model!.AssetCommercialInfo!.OutAt));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes, in order, the two-column picker grid, the duration wrapper, the four-column
            // form grid and the outer container.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        // Sequence number 135 is used only here, outside the rights check, so the style block
        // keeps a stable position whether or not the form is rendered.
        builder.AddMarkupContent(135, CheckboxAndTabStyle);
    }

    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
    [Inject]
    private NavigationManager Navigation { set; get; } = default!;
    [Inject]
    private IJSRuntime JsRuntime { set; get; } = default!;
    [Inject]
    private HttpClient httpClient { set; get; } = default!;
    [Inject]
    private ApiHttpClientFactory apiHttpClient { set; get; } = default!;
    /// <summary>
    /// Sets each right flag by checking whether its enum code is in RightsList; with a null list
    /// all flags keep their previous values. The work is synchronous and a completed task is
    /// returned.
    /// </summary>
    public Task CheckRights()
    {
        if (RightsList == null) return Task.CompletedTask;
        Right_Editable = RightsList.Contains((int)AssetFieldRightsEn.asset_baseinfo_editable);
        Right_Readable = RightsList.Contains((int)AssetFieldRightsEn.asset_baseinfo_visible);
        // Decides whether the cost center and company code fields are rendered.
        Right_DisplayCostCenter = RightsList.Contains((int)AssetFieldRightsEn.asset_baseinfo_display_costcenter);
        Right_DisplayDefaultServiceType = RightsList.Contains((int)AssetFieldRightsEn.asset_baseinfo_display_servicetype);
        // Only affects whether the cost center combo box is editable, and it has an effect only
        // together with Right_Editable.
        Right_SelectCostCenterAccess = RightsList.Contains((int)AssetFieldRightsEn.asset_baseinfo_select_costcenter);
        return Task.CompletedTask;
    }
}
