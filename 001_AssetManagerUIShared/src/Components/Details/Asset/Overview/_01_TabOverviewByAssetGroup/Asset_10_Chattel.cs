/*
 * Loads one ChattelIOModel for the current node from the asset API, shows its fields in a
 * four-column label/value grid, and lets the user edit and save them. OnParametersSetAsync fetches
 * the record once per registration in NodeDetailInfo.LstNotReload. It keeps a deep-cloned snapshot
 * in ChattelOriginalInfo and sets IsReadOnly and ShowBtnEdit. Edit_Click, Cancel_Click and Store
 * switch between read-only and edit mode: Cancel restores the snapshot, and Store sends the
 * changed model and then refreshes the snapshot. The cascaded RightsList decides whether the grid
 * renders and whether the Edit and history buttons appear. A 401 from either API call clears the
 * stored access token and forces a reload on the login route.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.License;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup;

public class Asset_10_Chattel : ComponentBase
{
    /// <summary>
    /// Two empty labels that fill the right-hand label and value cells of the four-column grid, so
    /// the next field starts on a new row.
    /// </summary>
    private const string EmptyGridCells = "<label class=\"font-medium my-auto\" for=\"Chattel-placeholder\"></label>\r\n<label></label>";

    /// <summary>
    /// Set by the component reference capture at the end of BuildRenderTree; it stays null until
    /// the popup has rendered, which OpenHistory checks before use.
    /// </summary>
    private DRARIRA.AssetDesk.Controls.ReportsHistory.Report_History_PopUp report_History_PopUp;

    [Parameter] public NodeDetailData NodeDetailInfo {  get; set; }
    [Parameter] public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }
    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private DictionaryHelper DBDictionary { get; set; }
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }

    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject] private ILocalStorageService LocalStorage { get; set; }

    [Inject] private HttpClient httpClient { get; set; }

    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /// <summary>
    /// Model bound to all inputs and edited in place by their change callbacks.
    /// </summary>
    private ChattelIOModel ChattelInfo { get; set; }
    /// <summary>
    /// Deep clone taken after loading and after each successful save; Store compares against it and
    /// Cancel_Click restores from it.
    /// </summary>
    private ChattelIOModel ChattelOriginalInfo { get; set; }

    /// <summary>
    /// Null until rights are cascaded; while null, OnParametersSetAsync loads nothing and
    /// CheckRights would clear both right flags.
    /// </summary>
    [CascadingParameter]
    public List<int> RightsList { get; set; } = null;
    /// <summary>
    /// Both flags start true and are recalculated by CheckRights on each load.
    /// </summary>
    public bool Right_Readable { get; set; } = true;
    public bool Right_Editable { get; set; } = true;

    /// <summary> Flag doc√≠lov√°ho readonly m√≥du komponenty. </summary>
    private bool IsReadOnly { get; set; } = true;

    /// <summary> Flag pro prim√°rn√≠ zobrazen√≠ tlaƒç√≠tka Edit. </summary>
    private bool ShowBtnEdit { get; set; }

    protected override Task OnInitializedAsync()
    {
        // Removing this component's type name lets a newly created instance load its data again in
        // OnParametersSetAsync, even when an earlier instance left the name registered.
        if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
        {
            NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
        }

        return base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Loading waits until both the node and the rights are present, because parameters can
        // arrive in more than one pass.
        if (NodeDetailInfo != null && RightsList != null)
        {
            // registrace jen, kdy≈æ ne≈æ je≈°tƒõ nen√≠ :)
            if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // A registered name means this instance has already loaded for the node, so later
                // parameter updates neither refetch nor discard unsaved edits.
                return;
            }

            NodeDetailInfo.LstNotReload.Add(this.GetType().Name);

            // Demo mode hides the Edit button from the start.
            ShowBtnEdit = !NodeDetailInfo.DemoMode;

            await CheckRights();

            // Every load starts in read-only mode.
            IsReadOnly = true;

            HttpClient client = await apiHttpClient.GetAuthenticatedClient();
            // The request task is not awaited here; it goes to the helper that awaits and parses
            // it, and on failure to ShowError as well.
            var responseMessageTask = client.GetAsync($"asset/GetChattelInfo/{NodeDetailInfo.PKID}");
            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<ChattelIOModel>>>(responseMessageTask);

            if (response?.IsSuccess == true)
            {
                // Only the first element of the returned list is used.
                ChattelInfo = response.Data?.FirstOrDefault();
                ChattelOriginalInfo = ChattelInfo.DeepClone<ChattelIOModel>();
            }
            else if (response?.ErrorCode == 401)
            {
                // A 401 means the token was rejected, so it is removed from browser localStorage
                // through JS interop, and the forced navigation reloads the app on the login
                // route.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken"); // Vymazan√≠ tokenu
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                IsReadOnly = true;
                // Any other failure keeps the form read-only and shows the server message together
                // with the request.
                await PopupMessageBox.ShowError(responseMessageTask, response?.Message);
            }
        }
    }

    /// <summary>
    /// Enables every input on the next render and hides the Edit/history row; Save and Cancel
    /// appear because BuildRenderTree checks !IsReadOnly.
    /// </summary>
    private void Edit_Click()
    {
        IsReadOnly = false;
        ShowBtnEdit = false;
    }

    private void Cancel_Click()
    {
        IsReadOnly = true;
        ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
        // Cloning again instead of assigning the snapshot keeps ChattelOriginalInfo separate from
        // the model the inputs edit, so a later edit can still be cancelled.
        ChattelInfo = ChattelOriginalInfo.DeepClone<ChattelIOModel>();
    }

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// Sends the edited model with a PUT and returns OK, OPERATION_CANCELED_BY_USER when nothing
    /// changed, or ERROR for any failed response, including 401.
    /// </summary>
    private async Task<TypeOfStoreResult> Store()
    {
        // When HasPropItemChanged reports no difference, nothing is sent and the form simply
        // returns to read-only mode.
        if (!ChattelInfo.HasPropItemChanged(ChattelOriginalInfo))
        {
            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
            return TypeOfStoreResult.OPERATION_CANCELED_BY_USER;
        }

        HttpClient client = await apiHttpClient.GetAuthenticatedClient();
        var responseMessageTask = client.PutAsJsonAsync($"Asset/StoreChattelInfo", ChattelInfo);
        var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responseMessageTask);

        if (response?.IsSuccess == true)
        {
            // The history writer is optional; when present it receives both the new and old model
            // as an Edit event.
            if (UserChangeHistory_Writer != null)
            {
              await UserChangeHistory_Writer.Store(ChattelInfo, ChattelOriginalInfo , TypeOfUserChangeHistoryHistoryEventType.Edit);
            }

            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
            {
                ShowSavedDataSuccess = true
            });

            // A changed name or asset type forces a full reload of the node route. For example,
            // TreeNodeID 42 gives "/42". Other changes keep the page and only reset the edit state
            // below.
            if (ChattelOriginalInfo?.BaseInfo?.AssetName != ChattelInfo?.BaseInfo?.AssetName || ChattelOriginalInfo?.BaseInfo?.AssetTypeID != ChattelInfo?.BaseInfo?.AssetTypeID)
            {
                if (NodeDetailInfo?.TreeNodeID != null)
                {
                    string url = $"/{NodeDetailInfo?.TreeNodeID}";
                    Navigation.NavigateTo(url, true);
                }
            }

            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
            // The new snapshot makes the next change check and Cancel compare against the saved
            // values.
            ChattelOriginalInfo = ChattelInfo.DeepClone<ChattelIOModel>();
            return TypeOfStoreResult.OK;
        }
        else if (response?.ErrorCode == 401)
        {
            // Unlike the other branches, this one leaves IsReadOnly and ShowBtnEdit unchanged and
            // falls through to return ERROR.
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken"); // Vymazan√≠ tokenu
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
            IsReadOnly = true;
            await PopupMessageBox.ShowError(responseMessageTask, response?.Message);
        }

        // Reached after both the 401 branch and the general failure branch.
        return TypeOfStoreResult.ERROR;
    }

    /// <summary>
    /// Keeps the displayed type name in step with the selected combo item; the type ID itself is
    /// set separately through MyValueChanged.
    /// </summary>
    private void OnSelectedAssetTypeItemChanged(AssetTypeSelectListItem assettype)
    {
        if (ChattelInfo?.BaseInfo != null)
        {
            ChattelInfo.BaseInfo.AssetType_Name = assettype?.AssetTypeName;
        }
    }

    /// <summary>
    /// Sets both right flags from the cascaded rights list and does no awaiting, so it returns a
    /// completed task.
    /// </summary>
    private Task CheckRights()
    {
        if (RightsList == null)
        {
            Right_Editable = false;
            Right_Readable = false;
            return Task.CompletedTask;
        }

        // Editing needs the edit right plus either no object right or FullControl, while reading
        // needs only the detail right. For example, a list holding only AssetChattelDetail gives
        // readable true and editable false.
        Right_Editable = RightsList.Contains((int)UserRights.AssetChattelDetailEdit) && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl);
        Right_Readable = RightsList.Contains((int)UserRights.AssetChattelDetail);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Opens the change-history popup for this asset's ID and name, limited to AssetChattel
    /// history; it does nothing before data exists or before the popup reference is captured.
    /// </summary>
    private async Task OpenHistory()
    {
        if (ChattelInfo != null)
        {
            string? assetName = ChattelInfo?.BaseInfo?.AssetName;
            long? assetID = ChattelInfo?.BaseInfo?.AssetID;
            if (report_History_PopUp != null)
            {
                await report_History_PopUp.ShowPopup(assetID, new List<TypeOfUserChangeHistory>() { TypeOfUserChangeHistory.AssetChattel}, assetName);
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Creating the empty nested models before binding means no field lambda meets a null
        // model, both before loading finishes and when no record came back.
        ChattelInfo ??= new ChattelIOModel();
        ChattelInfo.BaseInfo ??= new AssetIOModel();
        ChattelInfo.AssetChattelInfo ??= new AssetChattelIOModel();
        ChattelInfo.AssetCommercialInfo ??= new AssetCommercialIOModel();

        // Without the read right only the history popup is rendered.
        if (Right_Readable)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");

            builder.OpenElement(2, "div");
            // The four grid columns hold label, value, label, value; rows with a single field are
            // padded with EmptyGridCells.
            builder.AddAttribute(3, "class", "max-h-assetDetailMax min-h-assetDetailMin grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
            builder.AddAttribute(4, "style", "overflow:auto");

            AddFieldLabel(builder, 5, "Chattel-OutAt", LocalizationDetailRESX.OutAt);
            // A region gives the nested frames their own sequence numbering from 0, so they can't
            // clash with outer numbers; each call site keeps a fixed outer number so the render
            // diff can match frames between renders.
            builder.OpenRegion(6);
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(0);
            builder.AddComponentParameter(1, "Id", "Chattel-OutAt");
            // This date picker is always read-only, whatever IsReadOnly says, so OutAt cannot be
            // changed from this form.
            builder.AddComponentParameter(2, "ReadOnly", true);
            builder.AddComponentParameter(3, "Value", ChattelInfo.AssetCommercialInfo.OutAt);
            builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, new Action<DateTime?>(value => ChattelInfo.AssetCommercialInfo.OutAt = value)));
            builder.AddComponentParameter(5, "ValueExpression", (Expression<Func<DateTime?>>)(() => ChattelInfo.AssetCommercialInfo.OutAt));
            builder.CloseComponent();
            builder.CloseRegion();

            builder.AddMarkupContent(7, EmptyGridCells);

            AddFieldLabel(builder, 8, "Chattel-assetName", LocalizationDetailRESX.AssetName);
            AddTextBox(builder, 9, "Chattel-assetName", ChattelInfo.BaseInfo.AssetName, value => ChattelInfo.BaseInfo.AssetName = value, () => ChattelInfo.BaseInfo.AssetName);

            AddFieldLabel(builder, 10, "Chattel-assetType", LocalizationDetailRESX.AssetType);
            builder.OpenRegion(11);
            builder.OpenComponent<DRARIRAComboBoxAssetType>(0);
            // The type combo is bound through MyValue and MyValueChanged, and
            // MySelectedItemChanged also copies the chosen item's name into the model.
            builder.AddComponentParameter(1, "ValueExpression", (Expression<Func<int?>>)(() => ChattelInfo.BaseInfo.AssetTypeID));
            builder.AddComponentParameter(2, "AssetGroupID", ChattelInfo.BaseInfo.AssetType_AssetGroupID);
            builder.AddComponentParameter(3, "Id", "Chattel-assetType");
            builder.AddComponentParameter(4, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(5, "MySelectedItemChanged", EventCallback.Factory.Create<AssetTypeSelectListItem>(this, new Action<AssetTypeSelectListItem>(OnSelectedAssetTypeItemChanged)));
            builder.AddComponentParameter(6, "MyValue", ChattelInfo.BaseInfo.AssetTypeID);
            builder.AddComponentParameter(7, "MyValueChanged", EventCallback.Factory.Create<int?>(this, new Action<int?>(value => ChattelInfo.BaseInfo.AssetTypeID = value)));
            builder.CloseComponent();
            builder.CloseRegion();

            AddFieldLabel(builder, 12, "Chattel-model", LocalizationDetailRESX.Model);
            AddTextBox(builder, 13, "Chattel-model", ChattelInfo.BaseInfo.Model, value => ChattelInfo.BaseInfo.Model = value, () => ChattelInfo.BaseInfo.Model);

            builder.AddMarkupContent(14, EmptyGridCells);

            AddFieldLabel(builder, 15, "Chattel-manufacturer", LocalizationDetailRESX.Manufacturer);
            AddTextBox(builder, 16, "Chattel-manufacturer", ChattelInfo.BaseInfo.Manufacturer, value => ChattelInfo.BaseInfo.Manufacturer = value, () => ChattelInfo.BaseInfo.Manufacturer);

            builder.AddMarkupContent(17, EmptyGridCells);

            AddFieldLabel(builder, 18, "Chattel-chattelModel", LocalizationDetailRESX.Type);
            AddTextBox(builder, 19, "Chattel-chattelModel", ChattelInfo.AssetChattelInfo.ChattelModel, value => ChattelInfo.AssetChattelInfo.ChattelModel = value, () => ChattelInfo.AssetChattelInfo.ChattelModel);

            AddFieldLabel(builder, 20, "Chattel-heightCM", LocalizationDetailRESX.HeightCM);
            AddNumeric(builder, 21, "Chattel-heightCM", ChattelInfo.AssetChattelInfo.HeightCM, value => ChattelInfo.AssetChattelInfo.HeightCM = value, () => ChattelInfo.AssetChattelInfo.HeightCM);

            AddFieldLabel(builder, 22, "Chattel-equipment", LocalizationDetailRESX.Equipment);
            AddTextBox(builder, 23, "Chattel-equipment", ChattelInfo.AssetChattelInfo.Equipment, value => ChattelInfo.AssetChattelInfo.Equipment = value, () => ChattelInfo.AssetChattelInfo.Equipment);

            AddFieldLabel(builder, 24, "Chattel-widthCM", LocalizationDetailRESX.WidthCM);
            AddNumeric(builder, 25, "Chattel-widthCM", ChattelInfo.AssetChattelInfo.WidthCM, value => ChattelInfo.AssetChattelInfo.WidthCM = value, () => ChattelInfo.AssetChattelInfo.WidthCM);

            AddFieldLabel(builder, 26, "Chattel-description", LocalizationDetailRESX.Description);
            AddTextBox(builder, 27, "Chattel-description", ChattelInfo.BaseInfo.Description, value => ChattelInfo.BaseInfo.Description = value, () => ChattelInfo.BaseInfo.Description);

            AddFieldLabel(builder, 28, "Chattel-lengthCM", LocalizationDetailRESX.LengthCM);
            AddNumeric(builder, 29, "Chattel-lengthCM", ChattelInfo.AssetChattelInfo.LengthCM, value => ChattelInfo.AssetChattelInfo.LengthCM = value, () => ChattelInfo.AssetChattelInfo.LengthCM);

            AddFieldLabel(builder, 30, "Chattel-serialNo", LocalizationDetailRESX.SerialNo);
            AddTextBox(builder, 31, "Chattel-serialNo", ChattelInfo.BaseInfo.SerialNo, value => ChattelInfo.BaseInfo.SerialNo = value, () => ChattelInfo.BaseInfo.SerialNo);

            // This label is top-aligned with a margin instead of centred, because the memo beside
            // it spans two grid rows.
            AddFieldLabel(builder, 32, "Chattel-others", LocalizationDetailRESX.OtherInfo, "font-medium mt-4");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "row-span-2");
            builder.OpenComponent<DRARIRAMemoEdit>(35);
            builder.AddComponentParameter(36, "Rows", 3);
            builder.AddComponentParameter(37, "Id", "Chattel-others");
            builder.AddComponentParameter(38, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(39, "Text", ChattelInfo.AssetChattelInfo.OtherInfo);
            builder.AddComponentParameter(40, "TextChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => ChattelInfo.AssetChattelInfo.OtherInfo = value)));
            builder.AddComponentParameter(41, "TextExpression", (Expression<Func<string>>)(() => ChattelInfo.AssetChattelInfo.OtherInfo));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "flex px-10 pb-6");

            // The Edit and history buttons need ShowBtnEdit (view mode and not demo), the edit
            // right, and no object right or FullControl, so a read-only user gets no history
            // button either.
            if (ShowBtnEdit && Right_Editable && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl))
            {
                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "flex gap-x-6");
                AddButton(builder, 46, "fcsbtn-green rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Edit_Click)), LocalizationRESX.Edit);
                AddButton(builder, 47, "fcsbtn-secondary rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OpenHistory)), LocalizationRESX.ChangeHistory, "width: fit-content !important;");
                builder.CloseElement();
            }

            // Save and Cancel show only in edit mode; Edit_Click hides the Edit row at the same
            // moment, so only one button row is visible at a time.
            if (!IsReadOnly)
            {
                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                AddButton(builder, 50, "fcsbtn-green rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)), LocalizationRESX.Save);
                AddButton(builder, 51, "fcsbtn-secondary rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Cancel_Click)), LocalizationRESX.Cancel);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        // The popup is rendered outside the read-right check, so its reference is captured whether
        // or not the grid is shown.
        builder.OpenComponent<Report_History_PopUp>(52);
        builder.AddComponentReferenceCapture(53, value => report_History_PopUp = (Report_History_PopUp)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders a label whose for attribute points at the matching control Id, with the text
    /// followed by a colon; the class defaults to vertical centring within the grid row.
    /// </summary>
    private static void AddFieldLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string cssClass = "font-medium my-auto")
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text);
        builder.AddContent(4, ":");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// IsReadOnly is read at render time, so every text box switches mode together on the render
    /// that follows Edit, Cancel or Store.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string text, Action<string> setText, Expression<Func<string>> textExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRATextBox>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(3, "Text", text);
        builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
        builder.AddComponentParameter(5, "TextExpression", textExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Same pattern as AddTextBox, but for nullable double values such as the dimensions in
    /// centimetres.
    /// </summary>
    private void AddNumeric(RenderTreeBuilder builder, int sequence, string id, double? value, Action<double?> setValue, Expression<Func<double?>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRANumeric<double?>>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(3, "Value", value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<double?>(this, setValue));
        builder.AddComponentParameter(5, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void AddButton(RenderTreeBuilder builder, int sequence, string cssClass, EventCallback<MouseEventArgs> click, string text, string style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRAButton>(0);
        builder.AddComponentParameter(1, "CssClass", cssClass);
        // The style parameter is passed only when one is given; otherwise the button receives no
        // style parameter at all.
        if (style != null)
        {
            builder.AddComponentParameter(2, "style", style);
        }
        builder.AddComponentParameter(3, "Click", click);
        // The button text is passed as a ChildContent fragment rather than as a string parameter.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
