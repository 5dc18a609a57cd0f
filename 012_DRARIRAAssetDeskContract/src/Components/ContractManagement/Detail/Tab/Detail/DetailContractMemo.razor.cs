using System.Linq.Expressions;
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls;
using static DRARIRA.Controls.Classes.ValidateFieldHelper;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using System.Net.Http.Json;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Contract.Resources;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail;

public class DetailContractMemo : DRARIRAEditFormTemplateAPI, IFormDetail, IFormDetailBase
{
    #region "Setup"
    [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private SaleTaxHelper SaleTaxClassic { get; set; } = default!;
    [Inject] Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; }
    [Inject] IJSRuntime JsRuntime { get; set; }

    #pragma warning disable S1450
    [Inject] private HttpClient httpClient { get; set; } = default!;
    #pragma warning restore S1450

    [Inject] ApiHttpClientFactory apiHttpClient { get; set; } = default!;


    [Parameter]
    public FormDetailBaseData DetailDataInfo { get; set; } = default!;

    /// <summary>
    /// Přenáším z DetailContractExpand
    /// </summary>
    [CascadingParameter] private DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;

    private ContractMemoIOModel ContractMemoInfo { get; set; } = new();
    private ContractMemoIOModel ContractMemoInfoOriginal { get; set; } = new();

    bool IsReadOnly { get; set; } = true;

    /// <summary>
    /// List práv
    /// </summary>
    [CascadingParameter]
    public List<int> RightsList { get; set; }

    /// <summary>
    /// Uživatel má právo číst
    /// </summary>
    public bool Right_Readable { get; set; }

    /// <summary>
    /// Uživatel má právo editovat
    /// </summary>
    public bool Right_Editable { get; set; }

    string css_Title = "text-black";
    string css_Notice = "text-black";

    protected override async Task OnParametersSetAsync()
    {
        //Pro optimalizaci přidávám do listu a pokud již v listu je tak nepředávám data
        if (DetailDataInfo != null && RightsList != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            // The type name is added before any await, so later parameter sets on the same
            // DetailDataInfo skip loading and cannot overwrite edits in progress.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            await CheckRights();
            // Editing needs the update right, and is also blocked in demo mode or when the caller
            // allows reading only.
            IsReadOnly = !Right_Editable || DetailDataInfo.DemoMode || DetailDataInfo.OnlyRightRead;

            if (DetailDataInfo.PKID != null)
            {
                //Mám primary key

                // Pro každý request vytvoříme nový HttpClient
                HttpClient httpClient = await GetAuthenticatedClient(apiHttpClient);
                // The request is kept as a task because both the JSON helper and ShowError take
                // the task itself.
                Task<HttpResponseMessage> loadTask = httpClient.GetAsync($"ContractMemo/{DetailDataInfo.PKID}");

                // Deserializace JSON odpovědi do objektu JsonResponse<ContractMemoIOModel>
                var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<ContractMemoIOModel>>(loadTask);

                // Kontrola, zda vrácená data obsahují výsledek
                if (jsonResponse?.IsSuccess == true)
                {
                    ContractMemoInfo = jsonResponse.Data;
                    // This snapshot is the baseline that Cancel and Store compare against to
                    // detect unsaved changes.
                    ContractMemoInfoOriginal = ContractMemoInfo.DeepClone<ContractMemoIOModel>();
                }
                //If the user has no rights
                else if (jsonResponse?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    // The token is removed before the forced reload, so the restarted app does not
                    // reuse the expired session.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo($"/redirectToLogin", forceLoad: true);
                }
                else
                {
                    //když je třeba chyba 423 zamčenao , nebo 404 nenelezeno atd.
                    await PopupMessageBox.ShowError(loadTask, jsonResponse?.Message);
                }
            }
            else
            {
                //Nemám primary key, tj. data neexistují, tak def.data z datasource, pokud existují, povinné pole datasource
                if (DetailDataInfo.StoreDataToAPI == false && DetailDataInfo.CurrentDataSourceItem != null)
                {
                    // A copy of the data source item is edited; Store puts it back into the list.
                    ContractMemoInfo = (DetailDataInfo.CurrentDataSourceItem as ContractMemoIOModel).DeepClone<ContractMemoIOModel>();
                    ContractMemoInfoOriginal = ContractMemoInfo.DeepClone<ContractMemoIOModel>();
                }
            }
        }
    }
    #endregion

    #region "Funkce z DRARIRAEditFormTemplate"

    [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; } = default!;

    /// <summary>
    /// Tato metoda se zavolá při požadavku na ukončení formuláře.
    /// Tuto funkci je možné použít k potvrzní Cancel a je možné jí kdykoliv zavolat z nadřazeného formuláře.
    /// </summary>
    /// <returns>Při true dostanu requested Cancel a je možné editační formulář ukončit</returns>
    public async Task<TypeOfCancelResult> Cancel()
    {
        // The current model is compared with the snapshot of the last loaded or stored state, and the result says
        // whether closing may proceed.
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(ContractMemoInfo, ContractMemoInfoOriginal);
    }

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; } = default!;

    /// <summary>
    /// Ident.: Optimization
    /// Tato metoda se zavolá při požadavku na uložení stavu formuláře.
    /// </summary>
    /// <returns>Vrací se TypeOfStoreResult, podle toho se pak volá událost a zobrazuje se toastneu </returns>
    public async Task<TypeOfStoreResult> Store()
    {
        // The change check runs before validation, so closing an untouched, empty form does not
        // raise required-field errors.
        if (!DataIsChangedHelper.HasPropItemChanged(ContractMemoInfo, ContractMemoInfoOriginal))
        {
            //Pokud data nejsou změněna tak nemá cenu je ukládat
            return TypeOfStoreResult.NoRequestedChange;
        }

        if (ContractMemoInfo != null)
        {
            // V tomto formuláři je možné pokud ještě není plně vygenerovaný, ukládat do lokální proměnné ContractMemoInfo
            // Tato se pak použije při Insertu nového záznasmu

            StringBuilder sb = new();

            // Both fields are required, and whitespace-only text counts as empty. Each failure
            // appends to sb, and the css field is passed by ref for the label class used in
            // rendering.
            ValidateField(string.IsNullOrWhiteSpace(ContractMemoInfo?.Title), ADContractRESX.Title, ref css_Title, sb);
            ValidateField(string.IsNullOrWhiteSpace(ContractMemoInfo?.Notice), ADContractRESX.Notice, ref css_Notice, sb);
            // Any collected message blocks saving and is shown to the user in a single box.
            if (sb.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", sb.ToString(), DRARIRAPopupMessageBox.ButtonOk);
                return TypeOfStoreResult.NotStored;
            }

            // In local mode a new record is appended to the data source, and the edited copy of an
            // existing item replaces that item.
            if (DetailDataInfo?.StoreDataToAPI == false)
            {
                //lokální byznys pro předávání do DataSource, nening log o API

                if (DetailDataInfo?.LstDataSource != null)
                {
                    DetailDataInfo.AddItemToLstDataSource(ContractMemoInfo);
                }

                return TypeOfStoreResult.Stored;
            }

            // Convert.ToInt32 of a null FKID gives 0, so a missing FKID leaves ContractID at
            // default and the next check refuses to store.
            if (ContractMemoInfo.ContractID == default)
            {
                //Tak zkusím to doplnit od klasického ID
                ContractMemoInfo.ContractID = Convert.ToInt32(DetailDataInfo?.FKID);
            }

            // A memo is never sent without a parent contract id.
            if (ContractMemoInfo.ContractID == default)
            {
                return TypeOfStoreResult.NotStored;
            }

            // Pro každý request vytvoříme nový HttpClient
            HttpClient httpClient = await GetAuthenticatedClient(apiHttpClient);

            // Odeslání PUT nebo POST requestu
            Task<HttpResponseMessage> storeTask = httpClient.PutAsJsonAsync("ContractMemo", ContractMemoInfo);

            // Deserializace JSON odpovědi do objektu JsonResponse
            JsonResponse? jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(storeTask);

            // In every case except success, execution falls through and the method returns
            // NotStored. That includes the 401 redirect.
            if (jsonResponse?.IsSuccess == true)
            {
                //Update info into parent component
                if (DetailDataInfo != null && jsonResponse.Data != null && jsonResponse.Data is long)
                {
                    // PKID is updated only when the API returns a boxed long. Convert.ToInt32
                    // throws OverflowException for a PKID above Int32.MaxValue.
                    DetailDataInfo.PKID = Convert.ToInt64(jsonResponse.Data);
                    if (ContractMemoInfo != null)
                    {
                        ContractMemoInfo.ContractMemoID = Convert.ToInt32(DetailDataInfo.PKID);
                    }
                }

                ContractMemoInfoOriginal = ContractMemoInfo.DeepClone<ContractMemoIOModel>();

                //Vyvolání událost "o uložení"
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });

                return TypeOfStoreResult.Stored;
            }
            //If the user has no rights
            else if (jsonResponse?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo($"/redirectToLogin", forceLoad: true);
            }
            else
            {
                //když je třeba chyba 423 zamčenao , nebo 404 nenelezeno atd.
                await PopupMessageBox.ShowError(storeTask, jsonResponse?.Message);
            }
        }

        return TypeOfStoreResult.NotStored;
    }
    #endregion

    #region "Funkce"
    public Task CheckRights()
    {
        // With no rights list, both rights keep their previous values, which are false unless they
        // were set earlier.
        if (RightsList == null)
        {
            return Task.CompletedTask;
        }

        Right_Editable = RightsList.Contains(102);//UpdateBtn
        Right_Readable = RightsList.Contains(101);//ReadBtn

        return Task.CompletedTask;
    }
    #endregion

    #region "Render"
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null model, for example after a failed load, is replaced so the text boxes bind to
        // empty fields instead of throwing.
        ContractMemoInfo ??= new ContractMemoIOModel();

        // Without the read right the tab renders no markup at all.
        if (!Right_Readable)
        {
            return;
        }

        Expression<Func<string>> titleExpression = () => ContractMemoInfo.Title;
        Expression<Func<string>> noticeExpression = () => ContractMemoInfo.Notice;

        // Sequence numbers are fixed literals so the diffing can match frames between renders.
        // Keep them constant and unique, and gaps are allowed.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "overflow:auto; height: calc(100vh - 40rem) !important");
        builder.AddAttribute(2, "class", "grid grid-cols-[13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");

        builder.OpenElement(3, "label");
        builder.AddAttribute(4, "class", "font-medium my-auto " + css_Title);
        builder.AddAttribute(5, "for", "Title");
        builder.AddContent(6, ADContractRESX.Title);
        builder.AddContent(7, ":");
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.OpenComponent<DRARIRATextBox>(10);
        builder.AddComponentParameter(11, "Id", "Title");
        builder.AddComponentParameter(12, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(13, "Text", ContractMemoInfo.Title);
        // The callback writes straight into the model, so the change check sees edits without a
        // separate sync step.
        builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, value => ContractMemoInfo.Title = value));
        builder.AddComponentParameter(15, "TextExpression", titleExpression);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(17, "label");
        builder.AddAttribute(18, "class", "font-medium mt-4 " + css_Notice);
        builder.AddAttribute(19, "for", "Notice");
        builder.AddContent(20, ADContractRESX.Notice);
        builder.AddContent(21, ":");
        builder.CloseElement();

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "row-span-2");
        builder.OpenComponent<DRARIRAMemoEdit>(25);
        builder.AddComponentParameter(26, "Rows", 3);
        builder.AddComponentParameter(27, "Id", "Notice");
        builder.AddComponentParameter(28, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(29, "Text", ContractMemoInfo.Notice);
        builder.AddComponentParameter(30, "TextChanged", EventCallback.Factory.Create<string>(this, value => ContractMemoInfo.Notice = value));
        builder.AddComponentParameter(31, "TextExpression", noticeExpression);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }
    #endregion
}
