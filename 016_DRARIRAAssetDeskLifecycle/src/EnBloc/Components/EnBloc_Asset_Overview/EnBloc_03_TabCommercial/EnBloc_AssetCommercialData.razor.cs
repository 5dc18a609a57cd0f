/*
 * Loads the commercial data of several assets as per-asset records and shows them as one shared,
 * editable form. On the first parameter set it fetches one record per asset from the API and
 * merges them into a single display model through changeEnBlocHelper. It keeps a deep-cloned
 * snapshot of that model for Cancel_Click and for change detection. Store writes the edited
 * display model back into the per-asset records, sends them in one PUT, and on success writes one
 * change-history entry per asset. BuildRenderTree builds the form by hand, and each small helper
 * wraps one control in its own render region.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_03_TabCommercial;

/// <summary>
/// Builds its UI in C# through BuildRenderTree instead of markup, so every form field and its
/// two-way binding is wired by hand with the helper methods at the end of the class.
/// </summary>
public class EnBloc_AssetCommercialData : ComponentBase
{
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    [Inject] private HttpClient httpClient { get; set; } = null!;
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

    [Parameter] public List<long> AssetIds { get; set; } = new();
    [Parameter] public FormDetailBaseData? DetailBaseData { get; set; }

    [Parameter] public IEnumerable<object>? gridData { get; set; }

    /// <summary>
    /// Merged display model that every form control binds to. BuildRenderTree gives it a blank
    /// instance until a successful load replaces it.
    /// </summary>
    private AssetCommercialIOModel? Model { get; set; }
    /// <summary>
    /// Deep-cloned snapshot taken after each load and each successful store. Cancel_Click restores
    /// from it, and Store compares Model against it.
    /// </summary>
    private AssetCommercialIOModel? ModelOriginal { get; set; }

    [CascadingParameter] public List<int> RightsList { get; set; } = new();
    public bool Right_Readable { get; set; }
    public bool Right_Editable { get; set; }
    private bool Right_DisplayDefaultServiceType { get; set; }
    private bool Right_SelectCostCenterAccess { get; set; }
    private bool Right_DisplayCostCenter { get; set; }

    /// <summary>
    /// Derived from Right_Editable on each load and passed to most controls, so users without the
    /// update right see a read-only form.
    /// </summary>
    private bool IsReadOnly { get; set; } = default!;
    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// Converts between the per-asset records and the one display model: LoadDisplayModel merges
    /// them, and SaveDisplayModelToDBModels writes the model back.
    /// </summary>
    private ChangeEnBlocHelper changeEnBlocHelper = new();
    /// <summary>
    /// Records exactly as returned by the API, one per asset. Store writes Model into these same
    /// instances and sends them back, and the history entries find their current data among them by
    /// AssetID.
    /// </summary>
    private List<AssetCommercialIOModel> enBlocData = new();
    /// <summary>
    /// Article id and number are kept outside Model so the article combo box binds to them. Store
    /// copies them into the model and saves an id of 0 as null.
    /// </summary>
    private int? ArticleID { get; set; }
    private string? Article_ArticleNo { get; set; }
    /// <summary>
    /// One history entry per loaded asset, cleared and rebuilt on every load.
    /// </summary>
    private List<UserChangeHistoryListIOModel> userChangeHistoryList = new();

    protected override async Task OnParametersSetAsync()
    {
        // LstNotReload is shared through DetailBaseData. The reload runs only while this type's
        // name is missing, and the name is added at once, so later parameter sets on the same
        // DetailBaseData skip the API call.
        if (DetailBaseData != null
            && RightsList != null
            && !DetailBaseData.LstNotReload.Contains(GetType().Name))
        {
            DetailBaseData.LstNotReload.Add(GetType().Name);

            // Reset before the request, so a failed or empty load does not keep an article from
            // earlier data.
            ArticleID = 0;

            // Rights must be read before IsReadOnly, which is derived from Right_Editable.
            await CheckRights();

            IsReadOnly = !Right_Editable;

            userChangeHistoryList.Clear();

            List<GetEnBlocIOModel> AssetIDsLastModified = new();
            if (DetailBaseData?.PKIDDetails != null)
            {
                // One request entry per detail. A missing TreeNodeID is sent as 0.
                foreach (var detailPKID in DetailBaseData.PKIDDetails)
                {
                    var input = new GetEnBlocIOModel
                    {
                        AssetID = detailPKID.PKID,
                        TreeNodeID = detailPKID.TreeNodeID ?? 0
                    };
                    AssetIDsLastModified.Add(input);
                }
            }
            var httpClient = await apiHttpClient.GetAuthenticatedClient();
            // The request task is not awaited here. It is passed as-is to
            // apiHttpClient.GetFromJsonAsync, and on failure the same task is given to ShowError.
            var message = httpClient.PutAsJsonAsync("assetCommercialData/GetEnBlocByAssetId",
                AssetIDsLastModified);

            var response = await apiHttpClient!.GetFromJsonAsync<JsonResponse<List<AssetCommercialIOModel>>>(message);
            // Success needs both a non-null Data list and IsSuccess true. Anything else falls into
            // the error branch.
            if (response?.Data != null && response?.IsSuccess == true)
            {
                enBlocData = response.Data;
                foreach (var item in response.Data)
                {
                    // BeforChangeData is a deep clone that freezes the loaded state. CurrentData
                    // is the very record held in enBlocData, so later writes into that record show
                    // up in the entry.
                    UserChangeHistoryListIOModel userChangeHistoryItem = new()
                    {
                        RefID = item?.AssetID ?? 0,
                        RefName = item?.Asset_AssetName ?? "",
                        BeforChangeData = item?.DeepClone() ?? new(),
                        CurrentData = item ?? new(),
                        Type = TypeOfUserChangeHistoryHistoryEventType.Modified,
                        TypeOfUserChangeHistory = TypeOfUserChangeHistory.CommercialData
                    };
                    userChangeHistoryList.Add(userChangeHistoryItem);
                }

                // Model is only replaced when at least one record came back. An empty list leaves
                // Model and ModelOriginal as they were.
                if (enBlocData != null && enBlocData.Count > 0)
                {
                    Model = changeEnBlocHelper.LoadDisplayModel(enBlocData);

                    // Copied into the separate fields the article combo box binds to.
                    ArticleID = Model?.AssetCommercialProcurementInfo?.ArticleID;
                    Article_ArticleNo = Model?.AssetCommercialProcurementInfo?.Article_ArticleNo;

                    // Cloned so that edits to Model never reach the snapshot used by Cancel_Click
                    // and by the change check.
                    ModelOriginal = Model?.DeepClone();
                }
            }
            else
            {
                // An unauthorized response removes the stored access token and forces a full page
                // load of the login redirect route. Other failures show an error popup with the
                // request and the server message.
                if (response?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(message, response?.Message);
                }
            }
        }
    }

    /// <summary>
    /// The snapshot is cloned again rather than assigned, so edits after a cancel don't alter
    /// ModelOriginal. The article fields are re-read because they live outside Model.
    /// </summary>
    public void Cancel_Click()
    {
        Model = ModelOriginal?.DeepClone();
        ArticleID = Model?.AssetCommercialProcurementInfo?.ArticleID;
        Article_ArticleNo = Model?.AssetCommercialProcurementInfo?.Article_ArticleNo;
    }

    /// <summary>
    /// Copies the display parts of the chosen cost center into the model; the company code text box
    /// and the price components read them on the next render. A null item clears all three values.
    /// Nothing happens when TreeNodeToCostCenterInfo is null, though BuildRenderTree always creates
    /// it.
    /// </summary>
    private void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
    {
        if (Model?.TreeNodeToCostCenterInfo != null)
        {
            Model!.TreeNodeToCostCenterInfo!.CostCenterFullName = costcenter?.CostCenterFullName;
            Model!.TreeNodeToCostCenterInfo!.CompanyCodeFullName = costcenter?.CompanyCodeFullName;
            Model!.TreeNodeToCostCenterInfo!.CostCenterVATExemptionRate = costcenter?.VATExemptionRate;
        }
    }

    /// <summary>
    /// Sets the purchase date and recomputes AgeInMonth from the current time and the new date. The
    /// age field is read-only, so this is its only edit path in the form.
    /// </summary>
    private void OnPurchaseAtDateChanged(DateTime? value)
    {
        if (Model?.AssetCommercialProcurementInfo != null)
        {
            Model!.AssetCommercialProcurementInfo!.PurchaseAt = value;
            Model!.AssetCommercialProcurementInfo!.AgeInMonth = DataHelper.MonthDiff(DateTime.Now, value);
        }
    }

    public async Task<TypeOfStoreResult> Store()
    {
        // The article ids are written into the model before the change check, so an article
        // change counts as a change. 0 is saved as null.
        if (Model?.AssetCommercialProcurementInfo != null)
        {
            Model!.AssetCommercialProcurementInfo.ArticleID = ArticleID == 0 ? null : ArticleID;
            Model!.AssetCommercialProcurementInfo.Article_ArticleNo = Article_ArticleNo;
        }

        // Returns without any request when the helper finds no difference between Model and the
        // snapshot.
        if (!DataIsChangedHelper.HasPropItemChanged(Model!, ModelOriginal!))
        {
            return TypeOfStoreResult.NoChanges;
        }

        var httpClient = await apiHttpClient.GetAuthenticatedClient();

        // Spreads the display model's values into every per-asset record before those records are
        // serialized for the PUT.
        changeEnBlocHelper.SaveDisplayModelToDBModels(enBlocData, Model!);
        var message = httpClient.PutAsJsonAsync("assetcommercialData/StoreEnBlocAssetCommercialInfo",
            enBlocData!);
        // Points each history entry at the record with its AssetID. If no record matches, the
        // previous CurrentData is kept.
        foreach (var item in userChangeHistoryList)
        {
            item.CurrentData = enBlocData?.Where(x => x.AssetID == item.RefID)?.FirstOrDefault() ?? item.CurrentData;
        }

        // The response is read only after the history entries have been updated.
        var response = await apiHttpClient!.GetFromJsonAsync<JsonResponse>(message);
        if (response?.IsSuccess == true)
        {
            // New snapshot, so the next Store compares against the saved state and Cancel_Click
            // returns to it.
            ModelOriginal = Model!.DeepClone();

            // History is written only after a successful store. It uses the authenticated client
            // obtained above.
            await new UserChangeHistoryWriter(httpClient, ADManagerSetClassic).Store(userChangeHistoryList);
            // BeforChangeData is re-cloned from the saved records, so the history of the next save
            // starts from this saved state.
            foreach (var item in userChangeHistoryList)
                item.BeforChangeData = enBlocData?.Where(x => x.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;
            return TypeOfStoreResult.Success;
        }
        else
        {
            if (response?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(message, response?.Message);
            }
        }

        // Reached after either failure branch, including the unauthorized redirect.
        return TypeOfStoreResult.Error;
    }

    /// <summary>
    /// Each flag becomes true only when its right id is in RightsList. With a null list all flags
    /// keep their previous values. No asynchronous work is done, so it returns a completed task.
    /// </summary>
    private Task CheckRights()
    {
        if (RightsList == null) return Task.CompletedTask;

        Right_Editable =
            RightsList.Contains((int)SystemLibraryRightsType.ASSETCOMMERCIAL_UPDATE);
        Right_Readable =
            RightsList.Contains((int)SystemLibraryRightsType.ASSETCOMMERCIAL_READ);
        Right_DisplayDefaultServiceType =
            RightsList.Contains((int)SystemLibraryRightsType.ASSETCOMMERCIAL_DISPLAYDEFAULTSERVICETYPE);
        Right_SelectCostCenterAccess =
            RightsList.Contains((int)SystemLibraryRightsType.ASSETCOMMERCIAL_SELECTCOSTCENTER);
        Right_DisplayCostCenter =
            RightsList.Contains((int)SystemLibraryRightsType.ASSETCOMMERCIAL_DISPLAYCOSTCENTERINCOMMERCIALINFO);

        return Task.CompletedTask;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Ensures Model and both nested objects exist before rendering, so the binding lambdas
        // below can dereference them without null checks. Before a load succeeds, the form shows
        // this blank model.
        Model ??= new AssetCommercialIOModel();
        Model.AssetCommercialProcurementInfo ??= new AssetCommercialProcurementDataIOModel();
        Model.TreeNodeToCostCenterInfo ??= new TreeNodeToCostCenterIOModel();

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "h-enblocModalHeight px-2");
        builder.OpenElement(2, "div");
        // Two rows: the top block of fields and, below it, the tab control.
        builder.AddAttribute(3, "class", "h-enblocModalInnerHeight p-6 grid grid-rows-50-50");

        builder.OpenElement(4, "div");
        // Four columns of label, field, label, field, so each label-and-control pair fills half a
        // row.
        builder.AddAttribute(5, "class", "grid grid-cols-[13rem_1fr_13rem_1fr] gap-y-3 gap-x-12 pb-4 pt-2 px-3 w-full ronded-xl text-xl align-content-start");
        builder.AddAttribute(6, "style", "overflow:hidden");

        AddFieldLabel(builder, 7, "Commercial-description", ADLifecycleRESX.Description);
        builder.OpenElement(8, "div");
        // The description spans the three columns after its label and takes its row alone.
        builder.AddAttribute(9, "class", "col-span-3");
        AddTextBox(builder, 10, "Commercial-description", IsReadOnly, Model.Description,
            value => Model.Description = value, () => Model.Description);
        builder.CloseElement();

        AddFieldLabel(builder, 11, "Commercial-articleno", ADLifecycleRESX.ArticleNumber);
        // Bound to the ArticleID and Article_ArticleNo fields rather than to Model, and it is the
        // only combo box here with user input enabled.
        AddMasterDataComboBox<DRARIRAComboBoxArticle>(builder, 12, true,
            ArticleID, value => ArticleID = value, () => ArticleID,
            Article_ArticleNo, value => Article_ArticleNo = value, () => Article_ArticleNo);

        AddFieldLabel(builder, 13, "Commercial-manuPartNumber", ADLifecycleRESX.ManuPartNumber);
        AddTextBox(builder, 14, "Commercial-manuPartNumber", IsReadOnly, Model.AssetCommercialProcurementInfo.ManuPartNumber,
            value => Model.AssetCommercialProcurementInfo.ManuPartNumber = value, () => Model.AssetCommercialProcurementInfo.ManuPartNumber);

        AddFieldLabel(builder, 15, "Commercial-financeType", ADLifecycleRESX.FinanceType);
        AddMasterDataComboBox<DRARIRAComboBoxFinanceType>(builder, 16, false,
            Model.FinanceTypeID, value => Model.FinanceTypeID = value, () => Model.FinanceTypeID,
            Model.FinanceType_Name, value => Model.FinanceType_Name = value, () => Model.FinanceType_Name);

        AddFieldLabel(builder, 17, "Commercial-vendor", ADLifecycleRESX.Distributor);
        AddMasterDataComboBox<DRARIRAComboBoxVendor>(builder, 18, false,
            Model.AssetCommercialProcurementInfo.VendorID, value => Model.AssetCommercialProcurementInfo.VendorID = value, () => Model.AssetCommercialProcurementInfo.VendorID,
            Model.AssetCommercialProcurementInfo.Vendor_VendorName, value => Model.AssetCommercialProcurementInfo.Vendor_VendorName = value, () => Model.AssetCommercialProcurementInfo.Vendor_VendorName);

        // When the service type is hidden, two empty labels fill its two cells so the grid keeps
        // its shape. Sequence 21 differs from 19 and 20, so the render diff can tell the two
        // branches apart.
        if (Right_DisplayDefaultServiceType)
        {
            AddFieldLabel(builder, 19, "Commercial-serviceType", ADLifecycleRESX.DefaultServiceType);
            AddMasterDataComboBox<DRARIRAComboBoxServiceType>(builder, 20, false,
                Model.ServiceTypeID, value => Model.ServiceTypeID = value, () => Model.ServiceTypeID,
                Model.ServiceType_Name, value => Model.ServiceType_Name = value, () => Model.ServiceType_Name);
        }
        else
        {
            builder.AddMarkupContent(21, "<label class=\"font-medium my-auto\" for=\"Commercial-placeholder\"></label><label></label>");
        }
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "rounded-lg border h-fit");
        builder.AddAttribute(24, "style", "overflow:hidden");
        builder.OpenComponent<DxTabs>(25);
        builder.AddComponentParameter(26, "SizeMode", (SizeMode?)SizeMode.Large);
        builder.AddComponentParameter(27, "RenderMode", TabsRenderMode.AllTabs);
        // Each tab page is numbered from 0 inside this fragment. AddTabPage opens a region, so the
        // pages' inner sequence numbers don't clash.
        builder.AddAttribute(28, "ChildContent", (RenderFragment)(tabs =>
        {
            AddTabPage(tabs, 0, ADLifecycleRESX.TabAssetPurchase, "./Images/Icons/DetailTabs/Purchase.png", page =>
            {
                AddFieldLabel(page, 0, "Commercial-purchaseat", ADLifecycleRESX.PurchaseDate);
                // No ValueExpression is passed. Changes go through OnPurchaseAtDateChanged so the
                // age is recomputed together with the date.
                AddDatePicker(page, 1, "Commercial-purchaseat", Model.AssetCommercialProcurementInfo.PurchaseAt,
                    value => OnPurchaseAtDateChanged(value));

                AddFieldLabel(page, 2, "Commercial-ageInMonth", ADLifecycleRESX.AgeInMonth);
                page.OpenComponent<DRARIRANumeric<int?>>(3);
                page.AddComponentParameter(4, "Id", "Commercial-ageInMonth");
                page.AddComponentParameter(5, "DisplayFormat", "0");
                // Always read-only, whatever the rights are. Only OnPurchaseAtDateChanged changes
                // this value.
                page.AddComponentParameter(6, "ReadOnly", true);
                page.AddComponentParameter(7, "Value", Model.AssetCommercialProcurementInfo.AgeInMonth);
                page.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.AssetCommercialProcurementInfo.AgeInMonth = value));
                page.AddComponentParameter(9, "ValueExpression", (Expression<Func<int?>>)(() => Model.AssetCommercialProcurementInfo.AgeInMonth));
                page.CloseComponent();

                AddFieldLabel(page, 10, "Commercial-taxrate", ADLifecycleRESX.TaxRate);
                page.OpenComponent<DRARIRANumericTaxRate>(11);
                page.AddComponentParameter(12, "ReadOnly", IsReadOnly);
                // The tax rate component receives the purchase date. Its value and LockAutoTaxRate
                // are both bound two-way to the procurement info.
                page.AddComponentParameter(13, "DateForTax", Model.AssetCommercialProcurementInfo.PurchaseAt);
                page.AddComponentParameter(14, "Value", Model.AssetCommercialProcurementInfo.TaxRate);
                page.AddComponentParameter(15, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => Model.AssetCommercialProcurementInfo.TaxRate = value));
                page.AddComponentParameter(16, "LockAutoTaxRate", Model.AssetCommercialProcurementInfo.LockAutoTaxRate);
                page.AddComponentParameter(17, "LockAutoTaxRateChanged", EventCallback.Factory.Create<bool>(this, value => Model.AssetCommercialProcurementInfo.LockAutoTaxRate = value));
                page.CloseComponent();

                AddFieldLabel(page, 18, "Commercial-outat", ADLifecycleRESX.OutAt);
                AddDatePicker(page, 19, "Commercial-outat", Model.OutAt,
                    value => Model.OutAt = value, () => Model.OutAt);

                AddTooltipLabel(page, 20, ADLifecycleRESX.PurchasePriceWithExcludingTaxInBracketsFull,
                    "Commercial-purchaseprice", ADLifecycleRESX.PurchasePrice);
                // AddPriceComponent reads the tax rate and the cost center's VAT exemption rate
                // from Model on each render, so changing either re-renders both prices with the
                // new values.
                AddPriceComponent(page, 21, Model.AssetCommercialProcurementInfo.PurchasePrice,
                    value => Model.AssetCommercialProcurementInfo.PurchasePrice = value);

                AddTooltipLabel(page, 22, ADLifecycleRESX.MonthlyCostsWithExcludingTaxInBracketsFull,
                    "Commercial-monthlyCostswithtax", ADLifecycleRESX.MonthlyCosts);
                AddPriceComponent(page, 23, Model.MonthlyCosts,
                    value => Model.MonthlyCosts = value);
            });

            AddTabPage(tabs, 1, ADLifecycleRESX.TabAssetWarrantyMaintenance, "./Images/Icons/DetailTabs/Maintanance.png", page =>
            {
                AddFieldLabel(page, 0, "Commercial-warrantyEndAt", ADLifecycleRESX.WarrantyEnd);
                AddDatePicker(page, 1, "Commercial-warrantyEndAt", Model.WarrantyEndAt,
                    value => Model.WarrantyEndAt = value, () => Model.WarrantyEndAt);
                // Empty labels fill the right half of the row, so each end date sits on its own
                // row.
                page.AddMarkupContent(2, "<label class=\"font-medium my-auto\"></label><label></label>");

                AddFieldLabel(page, 3, "Commercial-maintenanceEndAt", ADLifecycleRESX.MaintenanceEnd);
                AddDatePicker(page, 4, "Commercial-maintenanceEndAt", Model.MaintenanceEndAt,
                    value => Model.MaintenanceEndAt = value, () => Model.MaintenanceEndAt);
                page.AddMarkupContent(5, "<label class=\"font-medium my-auto\"></label><label></label>");
            });

            AddTabPage(tabs, 2, ADLifecycleRESX.TabAssetAccounting, "./Images/Icons/DetailTabs/Accounting.png", page =>
            {
                // Without the display right, the cost center combo and the company code are left
                // out, and the cost unit moves to the first cells of the grid.
                if (Right_DisplayCostCenter)
                {
                    AddFieldLabel(page, 0, "Commercial-costCenter", ADLifecycleRESX.CostCenter);
                    page.OpenComponent<DRARIRAComboBoxCostCenter>(1);
                    page.AddComponentParameter(2, "ValueExpression", (Expression<Func<int?>>)(() => Model.TreeNodeToCostCenterInfo.CostCenterID));
                    // Read-only when the form is read-only or the user lacks the
                    // select-cost-center right.
                    page.AddComponentParameter(3, "ReadOnly", IsReadOnly || !Right_SelectCostCenterAccess);
                    page.AddComponentParameter(4, "MySelectedItemChanged", EventCallback.Factory.Create<CostCenterSelectListItem>(this, OnSelectedCostCenterItemChanged));
                    page.AddComponentParameter(5, "MyValue", Model.TreeNodeToCostCenterInfo.CostCenterID);
                    page.AddComponentParameter(6, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.TreeNodeToCostCenterInfo.CostCenterID = value));
                    page.CloseComponent();

                    AddFieldLabel(page, 7, "Commercial-companyCode", ADLifecycleRESX.CompanyCode);
                    // Always read-only. OnSelectedCostCenterItemChanged fills it from the chosen
                    // cost center.
                    AddTextBox(page, 8, "Commercial-companyCode", true, Model.TreeNodeToCostCenterInfo.CompanyCodeFullName,
                        value => Model.TreeNodeToCostCenterInfo.CompanyCodeFullName = value, () => Model.TreeNodeToCostCenterInfo.CompanyCodeFullName);
                }

                AddFieldLabel(page, 9, "Commercial-costUnit", ADLifecycleRESX.CostUnit);
                AddTextBox(page, 10, "Commercial-costUnit", IsReadOnly, Model.TreeNodeToCostCenterInfo.CostUnit,
                    value => Model.TreeNodeToCostCenterInfo.CostUnit = value, () => Model.TreeNodeToCostCenterInfo.CostUnit);
                // Placeholder cells so the external number starts a new row.
                page.AddMarkupContent(11, "<label class=\"font-medium my-auto\" for=\"Commercial-placeholder\"></label><label></label>");

                AddFieldLabel(page, 12, "Commercial-externalNo", ADLifecycleRESX.ExternalNo);
                AddTextBox(page, 13, "Commercial-externalNo", IsReadOnly, Model.ExternalNo,
                    value => Model.ExternalNo = value, () => Model.ExternalNo);

                AddFieldLabel(page, 14, "Commercial-assetno", ADLifecycleRESX.AssetNo);
                AddTextBox(page, 15, "Commercial-assetno", IsReadOnly, Model.AssetNo,
                    value => Model.AssetNo = value, () => Model.AssetNo);
            });

            AddTabPage(tabs, 3, ADLifecycleRESX.TabAssetOrder, "./Images/Icons/DetailTabs/Order.png", page =>
            {
                AddFieldLabel(page, 0, "Commercial-extOrderNumber", ADLifecycleRESX.ExtOrderNumber);
                AddTextBox(page, 1, "Commercial-extOrderNumber", IsReadOnly, Model.AssetCommercialProcurementInfo.ExtOrderNumber,
                    value => Model.AssetCommercialProcurementInfo.ExtOrderNumber = value, () => Model.AssetCommercialProcurementInfo.ExtOrderNumber);
                // Placeholder cells so the delivery date starts a new row.
                page.AddMarkupContent(2, "<label class=\"font-medium my-auto\" for=\"Commercial-placeholder\"></label><label></label>");

                AddFieldLabel(page, 3, "Commercial-deliveryDate", ADLifecycleRESX.DeliveryDate);
                AddDatePicker(page, 4, "Commercial-deliveryDate", Model.AssetCommercialProcurementInfo.DeliveryDate,
                    value => Model.AssetCommercialProcurementInfo.DeliveryDate = value, () => Model.AssetCommercialProcurementInfo.DeliveryDate);

                AddFieldLabel(page, 5, "Commercial-deliveryNote", ADLifecycleRESX.DeliveryNote);
                AddTextBox(page, 6, "Commercial-deliveryNote", IsReadOnly, Model.AssetCommercialProcurementInfo.DeliveryNote,
                    value => Model.AssetCommercialProcurementInfo.DeliveryNote = value, () => Model.AssetCommercialProcurementInfo.DeliveryNote);

                AddFieldLabel(page, 7, "Commercial-invoiceAt", ADLifecycleRESX.InvoiceDate);
                AddDatePicker(page, 8, "Commercial-invoiceAt", Model.AssetCommercialProcurementInfo.InvoiceAt,
                    value => Model.AssetCommercialProcurementInfo.InvoiceAt = value, () => Model.AssetCommercialProcurementInfo.InvoiceAt);

                AddFieldLabel(page, 9, "Commercial-invoiceNo", ADLifecycleRESX.InvoiceNumber);
                AddTextBox(page, 10, "Commercial-invoiceNo", IsReadOnly, Model.AssetCommercialProcurementInfo.InvoiceNo,
                    value => Model.AssetCommercialProcurementInfo.InvoiceNo = value, () => Model.AssetCommercialProcurementInfo.InvoiceNo);
            });
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// OpenRegion gives each helper its own sequence space. The helpers can use fixed numbers from
    /// 0, and callers pass one outer sequence number per call.
    /// </summary>
    private static void AddFieldLabel(RenderTreeBuilder builder, int sequence, string forId, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "font-medium my-auto");
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text);
        builder.AddContent(4, ":");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps a label in a tooltip. The label text is built as text, a space, the short tax suffix
    /// from the resources, and a colon.
    /// </summary>
    private static void AddTooltipLabel(RenderTreeBuilder builder, int sequence, string title, string forId, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRATooltip>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(0, "label");
            content.AddAttribute(1, "class", "font-medium my-auto");
            content.AddAttribute(2, "for", forId);
            content.AddContent(3, text);
            content.AddContent(4, " ");
            content.AddContent(5, ADLifecycleRESX.WithExcludingTaxInBracketsShort);
            content.AddContent(6, ":");
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps the page content in two divs that use the same four-column grid as the top block, so
    /// the fields inside line up the same way.
    /// </summary>
    private static void AddTabPage(RenderTreeBuilder builder, int sequence, string text, string iconUrl, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DxTabPage>(0);
        builder.AddComponentParameter(1, "Text", text);
        builder.AddComponentParameter(2, "TabIconUrl", iconUrl);
        builder.AddComponentParameter(3, "CssClass", "tabPage");
        builder.AddComponentParameter(4, "TabIconCssClass", "tabPageIcon");
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenElement(0, "div");
            body.AddAttribute(1, "class", "index__detail--body h-full");
            body.OpenElement(2, "div");
            body.AddAttribute(3, "class", "index__detail--body-content grid grid-cols-[13rem_1fr_13rem_1fr] gap-y-4 gap-x-12 py-4 px-12 w-full ronded-xl h-full text-xl ");
            body.AddContent(4, content);
            body.CloseElement();
            body.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Binds the text both ways. The callback is created with this component as receiver, so the
    /// component re-renders after each edit.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, bool readOnly, string? text,
        Action<string> textChanged, Expression<Func<string>> textExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRATextBox>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", readOnly);
        builder.AddComponentParameter(3, "Text", text);
        builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
        builder.AddComponentParameter(5, "TextExpression", textExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Generic over the concrete combo box type. ReadOnly always comes from IsReadOnly.
    /// AllowUserInput is set only when requested, otherwise the component's own default applies.
    /// </summary>
    private void AddMasterDataComboBox<TComboBox>(RenderTreeBuilder builder, int sequence, bool allowUserInput,
        int? value, Action<int?> valueChanged, Expression<Func<int?>> valueExpression,
        string? text, Action<string> textChanged, Expression<Func<string>> textExpression)
        where TComboBox : IComponent
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TComboBox>(0);
        builder.AddComponentParameter(1, "ReadOnly", IsReadOnly);
        if (allowUserInput)
        {
            builder.AddComponentParameter(2, "AllowUserInput", true);
        }
        builder.AddComponentParameter(3, "Value", value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<int?>(this, valueChanged));
        builder.AddComponentParameter(5, "ValueExpression", valueExpression);
        builder.AddComponentParameter(6, "Text", text);
        builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
        builder.AddComponentParameter(8, "TextExpression", textExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// ValueExpression is optional and is added only when given.
    /// </summary>
    private void AddDatePicker(RenderTreeBuilder builder, int sequence, string id, DateTime? value,
        Action<DateTime?> valueChanged, Expression<Func<DateTime?>>? valueExpression = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRADatePicker<DateTime?>>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(3, "Value", value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, valueChanged));
        if (valueExpression != null)
        {
            builder.AddComponentParameter(5, "ValueExpression", valueExpression);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The tax percent and VAT exemption rate are taken from Model at render time. BuildRenderTree
    /// guarantees Model and its nested objects exist, which the null-forgiving operators rely on.
    /// </summary>
    private void AddPriceComponent(RenderTreeBuilder builder, int sequence, decimal? netPrice, Action<decimal?> netPriceChanged)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRAPriceComponent>(0);
        builder.AddComponentParameter(1, "TaxPercent", Model!.AssetCommercialProcurementInfo!.TaxRate);
        builder.AddComponentParameter(2, "VATExemptionRate", Model.TreeNodeToCostCenterInfo!.CostCenterVATExemptionRate);
        builder.AddComponentParameter(3, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(4, "NetPrice", netPrice);
        builder.AddComponentParameter(5, "NetPriceChanged", EventCallback.Factory.Create<decimal?>(this, netPriceChanged));
        builder.CloseComponent();
        builder.CloseRegion();
    }

}
