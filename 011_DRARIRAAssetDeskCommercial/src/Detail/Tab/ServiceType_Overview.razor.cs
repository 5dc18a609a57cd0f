/*
 * Edits one service type record in a Blazor component that builds its own render tree. When rights
 * have been cascaded in, it loads the record by DetailDataInfo.PKID through the authenticated API
 * client and keeps a deep-cloned snapshot. Store and Cancel compare the edited object against that
 * snapshot. Store validates the name, saves with a PUT, writes localized texts and takes a new
 * snapshot. A name in DetailDataInfo.LstNotReload makes the component skip further loads, and the
 * granted rights decide whether the form is shown and whether it can be edited.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Commercial.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text;

namespace DRARIRA.AssetDesk.Commercial.Detail.Tab;

public class ServiceType_Overview : ComponentBase, IFormDetail
{
    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }
    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }

    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    IJSRuntime JsRuntime { get; set; }

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    [Inject]
    HttpClient httpClient { get; set; }

    [Inject]
    DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

    protected string errorMessage;

    private ServiceTypeIOModel ServiceTypeInfo { get; set; }
    private ServiceTypeIOModel ServiceTypeOriginalInfo { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // A new instance takes its own name out of the skip list, so the parameter pass that
        // follows loads data again even if an earlier instance left the name there.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // The component loads only once rights have arrived and its name is not yet in the list.
        // Adding the name makes later parameter sets skip the reload. If RightsList stays null,
        // CheckRights never runs, Right_Readable stays false and the form renders empty.
        if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Add(GetType().Name);
            // The setting is read with a default of false. It is passed to the price component to
            // switch on the VAT-exempt cost field.
            InvoicingEnableVATExemptCosts = await ADManagerSetClassic.GetValueBool(
            "InvoicingEnableVATExemptCosts", 
            false
            );
            await CheckRights();

            // The non-short-circuit | still gives an ordinary OR here. For example, Editable true
            // with DemoMode true makes the form read-only.
            IsReadOnly = !((IFormDetail)this).Right_Editable | DetailDataInfo.DemoMode;
            // A null PKID means a new record: nothing is fetched, and BuildRenderTree supplies an
            // empty model.
            if (DetailDataInfo.PKID != null)
            {
                var client = await apiHttpClient.GetAuthenticatedClient(false);
                // The request task is not awaited here. The same task object goes to
                // GetFromJsonAsync and, on failure, to ShowError.
                Task<HttpResponseMessage> response = client.GetAsync(
                $"ServiceType/{DetailDataInfo.PKID}");

                var jsonFromResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<ServiceTypeIOModel>>(response);
                if (jsonFromResponse?.IsSuccess == true)
                {
                    ServiceTypeInfo = jsonFromResponse.Data;
                    // Localized values are read before the clone is taken, so they are part of the
                    // snapshot and do not count as user changes.
                    DBLocalizationData.ReadLocalization(ServiceTypeInfo, _LocalizationDataSetting);
                    // The snapshot is a deep copy, so edits bound to ServiceTypeInfo leave it
                    // untouched for the change checks in Store and Cancel.
                    ServiceTypeOriginalInfo = DRARIRA.AssetDesk.API.BLL.Extentions.DataHelper.DeepClone<ServiceTypeIOModel>(ServiceTypeInfo);
                }
                else if (
                    jsonFromResponse != null &&
                    jsonFromResponse.ErrorCode == DRARIRA.Controls.ErrorListEnum.UserTokenNotOK)
                {
                    // A rejected token removes the stored access token, then forces a full page
                    // load of the login redirect route.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Any other failure puts the message in the red box under the form and locks
                    // the form as read-only.
                    errorMessage = jsonFromResponse?.Message;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(response, jsonFromResponse?.Message);
                }
            }
        }


    }

    public async Task<TypeOfStoreResult> Store()
    {
        // Clearing the message first hides the error from an earlier attempt on this render.
        errorMessage = string.Empty;
        // If nothing differs from the snapshot, no request is sent and NoChanged is returned.
        if (DataIsChangedHelper.HasPropItemChanged(ServiceTypeInfo, ServiceTypeOriginalInfo))
        {
            StringBuilder strBld = new StringBuilder();
            // The condition is true for an empty or whitespace-only name. css_ServiceType is
            // passed by ref so the helper can change the label class that BuildRenderTree appends,
            // and any text added to strBld blocks the save.
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(ServiceTypeInfo?.ServiceTypeName),
                    ADCommercialRESX.ServiceType, ref css_ServiceType, strBld);
            if (strBld.Length > 0)
            {
                // Validation messages appear in a popup with only an OK button, and the method
                // returns NOK without calling the API.
                await PopupMessageBox.Show("Asset.Desk WEB", strBld.ToString(), new string[] { DRARIRAPopupMessageBox.ButtonOk });
                return TypeOfStoreResult.NOK;
            }
            else
            {
                var client = await apiHttpClient.GetAuthenticatedClient(false);
                // New and existing records are both sent with a PUT to the same route; the key
                // travels inside the body.
                Task<HttpResponseMessage> saveTask = client.PutAsJsonAsync<ServiceTypeIOModel>(
                $"ServiceType",
                ServiceTypeInfo);

                var jsonFromResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(saveTask);
                if (jsonFromResponse?.IsSuccess == true)
                {
                    // A long in Data is taken as the record's key and copied into PKID and
                    // ServiceTypeID. Convert.ToInt32 throws OverflowException if the key is beyond
                    // int range.
                    if (DetailDataInfo != null && jsonFromResponse.Data != null && jsonFromResponse.Data is long)
                    {
                        DetailDataInfo.PKID = System.Convert.ToInt64(jsonFromResponse.Data);
                        if (ServiceTypeInfo != null)
                        {
                            ServiceTypeInfo.ServiceTypeID =
                                System.Convert.ToInt32(DetailDataInfo.PKID);
                        }
                    }

                    // Localization is written only after the key is known, because the setting
                    // names ServiceTypeID as the key property.
                    await DBLocalizationData.WriteLocalization(ServiceTypeInfo, _LocalizationDataSetting);
                    // With a fresh snapshot, a second Store without further edits returns
                    // NoChanged.
                    ServiceTypeOriginalInfo = DRARIRA.AssetDesk.API.BLL.Extentions.DataHelper.DeepClone<ServiceTypeIOModel>(ServiceTypeInfo);
                    // Read-only is recomputed from the edit right alone; DemoMode is not checked
                    // here, unlike in the load path.
                    IsReadOnly = !((IFormDetail)this).Right_Editable;
                    return TypeOfStoreResult.OK;
                }
                else if (jsonFromResponse != null &&
                    jsonFromResponse.ErrorCode == DRARIRA.Controls.ErrorListEnum.DetailDataDuplicateOnUniqueFileds)
                {
                    // A duplicate name only fills the error box: there is no popup, and the form
                    // stays editable so the name can be corrected.
                    errorMessage = ADCommercialRESX.DuplicateServiceType;
                }
                else if (jsonFromResponse != null &&
                    jsonFromResponse.ErrorCode == DRARIRA.Controls.ErrorListEnum.UserTokenNotOK)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    errorMessage = jsonFromResponse?.Message;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(saveTask, jsonFromResponse?.Message);
                }
                // Every path that did not save ends here with NOK, the token redirect included.
                return TypeOfStoreResult.NOK;
            }
        }
        return TypeOfStoreResult.NoChanged;
    }

    [CascadingParameter]
    private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    /// <summary>
    /// The cascaded warning component compares the edited object with the snapshot, and its result
    /// is returned unchanged.
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel()
    {
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(
            ServiceTypeInfo, ServiceTypeOriginalInfo);
    }

    /// <summary>
    /// These members are implemented explicitly, so the class reads them through casts to
    /// IFormDetail.
    /// </summary>
    [CascadingParameter]
    List<int> IFormDetail.RightsList { get; set; }
    bool IFormDetail.Right_Readable { get; set; }
    bool IFormDetail.Right_Editable { get; set; }

    /// <summary>
    /// Right 64 grants editing and right 128 grants reading, each checked on its own. A null list
    /// leaves both flags as they were.
    /// </summary>
    public Task CheckRights()
    {
        if (((IFormDetail)this).RightsList == null)
        { return Task.CompletedTask; }
        ((IFormDetail)this).Right_Editable =
            ((IFormDetail)this).RightsList.Contains(64);
        ((IFormDetail)this).Right_Readable =
            ((IFormDetail)this).RightsList.Contains(128);
        return Task.CompletedTask;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A placeholder model keeps the bindings below from dereferencing null before loading or
        // for a new record. Edits to this same object are what Store later sends.
        if (ServiceTypeInfo == null)
        {
            ServiceTypeInfo = new ServiceTypeIOModel();
        }
        // Without the read right, nothing at all is rendered.
        if (!((IFormDetail)this).Right_Readable)
        {
            return;
        }

        // The sequence numbers are fixed literals per source position, which Blazor's diffing
        // relies on; the conditional error block keeps its own numbers, 57 to 59.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "px-2");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", CommercialClassValue);
        builder.AddAttribute(4, "style", "overflow:auto");

        builder.OpenElement(5, "label");
        // css_ServiceType is appended so that a failed name validation can restyle this label.
        builder.AddAttribute(6, "class", "font-medium my-auto " + css_ServiceType);
        builder.AddAttribute(7, "for", "servicetype-name");
        builder.AddContent(8, ADCommercialRESX.ServiceType);
        builder.AddContent(9, ":");
        builder.CloseElement();
        builder.AddMarkupContent(10, "\r\n            ");
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "col-span-3");
        builder.OpenComponent<DRARIRATextBox>(13);
        builder.AddComponentParameter(14, "Id", "servicetype-name");
        builder.AddComponentParameter(15, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(16, "Text", ServiceTypeInfo.ServiceTypeName);
        // The callback writes straight into the model. TextExpression lets the text box identify
        // the bound property.
        builder.AddComponentParameter(17, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => ServiceTypeInfo.ServiceTypeName = value));
        builder.AddComponentParameter(18, "TextExpression",
            (Expression<Func<string>>)(() => ServiceTypeInfo.ServiceTypeName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(19, "\r\n\r\n            ");

        builder.OpenElement(20, "label");
        builder.AddAttribute(21, "class", "font-medium my-auto");
        builder.AddAttribute(22, "for", "servicetype-description");
        builder.AddContent(23, ADCommercialRESX.Description);
        builder.AddContent(24, ":");
        builder.CloseElement();
        builder.AddMarkupContent(25, "\r\n            ");
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "col-span-3");
        builder.OpenComponent<DRARIRATextBox>(28);
        builder.AddComponentParameter(29, "Id", "servicetype-description");
        builder.AddComponentParameter(30, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(31, "Text", ServiceTypeInfo.Description);
        builder.AddComponentParameter(32, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => ServiceTypeInfo.Description = value));
        builder.AddComponentParameter(33, "TextExpression",
            (Expression<Func<string>>)(() => ServiceTypeInfo.Description));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(34, "\r\n\r\n            ");

        builder.OpenElement(35, "label");
        builder.AddAttribute(36, "class", "font-medium my-auto");
        builder.AddAttribute(37, "for", "servicetype-taxrate");
        builder.AddContent(38, ADCommercialRESX.TaxRate);
        builder.AddContent(39, ": ");
        builder.CloseElement();
        builder.AddMarkupContent(40, "\r\n            ");
        builder.OpenComponent<DRARIRANumericTaxRate>(41);
        builder.AddComponentParameter(42, "DisplayBtnLockUnlockTaxRate", false);
        builder.AddComponentParameter(43, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(44, "Value", ServiceTypeInfo.TaxRate);
        builder.AddComponentParameter(45, "ValueChanged",
            EventCallback.Factory.Create<double?>(this, value => ServiceTypeInfo.TaxRate = value));
        builder.CloseComponent();
        // The two empty labels take up grid cells so the price component lines up in the field
        // column.
        builder.AddMarkupContent(46, "\r\n\r\n            <label class=\"font-medium my-auto\" for=\"servicetype-placeholder\"></label>\r\n            <label></label>\r\n\r\n                ");

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "pwe-grid col-span-3");
        builder.OpenComponent<DRARIRAPriceComponentWithExemptCosts>(49);
        // The price component gets the current TaxRate, so changing the tax rate re-renders it
        // with the new percentage.
        builder.AddComponentParameter(50, "TaxPercent", ServiceTypeInfo.TaxRate);
        builder.AddComponentParameter(51, "EnableVATExemptCosts", InvoicingEnableVATExemptCosts);
        builder.AddComponentParameter(52, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(53, "NetPrice", ServiceTypeInfo.Costs);
        builder.AddComponentParameter(54, "NetPriceChanged",
            EventCallback.Factory.Create<decimal?>(this, value => ServiceTypeInfo.Costs = value));
        builder.AddComponentParameter(55, "NetPriceNotDeductible", ServiceTypeInfo.CostsNotDeductible);
        builder.AddComponentParameter(56, "NetPriceNotDeductibleChanged",
            EventCallback.Factory.Create<decimal?>(this, value => ServiceTypeInfo.CostsNotDeductible = value));
        builder.CloseComponent();
        builder.CloseElement();

        // The error box appears only while errorMessage is non-empty.
        if (!string.IsNullOrEmpty(errorMessage))
        {
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "col-start-1 col-end-5 m-32 border border-red-500 p-4 text-red-500");
            builder.AddContent(59, errorMessage);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    #region Properties

    private string CommercialClassValue = ADCommercialRESX.CommercialClass_VariableHeight;
    private bool InvoicingEnableVATExemptCosts { get; set; }
    /// <summary>
    /// The default of true keeps the form read-only until rights and data have been processed.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;

    /// <summary>
    /// The setting names the ServiceType table and its key property, and lists only ServiceTypeName
    /// for localization; nameof gives fixed strings at compile time.
    /// </summary>
    protected LocalizationDataSetting _LocalizationDataSetting { get; set; } = new LocalizationDataSetting()
    {
        TableName = "ServiceType",
        PropNamePKID = nameof(ServiceTypeInfo.ServiceTypeID),
        LstProperties = new List<string>()
                {
                    nameof(ServiceTypeInfo.ServiceTypeName),
                }
    };
    /// <summary>
    /// This is the label's normal class, which validation may replace through the ref parameter.
    /// </summary>
    string css_ServiceType = "text-black";
    #endregion
}
