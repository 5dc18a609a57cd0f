/*
 * Shows and edits the PC-and-server details of one asset node, building the Blazor render tree by
 * hand. OnParametersSetAsync loads the record once per node from the asset API and keeps a
 * deep-cloned copy as the baseline. Edit_Click and Cancel_Click switch between view and edit mode,
 * and Cancel restores the working copy from the baseline. Store sends the record back only when it
 * differs from the baseline, writes change history, then refreshes the baseline. BuildRenderTree
 * lays out captions and inputs in a four-column grid through the RenderCaption, RenderTextField
 * and RenderButton helpers, and captures a history popup that OpenHistory opens.
 */
using System.Net.Http.Json;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Resources;
using AntDesign.TableModels;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.AspNetCore.Components.Server.Circuits;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.Configuration;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using System.Linq.Expressions;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup;

/// <summary>
/// The component derives straight from ComponentBase with no markup template, so every element,
/// attribute and sequence number is emitted in BuildRenderTree.
/// </summary>
public class Asset_01_PCAndServer : ComponentBase
{
    #region Inject
    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject]
    private DictionaryHelper DBDictionary { get; set; }
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject]
    private NavigationManager Navigation { get; set; }
    [Inject]
    private IJSRuntime JsRuntime { get; set; }
    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject]
    ILocalStorageService LocalStorage { get; set; }
    [Inject]
    private HttpClient httpClient { get; set; }
    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }
    #endregion
    #region StartUpAction
    /// <summary>
    /// The node being shown: PKID selects the record to load, LstNotReload gates reloading,
    /// DemoMode hides the edit button and ObjectRight limits editing.
    /// </summary>
    [Parameter]
    public NodeDetailData NodeDetailInfo { get; set; }
    /// <summary>
    /// Optional; when null, a successful store skips writing change history.
    /// </summary>
    [Parameter]
    public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }
    /// <summary>
    /// Cascaded from an ancestor; shows the error popup for failed load and store calls that are
    /// not Unauthorized.
    /// </summary>
    [CascadingParameter]
    DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [Parameter]
    public bool DetailFormWithEditBtn { get; set; } = false;
    #endregion
    #region Store
    /// <summary>
    /// The working copy bound to the inputs; every edit writes straight into its nested objects.
    /// </summary>
    PcAndServerIOModel PcAndServerInfo { get; set; }
    /// <summary>
    /// Deep-cloned state from the last load or store. Store compares against it to detect changes,
    /// and Cancel_Click restores from it.
    /// </summary>
    PcAndServerIOModel PcAndServerOriginalInfo { get; set; }
    #endregion
    #region Rights
    /// <summary>
    /// CheckRights looks up these right IDs in RightsList: the first grants editing, the second
    /// grants viewing.
    /// </summary>
    private const int RightUpdateDetailsOnItemPage = 23;
    private const int RightViewDetailsOnItemPage = 196;
    /// <summary>
    /// The current user's right IDs, cascaded from an ancestor. While this is null
    /// OnParametersSetAsync does nothing, so the record loads only after the list arrives.
    /// </summary>
    [CascadingParameter]
    public List<int> RightsList {get;set;}
    /// <summary>
    /// Both flags start true and are recomputed by CheckRights on each load. Right_Readable gates
    /// the whole form; Right_Editable gates the Edit and history buttons.
    /// </summary>
    public bool Right_Readable {get;set;} = true;
    public bool Right_Editable {get;set;} = true;
    private bool Reload { get; set; } = false;
    #endregion
    /// <summary>
    /// Starts true and only Edit_Click sets it false. It drives the ReadOnly parameter of most
    /// inputs and whether the Save/Cancel row appears.
    /// </summary>
    bool IsReadOnly { get; set; } = true;
    /// <summary>
    /// Starts false, so no Edit button shows until a load sets it from DemoMode.
    /// </summary>
    private bool ShowBtnEdit { get; set; } = false;
    /// <summary>
    /// Initialized
    /// </summary>
    /// <returns></returns>
    protected async override Task OnInitializedAsync()
    {
        // A new instance removes its type name from the node's no-reload list, so it loads its own
        // data in OnParametersSetAsync even if an earlier instance marked the node as loaded.
        if (NodeDetailInfo?.LstNotReload.Contains(this.GetType().Name) == true)
        {
            NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
        }
        await base.OnInitializedAsync();
    }
    /// <summary>
    /// Form load
    /// </summary>
    /// <returns></returns>
    protected async override Task OnParametersSetAsync()
    {
        // Nothing happens until both the node and the cascaded rights have been supplied, because
        // parameters may be set several times before that.
        if (NodeDetailInfo != null && RightsList!=null)
        {
            // OnParametersSetAsync runs again on every parent render. The type name in
            // LstNotReload limits loading to once per node and instance, until OnInitializedAsync
            // removes it.
            if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            // The node is marked before the first await, so a parameter update that arrives during
            // the request returns early instead of starting a second load.
            NodeDetailInfo.LstNotReload.Add(this.GetType().Name);
            ShowBtnEdit = !NodeDetailInfo.DemoMode;
            await CheckRights();
            // Each load puts the form back into view mode.
            IsReadOnly = true;
            // The GET is started without awaiting it. GetFromJsonAsync awaits the task and parses
            // the envelope, and ShowError receives the same task if the call fails.
            Task<HttpResponseMessage> httpResponse = (await apiHttpClient.GetAuthenticatedClient()).GetAsync($"asset/GetPcAndServerInfo/{NodeDetailInfo.PKID}");
            var apiResult = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<PcAndServerIOModel>>>(httpResponse);
            if (apiResult?.IsSuccess == true)
            {
                // The endpoint returns a list and only its first entry is used. An empty list
                // leaves the working copy null until BuildRenderTree fills it with empty objects.
                PcAndServerInfo = apiResult.Data?.FirstOrDefault();
                PcAndServerOriginalInfo = PcAndServerInfo.DeepClone();
            }
            else
            {
                // An Unauthorized result removes the access token from browser local storage and
                // forces a full page load of the login redirect; any other failure shows the error
                // popup.
                if (apiResult?.ErrorCode == DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(httpResponse, apiResult?.Message);
                }
            }
        }
    }
    /// <summary>
    /// Switches to edit mode and hides the Edit button, so the Save and Cancel row takes its place
    /// on the next render.
    /// </summary>
    void Edit_Click()
    {
        IsReadOnly = false;
        ShowBtnEdit = false;
    }
    /// <summary>
    /// Discards edits by replacing the working copy with a new clone of the baseline. Cloning again
    /// keeps later edits from reaching the baseline itself.
    /// </summary>
    void Cancel_Click()
    {
        IsReadOnly = true;
        // The Edit button comes back only outside demo mode.
        ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
        PcAndServerInfo = PcAndServerOriginalInfo.DeepClone();
    }
    /// <summary>
    /// A cascaded callback that shows the saved-successfully toast after a store.
    /// </summary>
    [CascadingParameter]
    EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    /// <summary>
    /// Store
    /// </summary>
    /// <returns></returns>
    private async Task<TypeOfStoreResult> Store()
    {
        // The record is sent only when some property differs from the baseline; otherwise the form
        // just returns to view mode and reports NothingChanged.
        if (DataIsChangedHelper.HasPropItemChanged(PcAndServerInfo, PcAndServerOriginalInfo))
        {
            // The whole working copy is sent with PUT, not only the changed fields.
            Task<HttpResponseMessage> httpResponse = (await apiHttpClient.GetAuthenticatedClient()).PutAsJsonAsync("Asset/StorePcAndServerInfo", PcAndServerInfo);
            var apiResult = await apiHttpClient.GetFromJsonAsync<JsonResponse>(httpResponse);
            if (apiResult?.IsSuccess == true)
            {
                // History is written from both states before the baseline is refreshed, because
                // the baseline still holds the values from before the edit.
                if (UserChangeHistory_Writer != null)
                {
                    await UserChangeHistory_Writer.Store(PcAndServerInfo, PcAndServerOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.ChangeTheDetailsOfTheConfigurationItem);
                }
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments(){ShowSavedDataSuccess=true});
                // A changed asset name or asset type forces a full navigation to the node's tree
                // route. Renaming PC-01 to PC-02 triggers the reload, while changing only Model
                // keeps the page and just returns to view mode.
                if (this.PcAndServerOriginalInfo?.BaseInfo?.AssetName != this.PcAndServerInfo?.BaseInfo?.AssetName || 
                    this.PcAndServerOriginalInfo?.BaseInfo?.AssetTypeID != this.PcAndServerInfo?.BaseInfo?.AssetTypeID)
                {
                    if (NodeDetailInfo?.TreeNodeID != null)
                    {
                        Navigation.NavigateTo($"/{NodeDetailInfo?.TreeNodeID}", true);
                    }
                }

                IsReadOnly = true;
                ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                // The saved state becomes the new baseline, so a second Save with no further edits
                // reports NothingChanged.
                PcAndServerOriginalInfo = PcAndServerInfo.DeepClone();
                return TypeOfStoreResult.SavedSuccessfully;
            }
            else
            {
                if (apiResult?.ErrorCode == DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(httpResponse, apiResult?.Message);
                }
                // Both the Unauthorized path and the error-popup path report EducationFailure.
                return TypeOfStoreResult.EducationFailure;
            }
        }
        else
        {
            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
            return TypeOfStoreResult.NothingChanged;
        }
    }
    /// <summary>
    /// Keeps the displayed type name in line with the combo box selection, and a null selection
    /// clears it. The type ID itself is written by the MyValueChanged callback.
    /// </summary>
    void OnSelectedAssetTypeItemChanged(AssetTypeSelectListItem assettype)
    {
        if (PcAndServerInfo?.BaseInfo != null)
        {
            PcAndServerInfo.BaseInfo.AssetType_Name = assettype?.AssetTypeName;
        }
    }
    /// <summary>
    /// Recht überprüfen
    /// </summary>
    /// <returns></returns>
    private Task CheckRights()
    {
        // Without a rights list both flags become false, and BuildRenderTree then hides the whole
        // form.
        if(RightsList == null)
        {
            Right_Editable = false;
            Right_Readable = false;
            return Task.CompletedTask;
        }
        // Editing needs the update right plus either no object right on the node or FullControl.
        // With RightsList {23,196} and ObjectRight null the form is editable and readable; with
        // the same list and another object right it is readable only.
        Right_Editable = RightsList.Contains(RightUpdateDetailsOnItemPage) && (NodeDetailInfo?.ObjectRight != null && NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl || NodeDetailInfo?.ObjectRight == null);
        Right_Readable = RightsList.Contains(RightViewDetailsOnItemPage);
        return Task.CompletedTask;
    }
    /// <summary>
    /// Set by the component reference capture in BuildRenderTree after the first render, and null
    /// before that.
    /// </summary>
    Report_History_PopUp report_History_PopUp;
    private async Task OpenHistory()
    {
        // Does nothing when there is no record or the popup reference has not been captured yet.
        if (PcAndServerInfo != null)
        {
            string name = null;

            name = this.PcAndServerInfo?.BaseInfo?.AssetName;

            long? key = 0;
            key = this.PcAndServerInfo?.BaseInfo?.AssetID;
            if (this.report_History_PopUp != null)
            {
                // Opens the value-change history for this asset, keyed by its AssetID and titled
                // with its name.
                await this.report_History_PopUp.ShowPopup(key, new List<TypeOfUserChangeHistory>() { TypeOfUserChangeHistory.ValueChangedAnAsset }, name);
            }
        }
    }
    /// <summary>
    /// Layout
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Missing parts of the record are replaced with empty objects so the bindings below never
        // dereference null, for example while loading or after a failed load. These empty objects
        // then become the working copy.
        PcAndServerInfo ??= new PcAndServerIOModel();
        PcAndServerInfo.BaseInfo ??= new AssetIOModel();
        PcAndServerInfo.AssetScannedInfo ??= new AssetScannedDataIOModel();
        PcAndServerInfo.AssetNetworkInfo ??= new AssetNetworkIOModel();
        PcAndServerInfo.AssetCommercialInfo ??= new AssetCommercialIOModel();

        // Without the view right, only the hidden history popup is rendered.
        if (Right_Readable)
        {
            // Sequence numbers are fixed literals so the diff can match elements between renders.
            // Each helper call takes a single number and opens its own region.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "max-h-assetDetailMax min-h-assetDetailMin grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
            builder.AddAttribute(4, "style", "overflow:auto");

            // Last logon user, out-at date, asset name, domain name and scanned-at are always
            // read-only, whatever IsReadOnly is.
            RenderTextField(builder, 5, "PcAndServer-lastLogonUser", LocalizationDetailRESX.LastLogOnUser, true,
                PcAndServerInfo.AssetScannedInfo.LastLogOnUser, value => PcAndServerInfo.AssetScannedInfo.LastLogOnUser = value, () => PcAndServerInfo.AssetScannedInfo.LastLogOnUser);

            RenderCaption(builder, 6, "PcAndServer-OutAt", LocalizationDetailRESX.OutAt);
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(7);
            builder.AddComponentParameter(8, "Id", "PcAndServer-OutAt");
            builder.AddComponentParameter(9, "ReadOnly", true);
            builder.AddComponentParameter(10, "Date", PcAndServerInfo.AssetCommercialInfo.OutAt);
            builder.AddComponentParameter(11, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => PcAndServerInfo.AssetCommercialInfo.OutAt = value));
            // Identifies the bound field to the picker, in the form Blazor two-way binding
            // expects.
            builder.AddComponentParameter(12, "DateExpression", (Expression<Func<DateTime?>>)(() => PcAndServerInfo.AssetCommercialInfo.OutAt));
            builder.CloseComponent();

            RenderTextField(builder, 13, "PcAndServer-assetName", LocalizationDetailRESX.AssetName, true,
                PcAndServerInfo.BaseInfo.AssetName, value => PcAndServerInfo.BaseInfo.AssetName = value, () => PcAndServerInfo.BaseInfo.AssetName);

            RenderCaption(builder, 14, "PcAndServer-assetType", LocalizationDetailRESX.AssetType);
            builder.OpenComponent<DRARIRAComboBoxAssetType>(15);
            builder.AddComponentParameter(16, "ValueExpression", (Expression<Func<int?>>)(() => PcAndServerInfo.BaseInfo.AssetTypeID));
            builder.AddComponentParameter(17, "AssetGroupID", PcAndServerInfo.BaseInfo.AssetType_AssetGroupID);
            builder.AddComponentParameter(18, "Id", "PcAndServer-assetType");
            builder.AddComponentParameter(19, "ReadOnly", IsReadOnly);
            // The selected item updates the cached type name, and MyValueChanged writes the new
            // type ID, which Store later compares to decide on a reload.
            builder.AddComponentParameter(20, "MySelectedItemChanged", EventCallback.Factory.Create<AssetTypeSelectListItem>(this, OnSelectedAssetTypeItemChanged));
            builder.AddComponentParameter(21, "MyValue", PcAndServerInfo.BaseInfo.AssetTypeID);
            builder.AddComponentParameter(22, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => PcAndServerInfo.BaseInfo.AssetTypeID = value));
            builder.CloseComponent();

            RenderTextField(builder, 23, "PcAndServer-domainName", LocalizationDetailRESX.DomainName, true,
                PcAndServerInfo.AssetNetworkInfo.DomainName, value => PcAndServerInfo.AssetNetworkInfo.DomainName = value, () => PcAndServerInfo.AssetNetworkInfo.DomainName);

            // An empty label pair fills two grid cells so the following fields stay in their
            // columns of the four-column grid.
            builder.AddMarkupContent(24, "<label class=\"font-medium my-auto\" for=\"PcAndServer-placeholder\"></label>\r\n            <label></label>");

            RenderTextField(builder, 25, "PcAndServer-model", LocalizationDetailRESX.Model, IsReadOnly,
                PcAndServerInfo.BaseInfo.Model, value => PcAndServerInfo.BaseInfo.Model = value, () => PcAndServerInfo.BaseInfo.Model);

            RenderCaption(builder, 26, "PcAndServer-scannedat", LocalizationDetailRESX.ScannedAt);
            builder.OpenComponent<DRARIRATextBox>(27);
            // ScannedAt is converted with ToString and shown in a plain read-only text box rather
            // than a date picker.
            builder.AddComponentParameter(28, "Text", PcAndServerInfo.AssetScannedInfo.ScannedAt.ToString());
            builder.AddComponentParameter(29, "Id", "PcAndServer-scannedat");
            builder.AddComponentParameter(30, "ReadOnly", true);
            builder.CloseComponent();

            RenderTextField(builder, 31, "PcAndServer-manufacturer", LocalizationDetailRESX.Manufacturer, IsReadOnly,
                PcAndServerInfo.BaseInfo.Manufacturer, value => PcAndServerInfo.BaseInfo.Manufacturer = value, () => PcAndServerInfo.BaseInfo.Manufacturer);

            RenderTextField(builder, 32, "PcAndServer-ipAddress", LocalizationDetailRESX.IPAddress, IsReadOnly,
                PcAndServerInfo.AssetNetworkInfo.IPAddress, value => PcAndServerInfo.AssetNetworkInfo.IPAddress = value, () => PcAndServerInfo.AssetNetworkInfo.IPAddress);

            RenderTextField(builder, 33, "PcAndServer-os", LocalizationDetailRESX.OS, IsReadOnly,
                PcAndServerInfo.AssetScannedInfo.OS, value => PcAndServerInfo.AssetScannedInfo.OS = value, () => PcAndServerInfo.AssetScannedInfo.OS);

            RenderTextField(builder, 34, "PcAndServer-ipAddressV6", LocalizationDetailRESX.IPAddressV6, IsReadOnly,
                PcAndServerInfo.AssetNetworkInfo.IPAddressV6, value => PcAndServerInfo.AssetNetworkInfo.IPAddressV6 = value, () => PcAndServerInfo.AssetNetworkInfo.IPAddressV6);

            RenderCaption(builder, 35, "PcAndServer-physmem", LocalizationDetailRESX.PhysMem);
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
            builder.OpenComponent<DRARIRANumeric<int?>>(38);
            builder.AddComponentParameter(39, "Id", "PcAndServer-physmem");
            // Format "0" shows whole numbers. The MB label sits in the second column of the nested
            // grid beside the input.
            builder.AddComponentParameter(40, "DisplayFormat", "0");
            builder.AddComponentParameter(41, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(42, "Value", PcAndServerInfo.AssetScannedInfo.PhysMem);
            builder.AddComponentParameter(43, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => PcAndServerInfo.AssetScannedInfo.PhysMem = value));
            builder.AddComponentParameter(44, "ValueExpression", (Expression<Func<int?>>)(() => PcAndServerInfo.AssetScannedInfo.PhysMem));
            builder.CloseComponent();
            builder.AddMarkupContent(45, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
            builder.CloseElement();

            RenderTextField(builder, 46, "PcAndServer-macAddress", LocalizationDetailRESX.MACAddress, IsReadOnly,
                PcAndServerInfo.AssetNetworkInfo.MACAddress, value => PcAndServerInfo.AssetNetworkInfo.MACAddress = value, () => PcAndServerInfo.AssetNetworkInfo.MACAddress);

            RenderTextField(builder, 47, "PcAndServer-cpuname", LocalizationDetailRESX.CPUName, IsReadOnly,
                PcAndServerInfo.AssetScannedInfo.CPUName, value => PcAndServerInfo.AssetScannedInfo.CPUName = value, () => PcAndServerInfo.AssetScannedInfo.CPUName);

            RenderTextField(builder, 48, "PcAndServer-subnetmask", LocalizationDetailRESX.SubnetMask, IsReadOnly,
                PcAndServerInfo.AssetNetworkInfo.SubnetMask, value => PcAndServerInfo.AssetNetworkInfo.SubnetMask = value, () => PcAndServerInfo.AssetNetworkInfo.SubnetMask);

            RenderTextField(builder, 49, "PcAndServer-description", LocalizationDetailRESX.Description, IsReadOnly,
                PcAndServerInfo.BaseInfo.Description, value => PcAndServerInfo.BaseInfo.Description = value, () => PcAndServerInfo.BaseInfo.Description);

            // The DNS1 and DNS2 captions are literal text rather than resource strings.
            RenderTextField(builder, 50, "PcAndServer-dns1", "DNS1", IsReadOnly,
                PcAndServerInfo.AssetNetworkInfo.DNS1, value => PcAndServerInfo.AssetNetworkInfo.DNS1 = value, () => PcAndServerInfo.AssetNetworkInfo.DNS1);

            RenderTextField(builder, 51, "PcAndServer-serialNo", LocalizationDetailRESX.SerialNo, IsReadOnly,
                PcAndServerInfo.BaseInfo.SerialNo, value => PcAndServerInfo.BaseInfo.SerialNo = value, () => PcAndServerInfo.BaseInfo.SerialNo);

            RenderTextField(builder, 52, "PcAndServer-dns2", "DNS2", IsReadOnly,
                PcAndServerInfo.AssetNetworkInfo.DNS2, value => PcAndServerInfo.AssetNetworkInfo.DNS2 = value, () => PcAndServerInfo.AssetNetworkInfo.DNS2);

            RenderTextField(builder, 53, "PcAndServer-serialNoChassis", LocalizationDetailRESX.SerialNoChassis, IsReadOnly,
                PcAndServerInfo.AssetScannedInfo.SerialNoChassis, value => PcAndServerInfo.AssetScannedInfo.SerialNoChassis = value, () => PcAndServerInfo.AssetScannedInfo.SerialNoChassis);

            RenderTextField(builder, 54, "PcAndServer-defGateway", LocalizationDetailRESX.DefGateway, IsReadOnly,
                PcAndServerInfo.AssetNetworkInfo.DefGateway, value => PcAndServerInfo.AssetNetworkInfo.DefGateway = value, () => PcAndServerInfo.AssetNetworkInfo.DefGateway);

            RenderTextField(builder, 55, "PcAndServer-bios", LocalizationDetailRESX.PROM, IsReadOnly,
                PcAndServerInfo.AssetScannedInfo.PROM, value => PcAndServerInfo.AssetScannedInfo.PROM = value, () => PcAndServerInfo.AssetScannedInfo.PROM);

            RenderTextField(builder, 56, "PcAndServer-primowner", LocalizationDetailRESX.PrimOwner, IsReadOnly,
                PcAndServerInfo.AssetScannedInfo.PrimOwner, value => PcAndServerInfo.AssetScannedInfo.PrimOwner = value, () => PcAndServerInfo.AssetScannedInfo.PrimOwner);

            RenderTextField(builder, 57, "PcAndServer-monitor", LocalizationDetailRESX.Monitor, IsReadOnly,
                PcAndServerInfo.AssetScannedInfo.Monitor, value => PcAndServerInfo.AssetScannedInfo.Monitor = value, () => PcAndServerInfo.AssetScannedInfo.Monitor);

            // The caption uses mt-4 instead of my-auto, so it aligns to the top of the memo, which
            // spans two grid rows.
            RenderCaption(builder, 58, "PcAndServer-scanError", LocalizationDetailRESX.ScanError, "font-medium mt-4");
            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "row-span-2");
            builder.OpenComponent<DRARIRAMemoEdit>(61);
            builder.AddComponentParameter(62, "Rows", 3);
            builder.AddComponentParameter(63, "Id", "PcAndServer-scanError");
            builder.AddComponentParameter(64, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(65, "Text", PcAndServerInfo.AssetScannedInfo.ScanError);
            builder.AddComponentParameter(66, "TextChanged", EventCallback.Factory.Create<string>(this, value => PcAndServerInfo.AssetScannedInfo.ScanError = value));
            builder.AddComponentParameter(67, "TextExpression", (Expression<Func<string>>)(() => PcAndServerInfo.AssetScannedInfo.ScanError));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the field grid; the button row follows as its sibling inside the outer
            // container.
            builder.CloseElement();

            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "flex px-10 pb-6");
            // The Edit and history buttons need ShowBtnEdit, the edit right, and either no object
            // right or FullControl, which repeats the object-right test from CheckRights.
            if (ShowBtnEdit && Right_Editable && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo.ObjectRight == ObjectRightOpts.FullControl))
            {
                builder.OpenElement(70, "div");
                builder.AddAttribute(71, "class", "flex gap-x-6");
                RenderButton(builder, 72, "fcsbtn-green rounded-lg text-xl", null, EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click), LocalizationRESX.Edit);
                RenderButton(builder, 73, "fcsbtn-secondary rounded-lg text-xl", "width: fit-content !important;", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OpenHistory)), LocalizationRESX.ChangeHistory);
                builder.CloseElement();
            }
            if (!IsReadOnly)
            {
                builder.OpenElement(74, "div");
                builder.AddAttribute(75, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                // The click handler discards Store's result; only its effects on the form and the
                // page matter here.
                RenderButton(builder, 76, "fcsbtn-green rounded-lg text-xl", null, EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)), LocalizationRESX.Save);
                RenderButton(builder, 77, "fcsbtn-secondary rounded-lg text-xl", null, EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click), LocalizationRESX.Cancel);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        // Rendered regardless of the view right. Its reference is captured into
        // report_History_PopUp for OpenHistory.
        builder.OpenComponent<Report_History_PopUp>(78);
        builder.AddComponentReferenceCapture(79, value => report_History_PopUp = (Report_History_PopUp)value);
        builder.CloseComponent();
    }
    /// <summary>
    /// Label of a field
    /// </summary>
    private void RenderCaption(RenderTreeBuilder builder, int sequence, string forId, string caption, string cssClass = "font-medium my-auto")
    {
        // The region gives each call its own sequence space, so every caption can reuse the same
        // local numbers.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, caption);
        // A colon is appended after every caption, so the captions passed in are bare text.
        builder.AddContent(4, ":");
        builder.CloseElement();
        builder.CloseRegion();
    }
    /// <summary>
    /// Label with bound text box
    /// </summary>
    private void RenderTextField(RenderTreeBuilder builder, int sequence, string id, string caption, bool readOnly, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        // The caption and text box share one region, and the caller's sequence number identifies
        // the pair.
        builder.OpenRegion(sequence);
        RenderCaption(builder, 0, id, caption);
        builder.OpenComponent<DRARIRATextBox>(1);
        builder.AddComponentParameter(2, "Id", id);
        builder.AddComponentParameter(3, "ReadOnly", readOnly);
        builder.AddComponentParameter(4, "Text", value);
        builder.AddComponentParameter(5, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(6, "TextExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }
    /// <summary>
    /// Button with text
    /// </summary>
    private void RenderButton(RenderTreeBuilder builder, int sequence, string cssClass, string style, EventCallback<MouseEventArgs> click, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRAButton>(0);
        builder.AddComponentParameter(1, "CssClass", cssClass);
        // The style parameter is set only when a style is given; calls that pass null leave it
        // unset.
        if (style != null)
        {
            builder.AddComponentParameter(2, "style", style);
        }
        builder.AddComponentParameter(3, "Click", click);
        // The button's ChildContent writes only the caption text.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
