/*
 * Shows and edits the mobile SIM contract record on a contract detail tab and saves it. When
 * parameters first arrive, it works out the user's rights and loads the record, either from the
 * API by primary key or from an in-memory item. It keeps a deep-cloned snapshot of the record, and
 * Cancel and Store compare the working copy against it. Store either puts the record into a local
 * data source or sends it to the API with PUT. The layout is built by hand with RenderTreeBuilder
 * helpers, each wrapping one label or field in its own region.
 */
#nullable disable
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;

/// <summary>
/// A detail-tab component. The host calls Cancel and Store on it, and the edited record lives in
/// ContractMobileInfo.
/// </summary>
public class DetailAssignment_SIM : DRARIRAEditFormTemplateAPI, IFormDetail
{
    /// <summary>
    /// Shared context from the host: the reload markers, PKID/FKID, the store mode and the
    /// in-memory data source.
    /// </summary>
    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; }

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>
    /// The working copy that the rendered controls bind to. The setters passed to the field helpers
    /// write into it.
    /// </summary>
    private ContractMobileIOModel ContractMobileInfo { get; set; }

    /// <summary>
    /// A deep-cloned snapshot taken right after loading. Cancel and Store compare the working copy
    /// against it to detect edits.
    /// </summary>
    private ContractMobileIOModel ContractMobileInfoOriginal { get; set; }

    [CascadingParameter]
    public List<int> RightsList { get; set; }

    /// <summary>
    /// Stays true until OnParametersSetAsync has evaluated rights, so controls render read-only
    /// before then.
    /// </summary>
    bool IsReadOnly { get; set; } = true;
    public bool Right_Readable { get; set; } = false;
    public bool Right_Editable { get; set; } = false;

    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Passed as NullText to the ContractType box and to the read-only secret boxes.
    /// </summary>
    string ClientSecretNullText { get; set; } = "";





    protected override async Task OnParametersSetAsync()
    {
        // LstNotReload acts as a once-only marker keyed by this type's name. The name is added
        // before loading starts, so later parameter updates skip the reload even if this load
        // fails.
        if (DetailDataInfo != null && RightsList != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            await CheckRights();
            // Has to run after CheckRights, because Right_Editable is only set there. Demo mode or
            // read-only access forces read-only even when the edit right is present.
            IsReadOnly = !Right_Editable || DetailDataInfo.DemoMode || DetailDataInfo.OnlyRightRead;


            // With a primary key the record comes from the API. Without one, the in-memory item is
            // used only when the host is not storing to the API.
            if (DetailDataInfo.PKID is not null )
            {
                var httpClient = await GetAuthenticatedClient(apiHttpClient);
                
                // The request task is not awaited here. It is handed to the factory helper for
                // deserialising and, on failure, to ShowError as well.
                var apiTask = httpClient.GetAsync($"ContractMobile/{DetailDataInfo.PKID}");
                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<ContractMobileIOModel>>(apiTask);
                                     
                if (response?.IsSuccess == true) 
                {
                    ContractMobileInfo = response.Data;
                    // The snapshot is taken only on a successful load. If the load fails, both
                    // fields stay unset.
                    ContractMobileInfoOriginal = ContractMobileInfo.DeepClone();

                }
                else
                {
                    // On 401 the stored access token is removed and a full page reload to the
                    // login route is forced. Any other failure shows the API message in the popup.
                    if (response is not null && response.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(apiTask, response?.Message);
                    }
                }
            } 
            else
            {
                if (!DetailDataInfo.StoreDataToAPI && DetailDataInfo.CurrentDataSourceItem is not null)
                {
                    // The same object reference as the host's item is kept, so edits change that
                    // item directly.
                    ContractMobileInfo = DetailDataInfo.CurrentDataSourceItem as ContractMobileIOModel;
                    ContractMobileInfoOriginal = ContractMobileInfo.DeepClone();
                }
                
            }
                
        }

}


    #region CheckDataChanged 

    [CascadingParameter]
    private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    /// <summary>
    /// Delegates to the cascading warning component. It compares the working copy against the
    /// snapshot and returns whatever that component decides.
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel()
    {
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(ContractMobileInfo, ContractMobileInfoOriginal);
    }

    #endregion



    #region Store 


    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// The steps run in order: return NoChanges if nothing differs from the snapshot; handle local
    /// storage without the API; fill in ContractID; PUT to the API. Every path that does not return
    /// earlier ends in Error, including a null working copy and a failed call.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        // ----- check for any changes
        if (!DataIsChangedHelper.HasPropItemChanged(ContractMobileInfo, ContractMobileInfoOriginal) )
        {
            return TypeOfStoreResult.NoChanges;
        }
        else
        {
            if (ContractMobileInfo is not null)
            {  
                #region For View in Ticket Editform
          
                // Uses == false, so a null DetailDataInfo gives null here and falls through to the
                // API path instead of the local one.
                if (DetailDataInfo?.StoreDataToAPI == false)
                {
                    // When CurrentDataSourceItem is set, the working copy is that same object, so
                    // the edits are already in the list. Only a new record with no current item
                    // gets added.
                    if (DetailDataInfo.CurrentDataSourceItem is null)
                    {
                        if (DetailDataInfo?.LstDataSource != null)
                        {
                            DetailDataInfo.AddItemToLstDataSource(ContractMobileInfo);
                        }
                    }
                
                    return TypeOfStoreResult.ItemAdded;
                }
                
                #endregion

                // FKID is read at save time, not at load. For example, FKID 42 sets ContractID to
                // 42. A null FKID converts to 0 and is rejected just below.
                if (ContractMobileInfo?.ContractID == 0 )
                {
                    ContractMobileInfo.ContractID = Convert.ToInt32(DetailDataInfo?.FKID); // Нужно, потому что ID может появиться между загрузкой формы, и записткой данных
                }
                if (ContractMobileInfo?.ContractID == 0)
                {
                    return TypeOfStoreResult.Error;
                }

                var httpClient = await GetAuthenticatedClient(apiHttpClient);
                // PUT sends the whole working copy to the API, whether the record is new or
                // already exists.
                var apiTask = httpClient.PutAsJsonAsync("ContractMobile", ContractMobileInfo);
                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(apiTask);

                if (response?.IsSuccess == true)
                {
                    // PKID is updated only when Data arrives boxed as a long, and any other
                    // runtime type leaves it unchanged. For example, Data 57L sets PKID to 57, and
                    // ContractMobileID becomes 57 through an int conversion.
                    if (DetailDataInfo != null && response.Data is not null && response.Data is long pkid)
                    {
                        DetailDataInfo.PKID = Convert.ToInt64(response.Data);
                        if (ContractMobileInfo is not null)
                            ContractMobileInfo.ContractMobileID = Convert.ToInt32(DetailDataInfo.PKID);
                    }
            

                    // Raised through the cascading callback, so the parent shows the saved-data
                    // toast.
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
                    return TypeOfStoreResult.ItemAdded;
                }
                else
                {
                    // Same 401 handling as on load. Afterwards control falls through to the final
                    // Error result.
                    if (response is not null && response.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(apiTask, response?.Message);
                    }
                }
              

            }
            
        }       
        // Reached after a failed API call or when the working copy is null.
        return TypeOfStoreResult.Error;
    }
    #endregion 

    #region NonStandardMethods 

    /// <summary>
    /// Get text for masked/secret values
    /// </summary>
    /// <param name="expression"></param>
    /// <returns></returns>
    private string GetMaskedText(Expression<Func<string>> expression)
    {
        if (!IsReadOnly && expression != null)
        {
            var txt = expression.Compile().Invoke();
            if (!string.IsNullOrEmpty(txt))
            {
                return new string('*', txt.Length);
            }
            else
            {
                return string.Empty;
            }
        }
        else
        {
            return string.Empty;
        }

    }


    /// <summary>
    /// Runs synchronously and returns a completed task. A null list leaves both flags at their
    /// previous values. Otherwise each flag is set from whether the list contains 102 or 101.
    /// </summary>
    public Task CheckRights()
    {
        if (RightsList is null)
        {
            return Task.CompletedTask;
        }

        Right_Editable = RightsList.Contains(102);
        Right_Readable = RightsList.Contains(101);
        return Task.CompletedTask;
    }

    #endregion

    #region Layout

    /// <summary>
    /// Builds the layout without Razor markup. Each helper gets its own outer sequence number and
    /// wraps its content in a region, so the inner numbers can start again at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Makes sure the bindings have a target before the load completes, so the render never
        // dereferences null.
        if (ContractMobileInfo is null)
        {
            ContractMobileInfo = new ContractMobileIOModel();
        }

        // Without the read right, the field grid is not rendered and only the style block is
        // emitted.
        if (Right_Readable)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "overflow:auto; height: calc(100vh - 40rem) !important");
            // A four-column grid, so the label/field pairs fill two pairs per row: general fields
            // on the left, secret codes on the right.
            builder.AddAttribute(2, "class", "grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");

            AddLabel(builder, 3, "my-auto", "MobileNo", ADContractRESX.MobileNo);
            AddTextBox(builder, 4, "MobileNo", ContractMobileInfo.MobileNo, v => ContractMobileInfo.MobileNo = v, () => ContractMobileInfo.MobileNo);

            AddLabel(builder, 5, "mt-4", "PIN", ADContractRESX.PIN);
            AddSecretBox(builder, 6, "PIN", ContractMobileInfo.PIN, v => ContractMobileInfo.PIN = v, () => ContractMobileInfo.PIN);

            AddLabel(builder, 7, "my-auto", "Employee_FullName", ADContractRESX.Employee_FullName);
            AddEmployeeComboBox(builder, 8);

            AddLabel(builder, 9, "mt-4", "PUK", "PUK");
            AddSecretBox(builder, 10, "PUK", ContractMobileInfo.PUK, v => ContractMobileInfo.PUK = v, () => ContractMobileInfo.PUK);

            AddLabel(builder, 11, "my-auto", "Provider", ADContractRESX.Provider);
            AddTextBox(builder, 12, "Provider", ContractMobileInfo.Provider, v => ContractMobileInfo.Provider = v, () => ContractMobileInfo.Provider);

            AddLabel(builder, 13, "mt-4", "PIN2", "PIN2");
            AddSecretBox(builder, 14, "PIN2", ContractMobileInfo.PIN2, v => ContractMobileInfo.PIN2 = v, () => ContractMobileInfo.PIN2);

            AddLabel(builder, 15, "my-auto", "ContractType", ADContractRESX.ContractType);
            AddTextBox(builder, 16, "ContractType", ContractMobileInfo.ContractType, v => ContractMobileInfo.ContractType = v, () => ContractMobileInfo.ContractType, withNullText: true);

            AddLabel(builder, 17, "mt-4", "PUK2", "PUK2");
            AddSecretBox(builder, 18, "PUK2", ContractMobileInfo.PUK2, v => ContractMobileInfo.PUK2 = v, () => ContractMobileInfo.PUK2);

            AddLabel(builder, 19, "my-auto", "Tariff", ADContractRESX.Tariff);
            AddTextBox(builder, 20, "Tariff", ContractMobileInfo.Tariff, v => ContractMobileInfo.Tariff = v, () => ContractMobileInfo.Tariff);

            AddLabel(builder, 21, "mt-4", "ApplicationArea", ADContractRESX.ApplicationArea);
            AddTextBox(builder, 22, "ApplicationArea", ContractMobileInfo.ApplicationArea, v => ContractMobileInfo.ApplicationArea = v, () => ContractMobileInfo.ApplicationArea);

            AddLabel(builder, 23, "my-auto", "CardNo", ADContractRESX.CardNo);
            AddTextBox(builder, 24, "CardNo", ContractMobileInfo.CardNo, v => ContractMobileInfo.CardNo = v, () => ContractMobileInfo.CardNo);

            AddLabel(builder, 25, "mt-4", "MasterCard", ADContractRESX.MasterCard);
            AddTextBox(builder, 26, "MasterCard", ContractMobileInfo.MasterCard, v => ContractMobileInfo.MasterCard = v, () => ContractMobileInfo.MasterCard);

            builder.CloseElement();
        }

        // Uses sequence 27, after all the grid's call sites, and is emitted whether or not the
        // grid renders. It defines the masked-password-box style.
        builder.AddMarkupContent(27, "<style>\r\n    .masked-password-box {\r\n        font-family: 'Segoe UI', Tahoma, Geneva, Verdana, sans-serif;\r\n        font-size: 14px;\r\n        letter-spacing: 2px;\r\n        direction: ltr;\r\n    }\r\n</style>");
    }

    /// <summary>
    /// The region keeps the inner numbers 0–4 separate for each call site. forId matches the Id
    /// given to the paired field helper.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string spacing, string forId, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", $"font-medium {spacing}");
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text);
        builder.AddContent(4, ":");
        builder.CloseElement();
        builder.CloseRegion();
    }

    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string value, Action<string> setValue, Expression<Func<string>> valueExpression, bool withNullText = false)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenComponent<DRARIRATextBox>(1);
        builder.AddComponentParameter(2, "Id", id);
        if (withNullText)
        {
            builder.AddComponentParameter(3, "NullText", ClientSecretNullText);
        }
        builder.AddComponentParameter(4, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(5, "Text", value);
        builder.AddComponentParameter(6, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(7, "TextExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// In edit mode it renders a masked password box bound through Value/ValueChanged. In read-only
    /// mode it renders a read-only password-mode text box.
    /// </summary>
    private void AddSecretBox(RenderTreeBuilder builder, int sequence, string id, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        if (!IsReadOnly)
        {
            // The two branches use different sequence numbers (1 and 4). When IsReadOnly flips,
            // the diff sees a different component and replaces the old one instead of reusing it.
            builder.OpenComponent<DRARIRAMaskedPasswordTextBox>(1);
            builder.AddComponentParameter(2, "Value", value);
            // Wraps the synchronous setter in a Task-returning delegate and returns a completed
            // task after the model property is written.
            builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, v =>
            {
                setValue(v);
                return Task.CompletedTask;
            }));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<DRARIRATextBox>(4);
            builder.AddComponentParameter(5, "Password", true);
            builder.AddComponentParameter(6, "ReadOnly", true);
            builder.AddComponentParameter(7, "NullText", ClientSecretNullText);
            builder.AddComponentParameter(8, "Id", id);
            builder.AddComponentParameter(9, "Text", value);
            builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
            builder.AddComponentParameter(11, "TextExpression", valueExpression);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Binds both EmployeeID and Employee_FullName. Picking an employee updates both properties on
    /// the working copy, and change detection compares the working copy against the snapshot.
    /// </summary>
    private void AddEmployeeComboBox(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenComponent<DRARIRAComboBoxEmployee>(1);
        builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(3, "Value", ContractMobileInfo.EmployeeID);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? v) => ContractMobileInfo.EmployeeID = v));
        // The explicit Expression casts are needed because the parameter values are passed as
        // object, so a bare lambda would have no target type.
        builder.AddComponentParameter(5, "ValueExpression", (Expression<Func<int?>>)(() => ContractMobileInfo.EmployeeID));
        builder.AddComponentParameter(6, "Text", ContractMobileInfo.Employee_FullName);
        builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, (string v) => ContractMobileInfo.Employee_FullName = v));
        builder.AddComponentParameter(8, "TextExpression", (Expression<Func<string>>)(() => ContractMobileInfo.Employee_FullName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    #endregion


}
