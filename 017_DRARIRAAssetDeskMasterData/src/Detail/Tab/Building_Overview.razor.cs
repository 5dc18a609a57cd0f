/*
 * Shows and edits one building's master data (name, location, floor space, description and
 * address) as a hand-built Blazor render tree. When parameters arrive, the full record is fetched
 * from the API once per component instance and kept twice: a working copy bound to the inputs and
 * a deep-cloned snapshot used for change checks and for Cancel. Edit, Save and Cancel switch the
 * read-only state, and Store validates the name, asks for a movement reason if the location
 * changed, sends a PUT and handles success, duplicates, an invalid token and other errors. Rights
 * from a cascaded list decide whether the form is shown and whether it can be edited.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.Tree.MovementReason;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;




namespace DRARIRA.AssetDesk.MasterData.Detail.Tab;
public class Building_Overview : ComponentBase, IFormDetail
{
    /// <summary>
    /// Model whose Description must be non-empty; DataAnnotations validation reports the localized
    /// resource message when it is missing.
    /// </summary>
    public class DescriptionIOModel
    {
        [Required(ErrorMessageResourceName = "Localization_DescriptionRequired", ErrorMessageResourceType = typeof(ADMasterDataRESX))]
        public string Description { get; set; } = string.Empty;
    }
    /// <summary>
    /// Carries the PKID to load, the demo flag and LstNotReload, the list of component type names
    /// that have already loaded and must not load again.
    /// </summary>
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
    /// <summary>
    /// When true the form starts read-only with its own Edit/Save/Cancel buttons, a fixed-height
    /// layout, a loading panel and a toast after saving.
    /// </summary>
    [Parameter] public bool DetailFormWithEditBtn { get; set; }

    /// <summary>
    /// Text shown in the red warning box under the fields; it is set when the API reports a
    /// duplicate and cleared by Store and Cancel_Click.
    /// </summary>
    private string warningDescription;
    public bool showReasonDialog;
    private TreeMovementReasonPopup treeMovementReasonPopup;

    /// <summary>
    /// CSS class of the field grid; OnParametersSetAsync switches it to the fixed-height class in
    /// edit-button mode.
    /// </summary>
    string MasterdataClassValue = ADMasterDataRESX.MasterdataClass_VariableHeight;
    protected DescriptionIOModel DescriptionInfo = new DescriptionIOModel();
    /// <summary>
    /// Working copy bound to the inputs; BuildRenderTree replaces it or its parts with empty
    /// objects when they are null, so bindings never hit null.
    /// </summary>
    BuildingFullInfoIOModel BuildingInfo { get; set; }
    /// <summary>
    /// Snapshot of the last loaded or saved state; Store, Cancel and GetTreeMovementReason compare
    /// the working copy against it.
    /// </summary>
    BuildingFullInfoIOModel BuildingOriginalInfo { get; set; }
    /// <summary>
    /// Starts true, so nothing can be edited until rights and mode have been checked.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;
    /// <summary>
    /// Extra class for the name label, passed by ref to the validation helper so it can be replaced
    /// to mark the field.
    /// </summary>
    string css_DisplayName = "text-black";
    [CascadingParameter(Name = nameof(PopupMessageBox))] DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [CascadingParameter(Name = nameof(ShowLoadingPanel))] EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
    /// <summary>
    /// Implemented explicitly, so the code reaches these members only through a cast to
    /// IFormDetail; the list holds numeric right IDs tested against SpecificObject values.
    /// </summary>
    [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
    bool IFormDetail.Right_Readable { get; set; }
    bool IFormDetail.Right_Editable { get; set; }
    /// <summary>
    /// Set when the location changed before a save; in edit-button mode it forces a full page
    /// reload after a successful store.
    /// </summary>
    private bool Reload { get; set; } = false;
    private bool ShowBtnEdit { get; set; }

    #region ' IFormDetail '

    /// <summary>
    /// Removes this type's name from LstNotReload so that a freshly created instance loads its data
    /// again in OnParametersSetAsync.
    /// </summary>
    protected override Task OnInitializedAsync()
    {
        if (DetailDataInfo is not null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(GetType().Name);
        }
        return base.OnInitializedAsync();
    }

    /// <summary>
    /// Runs on every parameter update but loads only once: the type name is added to LstNotReload
    /// before loading, so later updates skip the block until OnInitializedAsync of a new instance
    /// removes it. Nothing happens until both DetailDataInfo and the cascaded RightsList are
    /// present.
    /// </summary>
    protected async override Task OnParametersSetAsync()
    {
        if (DetailDataInfo is not null && ((IFormDetail)this).RightsList is not null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            DetailDataInfo.LstNotReload.Add(GetType().Name);
            if (DetailFormWithEditBtn)
            {
                MasterdataClassValue = ADMasterDataRESX.MasterdataClass_FixedHeight;
            }
            ShowBtnEdit = !DetailDataInfo.DemoMode;
            #region ' Rights '

            // Rights must be resolved before IsReadOnly is computed from Right_Editable.
            await CheckRights();
            // Read-only if any of the three holds: edit-button mode (editing starts with the Edit
            // button), no edit right, or demo mode.
            IsReadOnly = DetailFormWithEditBtn | !((IFormDetail)this).Right_Editable | DetailDataInfo.DemoMode;

            #endregion

            if (DetailDataInfo.PKID is not null)
            {
                if (DetailFormWithEditBtn)
                {
                    if (DetailFormWithEditBtn)
                    {
                        // Each outcome branch below invokes the panel callback again with default
                        // arguments.
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });
                    }
                }

                var client = await apiHttpClient.GetAuthenticatedClient();

                var url = $"Building/GetFullInfo/{DetailDataInfo.PKID}";
                // The request task is started here and handed to the factory helper, which awaits
                // and parses it; the same task is passed to ShowError on failure.
                var getMessage = client.GetAsync(url);
                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<BuildingFullInfoIOModel>>(getMessage);

                if (response?.IsSuccess ?? false)
                {
                    if (DetailFormWithEditBtn)
                    {
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    }

                    BuildingInfo = response.Data;

                    if (BuildingInfo is not null)
                    {
                        // A building without an address gets an empty one so the address inputs
                        // can bind to it.
                        BuildingInfo.AddressInfo ??= new API.BLL.IOModels.GenerateFromClassic.AddressIOModel();
                    }
                    // The snapshot is a separate copy, so edits to BuildingInfo never reach it.
                    // Store and Cancel compare against it. It is taken after the empty address is
                    // filled in, so both sides have the same shape.
                    BuildingOriginalInfo = DataHelper.DeepClone(BuildingInfo);
                }
                else if (response?.ErrorCode == API.Core.Enums.ErrorCodes.TokenInvalid)
                {
                    if (DetailFormWithEditBtn)
                    {
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    }
                    // An invalid token removes the stored access token and forces a full reload on
                    // the login redirect route.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // On any other failure the form stays read-only, and the Edit button is
                    // offered unless in demo mode.
                    ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
                    IsReadOnly = true;

                    if (DetailFormWithEditBtn)
                    {
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    }

                    await PopupMessageBox.ShowError(getMessage, response?.Message);
                }
            }
        }

        await base.OnParametersSetAsync();
    }

    /// <summary>
    /// Unlocks the inputs and hides the Edit button, which lets BuildRenderTree show Save and
    /// Cancel instead.
    /// </summary>
    private void Edit_Click()
    {
        IsReadOnly = false;
        ShowBtnEdit = false;
    }

    /// <summary>
    /// Discards edits by replacing the working copy with a fresh clone of the snapshot, so later
    /// edits still cannot reach the snapshot.
    /// </summary>
    private void Cancel_Click()
    {
        warningDescription = string.Empty;
        IsReadOnly = true;
        ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
        BuildingInfo = DataHelper.DeepClone(BuildingOriginalInfo);
    }

    /// <summary>
    /// Returns null when the location is unchanged or the popup reference has not been captured
    /// yet; otherwise it shows the popup for this building and returns its answer. Because of the
    /// null-conditionals, a missing BaseInfo on one side counts as a change. Example: snapshot
    /// LocationID 5, edited to 7, so Reload is set and the popup opens.
    /// </summary>
    private async Task<TreeMovementReasonResponseSet> GetTreeMovementReason()
    {
        //#################### Movement-Reason beim verschieben speichern

        TreeMovementReasonResponseSet? result = null;

        if (BuildingOriginalInfo?.BaseInfo?.LocationID != BuildingInfo?.BaseInfo?.LocationID)
        {
            Reload = true;
            if (treeMovementReasonPopup is not null)
            {
                result = await treeMovementReasonPopup.ShowPopup(ConnectedNodeType.Building, BuildingInfo?.BaseInfo?.BuildingID);
            }
        }

        return result;

    }

    [CascadingParameter(Name = nameof(ShowToastNotification))] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    /// <summary>
    /// Button handler; the store result is discarded because the button only needs the side
    /// effects.
    /// </summary>
    async Task Save_Click() => await Store();

    /// <summary>
    /// Returns SuccessWithoutChanges without any request when nothing differs from the snapshot,
    /// and ErrorOccured on missing data, a blank name, a refused move, or any failed response. The
    /// steps run in order: validate, ask for the movement reason, then PUT.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        warningDescription = string.Empty;

        if (BuildingInfo is null) { return TypeOfStoreResult.ErrorOccured; }

        if (!DataIsChangedHelper.HasPropItemChanged(BuildingInfo, BuildingOriginalInfo)) { return TypeOfStoreResult.SuccessWithoutChanges; }


        #region ' Pflichtfelder Check '
        // Pflichtfelder bzw. DueToPropertysAreMandatory Prüfung
        StringBuilder sbAlert = new StringBuilder();

        // The condition is true for an empty or whitespace name; any text the helper writes into
        // sbAlert stops the save below.
        ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(BuildingInfo.BaseInfo.BuildingName), ADMasterDataRESX.DisplayName, ref css_DisplayName, sbAlert);

        if (sbAlert.Length > 0)
        {
            await PopupMessageBox.Show("Asset.Desk WEB", sbAlert.ToString(), DRARIRAPopupMessageBox.ButtonOk);
            return TypeOfStoreResult.ErrorOccured;
        }

        #endregion

        var treeMovementResult = await GetTreeMovementReason();
        // A popup answer with CanMoveTarget false cancels the save before anything is sent.
        if (treeMovementResult is not null && treeMovementResult.CanMoveTarget == false)
        {
            return TypeOfStoreResult.ErrorOccured;
        }

        // Cleared first so a reason from an earlier save is not sent again when the location did
        // not change this time.
        BuildingInfo.BaseInfo.StoreMovementReason = null;

        if (treeMovementResult != null)
        {
            BuildingInfo.BaseInfo.StoreMovementReason = treeMovementResult.MovementReason;
        }

        #region ' Store '

        var client = await apiHttpClient.GetAuthenticatedClient();

        var putMessage = client.PutAsJsonAsync("Building/StoreFullInfo", BuildingInfo);
        var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(putMessage);

        if (response?.IsSuccess ?? false)
        {
            // A numeric Data value is taken as the stored record's key and written back to PKID.
            if (DetailDataInfo is not null && response.Data is not null && response.Data is long)
            {
                DetailDataInfo.PKID = Convert.ToInt64(response.Data);
            }

            if (DetailFormWithEditBtn)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
            }

            // After saving, edit-button mode returns to read-only, and otherwise editing stays
            // open only with the edit right.
            IsReadOnly = DetailFormWithEditBtn | !((IFormDetail)this).Right_Editable;
            ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;

            if (DetailFormWithEditBtn)
            {
                // In edit-button mode a change of name or location reloads the page at the
                // building's route, e.g. "/{building node type}/42"; the method returns at once
                // because the reload rebuilds the component and its snapshot.
                if (BuildingInfo?.BaseInfo?.BuildingID != 0)
                {
                    if (BuildingOriginalInfo?.BaseInfo?.BuildingName != BuildingInfo?.BaseInfo?.BuildingName || Reload)
                    {
                        var url = $"/{(int)ConnectedNodeType.Building}/{BuildingInfo?.BaseInfo?.BuildingID}";
                        Navigation.NavigateTo(url, true);

                        return TypeOfStoreResult.Success;
                    }
                }
            }
            // The snapshot is refreshed so that the next Store and Cancel compare against the
            // saved state.
            BuildingOriginalInfo = DataHelper.DeepClone(BuildingInfo);

            return TypeOfStoreResult.Success;
        }
        else if (response?.ErrorCode == API.Core.Enums.ErrorCodes.DuplicateFound)
        {
            // A duplicate keeps the form editable and shows the message in the red box rendered
            // under the fields.
            warningDescription = ADMasterDataRESX.DuplicateBuilding;
        }
        else if (response?.ErrorCode == API.Core.Enums.ErrorCodes.TokenInvalid)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            ShowBtnEdit = DetailDataInfo is not null && !DetailDataInfo.DemoMode;
            IsReadOnly = true;

            // Any other error locks the form and shows the request and the server message.
            await PopupMessageBox.ShowError(putMessage, response?.Message);
        }
        #endregion

        return TypeOfStoreResult.ErrorOccured;
    }
    [CascadingParameter(Name = nameof(EditFormWarningDataChanged))] DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
    /// <summary>
    /// Delegates to the cascaded warning component, which compares the working copy with the
    /// snapshot and decides the cancel result.
    /// </summary>
    public async Task<TypeOfCancelResult> Cancel()
    {
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(BuildingInfo, BuildingOriginalInfo);
    }

    /// <summary>
    /// Synchronous despite returning a Task. When RightsList is null the two rights keep their
    /// current values, which default to false, so the form stays hidden and locked.
    /// </summary>
    public Task CheckRights()
    {
        if (((IFormDetail)this).RightsList is not null)
        {
            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains((int)SpecificObjects.SpecificObject.Special_Detail_Building_Edit_SO);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains((int)SpecificObjects.SpecificObject.Special_Detail_Building_Read_SO);
        }

        return Task.CompletedTask;
    }
    #endregion

    #region ' Layout '

    /// <summary>
    /// Runs before the data arrives as well, which is why the null parts are filled with empty
    /// objects first. Without the read right only the movement-reason popup is rendered. Sequence
    /// numbers are fixed literals so that the diff matches frames between renders even when
    /// optional parts are left out.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        BuildingInfo ??= new BuildingFullInfoIOModel();
        BuildingInfo.BaseInfo ??= new API.BLL.IOModels.GenerateFromClassic.BuildingIOModel();
        BuildingInfo.AddressInfo ??= new API.BLL.IOModels.GenerateFromClassic.AddressIOModel();

        if (((IFormDetail)this).Right_Readable)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "px-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", MasterdataClassValue);
            builder.AddAttribute(4, "style", "overflow:auto");

            AddLabel(builder, 5, "building-name", ADMasterDataRESX.DisplayName, ":", "font-medium my-auto " + css_DisplayName);
            AddTextBox(builder, 6, true, null, BuildingInfo.BaseInfo.BuildingName, value => BuildingInfo.BaseInfo.BuildingName = value, () => BuildingInfo.BaseInfo.BuildingName);

            AddLabel(builder, 7, "building-location", ADMasterDataRESX.Location);
            builder.OpenComponent<DRARIRAComboBoxLocation>(8);
            // The location can be changed only while editing and with the separate change-location
            // right; a null rights list also locks it.
            builder.AddComponentParameter(9, "ReadOnly", IsReadOnly || ((IFormDetail)this).RightsList is null || !((IFormDetail)this).RightsList.Contains((int)SpecificObjects.SpecificObject.Special_Detail_Building_ChangeLocation_SO));
            builder.AddComponentParameter(10, "Value", BuildingInfo.BaseInfo.LocationID);
            // EventCallback.Factory with this component as receiver re-renders the component after
            // each value change.
            builder.AddComponentParameter(11, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { BuildingInfo.BaseInfo.LocationID = value; }));
            builder.AddComponentParameter(12, "ValueExpression", (Expression<Func<int?>>)(() => BuildingInfo.BaseInfo.LocationID));
            builder.CloseComponent();

            AddLabel(builder, 13, "building-space", ADMasterDataRESX.Space, " (m2):");
            builder.OpenComponent<DRARIRANumeric<double?>>(14);
            builder.AddComponentParameter(15, "Id", "building-space");
            builder.AddComponentParameter(16, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(17, "Value", BuildingInfo.BaseInfo.Space);
            builder.AddComponentParameter(18, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => { BuildingInfo.BaseInfo.Space = value; }));
            builder.AddComponentParameter(19, "ValueExpression", (Expression<Func<double?>>)(() => BuildingInfo.BaseInfo.Space));
            builder.CloseComponent();

            AddLabel(builder, 20, "building-description", ADMasterDataRESX.Description);
            AddTextBox(builder, 21, true, "building-description", BuildingInfo.BaseInfo.Description, value => BuildingInfo.BaseInfo.Description = value, () => BuildingInfo.BaseInfo.Description);

            AddLabel(builder, 22, "building-street", ADMasterDataRESX.Street);
            AddTextBox(builder, 23, true, "building-street", BuildingInfo.AddressInfo.Street, value => BuildingInfo.AddressInfo.Street = value, () => BuildingInfo.AddressInfo.Street);

            AddLabel(builder, 24, "building-country", ADMasterDataRESX.Country);
            builder.OpenComponent<DRARIRAComboBoxCountry>(25);
            builder.AddComponentParameter(26, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(27, "Value", BuildingInfo.AddressInfo.CountryID);
            builder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { BuildingInfo.AddressInfo.CountryID = value; }));
            builder.AddComponentParameter(29, "ValueExpression", (Expression<Func<int?>>)(() => BuildingInfo.AddressInfo.CountryID));
            builder.CloseComponent();

            AddLabel(builder, 30, "building-phone", ADMasterDataRESX.Phone);
            AddTextBox(builder, 31, false, "building-phone", BuildingInfo.AddressInfo.Phone, value => BuildingInfo.AddressInfo.Phone = value, () => BuildingInfo.AddressInfo.Phone);

            AddLabel(builder, 32, "building-city", ADMasterDataRESX.City);
            AddTextBox(builder, 33, false, "building-city", BuildingInfo.AddressInfo.City, value => BuildingInfo.AddressInfo.City = value, () => BuildingInfo.AddressInfo.City);

            AddLabel(builder, 34, "building-fax", ADMasterDataRESX.Fax);
            AddTextBox(builder, 35, false, "building-fax", BuildingInfo.AddressInfo.Fax, value => BuildingInfo.AddressInfo.Fax = value, () => BuildingInfo.AddressInfo.Fax);

            AddLabel(builder, 36, "building-zipcode", ADMasterDataRESX.ZipCode);
            AddTextBox(builder, 37, false, "building-zipcode", BuildingInfo.AddressInfo.ZipCode, value => BuildingInfo.AddressInfo.ZipCode = value, () => BuildingInfo.AddressInfo.ZipCode);

            AddLabel(builder, 38, "building-postBox", ADMasterDataRESX.PostBox);
            AddTextBox(builder, 39, false, "building-postBox", BuildingInfo.AddressInfo.Postbox, value => BuildingInfo.AddressInfo.Postbox = value, () => BuildingInfo.AddressInfo.Postbox);

            AddLabel(builder, 40, "building-email", ADMasterDataRESX.Email);
            AddTextBox(builder, 41, true, "building-email", BuildingInfo.AddressInfo.EMail, value => BuildingInfo.AddressInfo.EMail = value, () => BuildingInfo.AddressInfo.EMail);

            // Rendered only while a duplicate warning is pending; Store and Cancel_Click clear it.
            if (!string.IsNullOrEmpty(warningDescription))
            {
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "col-start-1 col-end-5 m-32 border border-red-500 p-4 text-red-500");
                builder.AddContent(44, warningDescription);
                builder.CloseElement();
            }

            builder.CloseElement();

            if (DetailFormWithEditBtn)
            {
                builder.OpenElement(45, "div");
                builder.AddAttribute(46, "class", "flex px-10 pb-6");

                // The Edit button needs both the flag, which is false in demo mode and while
                // editing, and the edit right.
                if (ShowBtnEdit && ((IFormDetail)this).Right_Editable)
                {
                    AddButton(builder, 47, "fcsbtn-green rounded-lg text-xl font-semibold", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click), ADMasterDataRESX.Edit);
                }

                if (!IsReadOnly)
                {
                    builder.OpenElement(48, "div");
                    builder.AddAttribute(49, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                    AddButton(builder, 50, "fcsbtn-green rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, Save_Click), ADMasterDataRESX.Save);
                    AddButton(builder, 51, "fcsbtn-secondary rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click), ADMasterDataRESX.Cancel);
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            builder.CloseElement();
        }

        // Rendered outside the rights check so the reference is always captured for
        // GetTreeMovementReason.
        builder.OpenComponent<TreeMovementReasonPopup>(52);
        builder.AddComponentReferenceCapture(53, value => treeMovementReasonPopup = (TreeMovementReasonPopup)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Wraps the label in a region so its inner sequence numbers 0 to 4 cannot clash with the
    /// caller's numbers.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string suffix = ":", string cssClass = "font-medium my-auto")
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text);
        builder.AddContent(4, suffix);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Reads IsReadOnly at render time, so all text boxes lock and unlock together. A wide box is
    /// wrapped in a col-span-3 div, and the Id is set only when one is given. The expression lets
    /// validation identify the bound property.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, bool wide, string id, string text, Action<string> setText, Expression<Func<string>> textExpression)
    {
        builder.OpenRegion(sequence);
        if (wide)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-span-3");
        }

        builder.OpenComponent<DRARIRATextBox>(2);
        builder.AddComponentParameter(3, "ReadOnly", IsReadOnly);
        if (id is not null)
        {
            builder.AddComponentParameter(4, "Id", id);
        }
        builder.AddComponentParameter(5, "Text", text);
        builder.AddComponentParameter(6, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
        builder.AddComponentParameter(7, "TextExpression", textExpression);
        builder.CloseComponent();

        if (wide)
        {
            builder.CloseElement();
        }
        builder.CloseRegion();
    }

    /// <summary>
    /// The button text is rendered as child content inside its own region, so every button uses the
    /// same inner sequence numbers.
    /// </summary>
    private static void AddButton(RenderTreeBuilder builder, int sequence, string cssClass, EventCallback<MouseEventArgs> click, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRAButton>(0);
        builder.AddComponentParameter(1, "CssClass", cssClass);
        builder.AddComponentParameter(2, "Click", click);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    #endregion

    #region " Inject "

    [Inject] LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] NavigationManager Navigation { get; set; }
    [Inject] IJSRuntime JsRuntime { get; set; }
    [Inject] HttpClient httpClient { get; set; }
    [Inject] ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] ProtectedLocalStorage ProtectedLocalStore { get; set; }
    /// <summary>
    /// Supplies the authenticated HttpClient and parses JSON responses for both the load and the
    /// store calls.
    /// </summary>
    [Inject] private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
    #endregion
}
