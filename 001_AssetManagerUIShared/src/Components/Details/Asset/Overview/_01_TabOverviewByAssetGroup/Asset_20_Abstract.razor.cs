/*
 * Shows and edits the summary data of one asset: name, type, inventory number, description, cost
 * center, company code, cost unit, a percentage value, default service type and a start and end
 * date. OnParametersSetAsync loads the record once per component instance, keeps it as a working
 * copy and a baseline clone, and sets the rights flags. BuildRenderTree draws a four-column grid
 * of inputs bound to the working copy. Edit_Click, Cancel_Click and Store move the form between
 * view and edit mode. Store sends only changed data, records a change history, and reloads the
 * page when the name or type changed.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using AssetManagerUI.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using DRARIRA.Controls.Classes;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Models;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.Helper;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.AssetDesk.API.Core.Response;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup
{
    /// <summary>
    /// Blazor component written as a hand-built render tree. Its state is the working copy
    /// AbstractInfo, the baseline AbstractOriginalInfo, the IsReadOnly and ShowBtnEdit mode flags
    /// and the Right_* flags; every event handler changes these and relies on the following render
    /// to show them.
    /// </summary>
    public class Asset_20_Abstract : ComponentBase
    {

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        [Inject]
        private DictionaryHelper DBDictionary { get; set; } = default!;

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; } = default!;

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Shared node context. Its LstNotReload list holds the type name of each component that
        /// has already loaded for the current node, and its DemoMode, ObjectRight, PKID and
        /// TreeNodeID fields drive loading, edit visibility and navigation.
        /// </summary>
        [Parameter]
        public NodeDetailData NodeDetailInfo { get; set; }

        /// <summary>
        /// Optional; when null, Store saves without writing change history.
        /// </summary>
        [Parameter]
        public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }

        /// <summary>
        /// Named cascading value; load and save errors other than 401 are shown through its
        /// ShowError.
        /// </summary>
        [CascadingParameter(Name = "PopupMessageBox")]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Filled by the component reference capture in BuildRenderTree, so it stays null until the
        /// first render has finished.
        /// </summary>
        private Report_History_PopUp report_History_PopUp;

        /// <summary>
        /// Working copy bound two-way to every input; BuildRenderTree replaces a null value or null
        /// sub-model with an empty instance before drawing.
        /// </summary>
        private AbstractIOModel? AbstractInfo { get; set; }
        /// <summary>
        /// Baseline taken from the last successful load or save. Store compares against it,
        /// Cancel_Click restores from it, and it is passed as the old value to the history writer.
        /// </summary>
        private AbstractIOModel? AbstractOriginalInfo { get; set; }
        /// <summary>
        /// Cascading by type List&lt;int&gt;, not by name; holds DesignElementsCode values that
        /// CheckRights turns into the Right_* flags.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; }

        /// <summary>
        /// All Right_* flags start as true and keep that value until CheckRights runs, which
        /// happens only after the first load passes its guard in OnParametersSetAsync.
        /// </summary>
        public bool Right_Readable { get; set; } = true;
        public bool Right_Editable { get; set; } = true;
        public bool Right_DisplayCostCenter { get; set; } = true;
        public bool Right_DisplayDefaultServiceType { get; set; } = true;
        public bool Right_InvNoEditable { get; set; } = true;
        public bool Right_SelectCostCenterAccess { get; set; } = true;

        /// <summary>
        /// True means view mode. Every input gets this flag, and the Save and Cancel buttons appear
        /// only while it is false.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        /// <summary>
        /// Controls the Edit and history buttons. It is false during edit mode and in demo mode.
        /// </summary>
        private bool ShowBtnEdit { get; set; }

        /// <summary>
        /// Removes this type's name from LstNotReload so that a newly created instance loads its
        /// data again, even if an earlier instance for the same node left the name in the list.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (NodeDetailInfo != null)
            {
                // The list is keyed by the runtime type name, so other components that share
                // NodeDetailInfo keep their own entries.
                if (NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                    NodeDetailInfo.LstNotReload.Remove(GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Loads the record the first time parameters arrive with both NodeDetailInfo and
        /// RightsList set. Later parameter updates return at the guard, so a parent re-render does
        /// not refetch the record or throw away edits in progress.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // A null RightsList defers the whole load, including CheckRights. The method runs
            // again when the cascading value arrives.
            if (NodeDetailInfo == null || RightsList == null || NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                return;

            // The name is added before the request starts, so a second parameter update during the
            // await also returns early instead of starting a second load.
            NodeDetailInfo.LstNotReload.Add(GetType().Name);

            // Demo mode hides the Edit button; the form can then only be viewed.
            ShowBtnEdit = NodeDetailInfo.DemoMode == false;

            await CheckRights();

            // Loading always starts in view mode, including after a node change that creates a new
            // instance.
            IsReadOnly = true;

            // The request task is kept unawaited in HttpRes because both the JSON reader and
            // ShowError below take the task itself.
            var client = await apiHttpClient.GetAuthenticatedClient();
            var HttpRes = client.GetAsync($"asset/GetAbstractInfo/{NodeDetailInfo.PKID}/{NodeDetailInfo.TreeNodeID}");
            // The endpoint returns a list; only its first element is used as the record.
            var returnValue = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AbstractIOModel>>>(HttpRes);

            if (returnValue?.IsSuccess == true)
            {
                // The clone becomes the baseline. Later edits to AbstractInfo change only the
                // working copy, so Store can detect changes by comparing the two.
                AbstractInfo = returnValue.Data?.FirstOrDefault();
                AbstractOriginalInfo = AbstractInfo.DeepClone();
            }
            else if (returnValue?.ErrorCode == 401)
            {
                // A 401 drops the stored access token and forces a full page load of the login
                // redirect route.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // On any other failure AbstractInfo keeps its previous value. If it is still null,
                // BuildRenderTree shows an empty form.
                IsReadOnly = true;

                // Shows the error through the cascading popup, using the response task and the
                // server message, which may be null.
                await PopupMessageBox.ShowError(HttpRes, returnValue?.Message);
            }
        }


        #region Edit/Store/Cancel
        /// <summary>
        /// Enters edit mode: the inputs become writable, Save and Cancel appear, and Edit and
        /// history are hidden.
        /// </summary>
        private void Edit_Click()
        {
            IsReadOnly = false;
            ShowBtnEdit = false;
        }

        /// <summary>
        /// Leaves edit mode and throws away unsaved edits by replacing the working copy with a new
        /// clone of the baseline. The baseline itself is never bound to inputs.
        /// </summary>
        private void Cancel_Click()
        {
            IsReadOnly = true;
            ShowBtnEdit = (NodeDetailInfo != null && !NodeDetailInfo.DemoMode);
            // Cloning again, rather than assigning the baseline directly, keeps the baseline
            // separate from the object the inputs will write to on the next edit.
            AbstractInfo = AbstractOriginalInfo.DeepClone();
        }

        /// <summary>
        /// Named cascading callback; Store calls it to show the saved-data toast after a successful
        /// save.
        /// </summary>
        [CascadingParameter(Name = "ShowToastNotification")]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
       
        /// <summary>
        /// Saves the working copy and reports NoDataChanged, Updated or Errored. The Save button
        /// wraps it as Func&lt;Task&gt;, so the returned value is not used there.
        /// </summary>
        private async Task<TypeOfStoreResult> Store()
        {

            // When HasPropItemChanged finds no difference between the working copy and the
            // baseline, no request is sent. The form just returns to view mode.
            if (DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper.DataIsChangedHelper.HasPropItemChanged(AbstractInfo, AbstractOriginalInfo) == false)
            {
                IsReadOnly = true;
                ShowBtnEdit = (NodeDetailInfo != null && !NodeDetailInfo.DemoMode);
                return TypeOfStoreResult.NoDataChanged;
            }

            var client = await apiHttpClient.GetAuthenticatedClient();
            // Sends the whole working copy, not only the changed fields, as JSON in a PUT request.
            var HttpRes = client.PutAsJsonAsync("Asset/StoreAbstractInfo", AbstractInfo);
            var returnValue = await apiHttpClient.GetFromJsonAsync<JsonResponse>(HttpRes);

            if (returnValue?.IsSuccess == true)
            {
                // Records the change with the old baseline. This must happen before the baseline
                // is replaced below, or the history would compare the new values with themselves.
                if (UserChangeHistory_Writer != null)
                {
                    await UserChangeHistory_Writer.Store(AbstractInfo, AbstractOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.Update);
                }

                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });

                // A change to the asset name or to AssetTypeID forces a full page load of the
                // node's route, so the page is rebuilt from the new data instead of only this
                // component. For example, renaming "Pump 1" to "Pump 2" on node 42 loads "/42".
                if (AbstractOriginalInfo?.BaseInfo?.AssetName != AbstractInfo?.BaseInfo?.AssetName
                    || AbstractOriginalInfo?.BaseInfo?.AssetTypeID != AbstractInfo?.BaseInfo?.AssetTypeID)
                {
                    // Without a TreeNodeID there is no route to reload, and the renamed record
                    // stays on screen as it is.
                    if (NodeDetailInfo?.TreeNodeID != null)
                    {
                        var url = $"/{NodeDetailInfo?.TreeNodeID}";
                        Navigation.NavigateTo(url, true);
                    }
                }

                // These steps still run after NavigateTo, which only starts navigation. Until the
                // reload happens the form shows the saved data in view mode.
                IsReadOnly = true;
                ShowBtnEdit = (NodeDetailInfo != null && !NodeDetailInfo.DemoMode);
                // The saved working copy becomes the new baseline, so a second Save with no
                // further edits returns NoDataChanged.
                AbstractOriginalInfo = AbstractInfo.DeepClone();

                return TypeOfStoreResult.Updated;

            }
            else 
            {
                // Same 401 handling as in loading. The method then falls through and returns
                // Errored.
                if (returnValue?.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // On other errors the form goes back to view mode but the unsaved edits stay
                    // in AbstractInfo and on screen. The baseline is not changed, so a later Edit
                    // and Save sends them again.
                    ShowBtnEdit = (NodeDetailInfo != null && !NodeDetailInfo.DemoMode);
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(HttpRes, returnValue?.Message);
                }
            }

            // Reached on both the 401 path and the error-popup path.
            return TypeOfStoreResult.Errored;
        }
        #endregion

        #region AssetType
        /// <summary>
        /// Copies the display name of the chosen asset type into AssetType_Name so it matches
        /// AssetTypeID. A null selection clears the name. Nothing changes when BaseInfo is null.
        /// </summary>
        private void OnSelectedAssetTypeItemChanged(AssetTypeSelectListItem assettype)
        {
            if (AbstractInfo?.BaseInfo is not null)
            {               
                AbstractInfo.BaseInfo
                    .AssetType_Name = assettype?.AssetTypeName;
            }
        }
        #endregion

        #region CostCenterID

        /// <summary>
        /// Copies three values from the chosen cost center into the node's cost center model: full
        /// name, company code full name and VAT exemption rate. The read-only company code box
        /// shows the second of these. A null selection sets all three to null.
        /// </summary>
        private void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
        {
            if (AbstractInfo?.AssetCommercialInfo?.TreeNodeToCostCenterInfo is not null)
            {
                AbstractInfo.AssetCommercialInfo
                    .TreeNodeToCostCenterInfo.CostCenterFullName
                    = costcenter?.CostCenterFullName;

                AbstractInfo.AssetCommercialInfo
                    .TreeNodeToCostCenterInfo.CompanyCodeFullName
                    = costcenter?.CompanyCodeFullName;

                AbstractInfo.AssetCommercialInfo
                    .TreeNodeToCostCenterInfo.CostCenterVATExemptionRate
                    = costcenter?.VATExemptionRate;
            }
        }

        #endregion

        /// <summary>
        /// Turns RightsList into the display and edit flags. It is synchronous but returns a Task
        /// so it can be awaited like the loading steps.
        /// </summary>
        public Task CheckRights()
        {
            if (RightsList == null)
            {
                Right_Editable = false;
                Right_Readable = false;

                return Task.CompletedTask;
            }

            // Editing needs the BAbstractSave code and either no object right or the Owner right.
            // For example, ObjectRight equal to a non-owner value turns editing off even when the
            // code is in the list.
            Right_Editable = RightsList.Contains((int)DesignElementsCode.BAbstractSave)
                && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == (int)ASRights.Owner);
            // When this flag is false, BuildRenderTree draws none of the form, only the history
            // popup and the style block.
            Right_Readable = RightsList.Contains((int)DesignElementsCode.BAbstractSaveRead);
            Right_DisplayCostCenter = RightsList.Contains((int)DesignElementsCode.BDisplayCostCentre);
            Right_DisplayDefaultServiceType = RightsList.Contains((int)DesignElementsCode.BSetDefaultServiceTypeToServiceTypeIDcol);
            Right_InvNoEditable = RightsList.Contains((int)DesignElementsCode.BEditInvNo);
            Right_SelectCostCenterAccess = RightsList.Contains((int)DesignElementsCode.BAddCostCentre);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the change history popup for this asset, filtered to
        /// TypeOfUserChangeHistory.AssetAndAnnualReports, with the asset name as the title and
        /// AssetID as the key.
        /// </summary>
        private async Task OpenHistory()
        {
            if (AbstractInfo != null)
            {
                string? title = AbstractInfo?.BaseInfo?.AssetName;
                long? tableKey = AbstractInfo?.BaseInfo?.AssetID;

                // The reference is captured during rendering, so a click before the first render
                // has completed does nothing.
                if (report_History_PopUp != null)
                {
                    await report_History_PopUp.ShowPopup(
                        tableKey,
                        new List<TypeOfUserChangeHistory> { TypeOfUserChangeHistory.AssetAndAnnualReports },
                        title
                    );
                }
            }
        }

        #region Layout
        /// <summary>
        /// Draws the form with fixed sequence numbers. Blazor's diff matches elements by these
        /// numbers, so each source position must keep its own number. Gaps are allowed, and the two
        /// sides of a conditional must not reuse each other's numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Fills any missing part of the model with an empty instance, so the bindings below
            // can write to deep paths without null checks. A failed load therefore shows a blank
            // form rather than throwing.
            AbstractInfo ??= new AbstractIOModel();
            AbstractInfo.BaseInfo ??= new AssetIOModel();
            AbstractInfo.AssetCommercialInfo ??= new AssetCommercialIOModel();
            AbstractInfo.AssetCommercialInfo.AssetCommercialProcurementInfo ??= new AssetCommercialProcurementDataIOModel();
            AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo ??= new TreeNodeToCostCenterIOModel();

            // All visible content depends on the read right. The history popup and the styles
            // after this block are rendered in every case.
            if (Right_Readable)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");

                builder.OpenElement(2, "div");
                // The grid has four columns: label, field, label, field. Each field therefore
                // needs exactly two cells so that the rows stay aligned.
                builder.AddAttribute(3, "class", "max-h-assetDetailMax min-h-assetDetailMin grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
                builder.AddAttribute(4, "style", "overflow:auto");

                // Asset name
                builder.OpenElement(5, "label");
                builder.AddAttribute(6, "class", "font-medium my-auto");
                builder.AddAttribute(7, "for", "Abstract-assetName");
                builder.AddContent(8, LocalizationDetailRESX.AssetName);
                builder.AddContent(9, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRATextBox>(11);
                builder.AddComponentParameter(12, "Id", "Abstract-assetName");
                builder.AddComponentParameter(13, "ReadOnly", IsReadOnly);
                // Text, TextChanged and TextExpression together form the usual two-way binding:
                // the value, the setter that writes back to the working copy, and the expression
                // used for validation lookups.
                builder.AddComponentParameter(14, "Text", AbstractInfo.BaseInfo.AssetName);
                builder.AddComponentParameter(15, "TextChanged", EventCallback.Factory.Create<string>(this, value => AbstractInfo.BaseInfo.AssetName = value));
                builder.AddComponentParameter(16, "TextExpression", (Expression<Func<string>>)(() => AbstractInfo.BaseInfo.AssetName));
                builder.CloseComponent();

                // Asset type
                builder.OpenElement(18, "label");
                builder.AddAttribute(19, "class", "font-medium my-auto");
                builder.AddAttribute(20, "for", "Abstract-assetType");
                builder.AddContent(21, LocalizationDetailRESX.AssetType);
                builder.AddContent(22, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRAComboBoxAssetType>(24);
                // The asset type combo box is bound through MyValue and MyValueChanged, while
                // ValueExpression identifies the bound field. The asset group ID limits which
                // types are offered.
                builder.AddComponentParameter(25, "ValueExpression", (Expression<Func<int?>>)(() => AbstractInfo.BaseInfo.AssetTypeID));
                builder.AddComponentParameter(26, "AssetGroupID", AbstractInfo.BaseInfo.AssetType_AssetGroupID);
                builder.AddComponentParameter(27, "Id", "Abstract-assetType");
                builder.AddComponentParameter(28, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(29, "MySelectedItemChanged", EventCallback.Factory.Create<AssetTypeSelectListItem>(this, OnSelectedAssetTypeItemChanged));
                builder.AddComponentParameter(30, "MyValue", AbstractInfo.BaseInfo.AssetTypeID);
                builder.AddComponentParameter(31, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => AbstractInfo.BaseInfo.AssetTypeID = value));
                builder.CloseComponent();

                // Inventory number
                builder.OpenElement(33, "label");
                builder.AddAttribute(34, "class", "font-medium my-auto");
                builder.AddAttribute(35, "for", "Abstract-inventoryNo");
                builder.AddContent(36, LocalizationDetailRESX.InventoryNo);
                builder.AddContent(37, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRATextBox>(39);
                builder.AddComponentParameter(40, "Id", "Abstract-inventoryNo");
                // The inventory number stays read-only, even in edit mode, unless the BEditInvNo
                // code was granted.
                builder.AddComponentParameter(41, "ReadOnly", IsReadOnly || !Right_InvNoEditable);
                builder.AddComponentParameter(42, "Text", AbstractInfo.AssetCommercialInfo.InventoryNo);
                builder.AddComponentParameter(43, "TextChanged", EventCallback.Factory.Create<string>(this, value => AbstractInfo.AssetCommercialInfo.InventoryNo = value));
                builder.AddComponentParameter(44, "TextExpression", (Expression<Func<string>>)(() => AbstractInfo.AssetCommercialInfo.InventoryNo));
                builder.CloseComponent();

                // Two empty labels fill the third and fourth columns so that the description
                // starts on a new row.
                builder.AddMarkupContent(45, "<label class=\"font-medium my-auto\" for=\"Abstract-placeholder\"></label>\r\n            <label></label>");

                // Description
                builder.OpenElement(46, "label");
                builder.AddAttribute(47, "class", "font-medium my-auto");
                builder.AddAttribute(48, "for", "Abstract-description");
                builder.AddContent(49, LocalizationDetailRESX.Description);
                builder.AddContent(50, ":");
                builder.CloseElement();

                // The description box spans the remaining three columns, so label and box fill one
                // whole row.
                builder.OpenElement(52, "div");
                builder.AddAttribute(53, "class", "col-span-3");
                builder.OpenComponent<DRARIRATextBox>(54);
                builder.AddComponentParameter(55, "Id", "Abstract-description");
                builder.AddComponentParameter(56, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(57, "Text", AbstractInfo.BaseInfo.Description);
                builder.AddComponentParameter(58, "TextChanged", EventCallback.Factory.Create<string>(this, value => AbstractInfo.BaseInfo.Description = value));
                builder.AddComponentParameter(59, "TextExpression", (Expression<Func<string>>)(() => AbstractInfo.BaseInfo.Description));
                builder.CloseComponent();
                builder.CloseElement();

                // The cost center and company code make up one full row of four cells. Leaving out
                // both keeps the following rows aligned.
                if (Right_DisplayCostCenter)
                {
                    // Cost center
                    builder.OpenElement(60, "label");
                    builder.AddAttribute(61, "class", "font-medium my-auto");
                    builder.AddAttribute(62, "for", "Abstract-costcenter");
                    builder.AddContent(63, LocalizationDetailRESX.CostCenter);
                    builder.AddContent(64, ":");
                    builder.CloseElement();

                    builder.OpenComponent<DRARIRAComboBoxCostCenter>(66);
                    builder.AddComponentParameter(67, "ValueExpression", (Expression<Func<int?>>)(() => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterID));
                    // The cost center can only be changed in edit mode and with the BAddCostCentre
                    // code.
                    builder.AddComponentParameter(68, "ReadOnly", IsReadOnly || !Right_SelectCostCenterAccess);
                    builder.AddComponentParameter(69, "MySelectedItemChanged", EventCallback.Factory.Create<CostCenterSelectListItem>(this, OnSelectedCostCenterItemChanged));
                    builder.AddComponentParameter(70, "MyValue", AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterID);
                    builder.AddComponentParameter(71, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterID = value));
                    builder.CloseComponent();

                    // Company code
                    builder.OpenElement(72, "label");
                    builder.AddAttribute(73, "class", "font-medium my-auto");
                    builder.AddAttribute(74, "for", "Abstract-companycode");
                    builder.AddContent(75, LocalizationDetailRESX.CompanyCode);
                    builder.AddContent(76, ":");
                    builder.CloseElement();

                    builder.OpenComponent<DRARIRATextBox>(78);
                    builder.AddComponentParameter(79, "Id", "Abstract-companycode");
                    // Always read-only. Its value is set only by OnSelectedCostCenterItemChanged
                    // when a cost center is chosen.
                    builder.AddComponentParameter(80, "ReadOnly", true);
                    builder.AddComponentParameter(81, "Text", AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CompanyCodeFullName);
                    builder.AddComponentParameter(82, "TextChanged", EventCallback.Factory.Create<string>(this, value => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CompanyCodeFullName = value));
                    builder.AddComponentParameter(83, "TextExpression", (Expression<Func<string>>)(() => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CompanyCodeFullName));
                    builder.CloseComponent();
                }

                // Cost unit
                builder.OpenElement(84, "label");
                builder.AddAttribute(85, "class", "font-medium my-auto");
                builder.AddAttribute(86, "for", "Abstract-costunit");
                builder.AddContent(87, LocalizationDetailRESX.CostUnit);
                builder.AddContent(88, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRATextBox>(90);
                builder.AddComponentParameter(91, "Id", "Abstract-costunit");
                builder.AddComponentParameter(92, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(93, "Text", AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostUnit);
                builder.AddComponentParameter(94, "TextChanged", EventCallback.Factory.Create<string>(this, value => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostUnit = value));
                builder.AddComponentParameter(95, "TextExpression", (Expression<Func<string>>)(() => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.CostUnit));
                builder.CloseComponent();

                // Fills the second half of the cost unit row.
                builder.AddMarkupContent(96, "<label class=\"font-medium my-auto\" for=\"Abstract-placeholder\"></label>\r\n            <label></label>");

                // Invoicing value
                builder.OpenElement(97, "label");
                builder.AddAttribute(98, "class", "font-medium my-auto");
                builder.AddAttribute(99, "for", "Abstract-invoicingValue");
                builder.AddContent(100, LocalizationDetailRESX.InvoicingValue);
                builder.AddContent(101, ":");
                builder.CloseElement();

                // An integer input with format "0", bound to the Percent field of the cost center
                // model.
                builder.OpenComponent<DRARIRANumeric<int>>(103);
                builder.AddComponentParameter(104, "Id", "Abstract-invoicingValue");
                builder.AddComponentParameter(105, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(106, "Format", "0");
                builder.AddComponentParameter(107, "Value", AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.Percent);
                builder.AddComponentParameter(108, "ValueChanged", EventCallback.Factory.Create<int>(this, value => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.Percent = value));
                builder.AddComponentParameter(109, "ValueExpression", (Expression<Func<int>>)(() => AbstractInfo.AssetCommercialInfo.TreeNodeToCostCenterInfo.Percent));
                builder.CloseComponent();

                // When the service type is hidden, the else branch puts two empty cells in its
                // place so the duration heading still starts on a new row.
                if (Right_DisplayDefaultServiceType)
                {
                    // Default service type
                    builder.OpenElement(110, "label");
                    builder.AddAttribute(111, "class", "font-medium my-auto");
                    builder.AddAttribute(112, "for", "Abstract-defaultServiceType");
                    builder.AddContent(113, LocalizationDetailRESX.DefaultServiceType);
                    builder.AddContent(114, ":");
                    builder.CloseElement();

                    builder.OpenComponent<DRARIRAComboBoxServiceType>(116);
                    builder.AddComponentParameter(117, "ReadOnly", IsReadOnly);
                    builder.AddComponentParameter(118, "Id", "Abstract-defaultServiceType");
                    builder.AddComponentParameter(119, "Value", AbstractInfo.AssetCommercialInfo.ServiceTypeID);
                    builder.AddComponentParameter(120, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => AbstractInfo.AssetCommercialInfo.ServiceTypeID = value));
                    builder.AddComponentParameter(121, "ValueExpression", (Expression<Func<int?>>)(() => AbstractInfo.AssetCommercialInfo.ServiceTypeID));
                    builder.CloseComponent();
                }
                else
                {
                    builder.AddMarkupContent(122, "<label class=\"font-medium my-auto\" for=\"Abstract-placeholder\"></label>\r\n                <label></label>");
                }

                // Duration
                builder.OpenElement(123, "div");
                builder.AddAttribute(124, "class", "subHeading pt-4");
                builder.OpenElement(125, "div");
                builder.AddAttribute(126, "class", "bg-[#83888c] font-bold p-3 pl-6 col-span-3 rounded-lg text-xl");
                builder.AddContent(127, LocalizationDetailRESX.Duration);
                builder.CloseElement();
                builder.CloseElement();

                // The start date is bound to PurchaseAt in the procurement model, and the end date
                // is bound to OutAt in the commercial model.
                builder.OpenElement(129, "label");
                builder.AddAttribute(130, "class", "font-medium my-auto pl-3");
                builder.AddAttribute(131, "for", "Abstract-durationFrom");
                builder.AddContent(132, LocalizationDetailRESX.Start);
                builder.AddContent(133, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRADatePicker<DateTime?>>(135);
                builder.AddComponentParameter(136, "Id", "Abstract-durationFrom");
                builder.AddComponentParameter(137, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(138, "Value", AbstractInfo.AssetCommercialInfo.AssetCommercialProcurementInfo.PurchaseAt);
                builder.AddComponentParameter(139, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => AbstractInfo.AssetCommercialInfo.AssetCommercialProcurementInfo.PurchaseAt = value));
                builder.AddComponentParameter(140, "ValueExpression", (Expression<Func<DateTime?>>)(() => AbstractInfo.AssetCommercialInfo.AssetCommercialProcurementInfo.PurchaseAt));
                builder.CloseComponent();

                builder.OpenElement(142, "label");
                builder.AddAttribute(143, "class", "font-medium my-auto");
                builder.AddAttribute(144, "for", "Abstract-durationTo");
                builder.AddContent(145, LocalizationDetailRESX.End);
                builder.AddContent(146, ":");
                builder.CloseElement();

                builder.OpenElement(148, "div");
                builder.AddAttribute(149, "class", "pr-2");
                builder.OpenComponent<DRARIRADatePicker<DateTime?>>(150);
                builder.AddComponentParameter(151, "Id", "Abstract-durationTo");
                builder.AddComponentParameter(152, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(153, "Value", AbstractInfo.AssetCommercialInfo.OutAt);
                builder.AddComponentParameter(154, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => AbstractInfo.AssetCommercialInfo.OutAt = value));
                builder.AddComponentParameter(155, "ValueExpression", (Expression<Func<DateTime?>>)(() => AbstractInfo.AssetCommercialInfo.OutAt));
                builder.CloseComponent();
                builder.CloseElement();

                // Closes the grid. The button bar below sits outside it, inside the outer column.
                builder.CloseElement();

                // Buttons
                builder.OpenElement(157, "div");
                builder.AddAttribute(158, "class", "flex px-10 pb-6");

                // Repeats the ObjectRight check from CheckRights. The Edit and history buttons
                // appear only in view mode, outside demo mode and with the edit right, so users
                // without edit rights get no history button either.
                if (ShowBtnEdit && Right_Editable
                    && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == (int)ASRights.Owner))
                {
                    builder.OpenElement(159, "div");
                    builder.AddAttribute(160, "class", "flex gap-x-6");

                    builder.OpenComponent<DRARIRAButton>(161);
                    builder.AddComponentParameter(162, "CssClass", "fcsbtn-green rounded-lg text-xl");
                    builder.AddComponentParameter(163, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
                    builder.AddComponentParameter(164, "ChildContent", (RenderFragment)(builder2 => builder2.AddContent(165, LocalizationRESX.Edit)));
                    builder.CloseComponent();

                    builder.OpenComponent<DRARIRAButton>(167);
                    builder.AddComponentParameter(168, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                    builder.AddComponentParameter(169, "style", "width: fit-content !important;");
                    // OpenHistory is async, so it is wrapped as Func<Task> to get the async
                    // overload of the callback factory.
                    builder.AddComponentParameter(170, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OpenHistory)));
                    builder.AddComponentParameter(171, "ChildContent", (RenderFragment)(builder2 => builder2.AddContent(172, LocalizationRESX.ChangeHistory)));
                    builder.CloseComponent();

                    builder.CloseElement();
                }

                // Save and Cancel are shown only in edit mode, which Edit_Click turns on.
                if (!IsReadOnly)
                {
                    builder.OpenElement(173, "div");
                    builder.AddAttribute(174, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");

                    builder.OpenComponent<DRARIRAButton>(175);
                    builder.AddComponentParameter(176, "CssClass", "fcsbtn-green rounded-lg text-xl");
                    // Clicking Save runs Store; the EventCallback re-renders the component after
                    // the returned task completes.
                    builder.AddComponentParameter(177, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)));
                    builder.AddComponentParameter(178, "ChildContent", (RenderFragment)(builder2 => builder2.AddContent(179, LocalizationRESX.Save)));
                    builder.CloseComponent();

                    builder.OpenComponent<DRARIRAButton>(181);
                    builder.AddComponentParameter(182, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                    builder.AddComponentParameter(183, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
                    builder.AddComponentParameter(184, "ChildContent", (RenderFragment)(builder2 => builder2.AddContent(185, LocalizationRESX.Cancel)));
                    builder.CloseComponent();

                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            // Always rendered, even without the read right, so that OpenHistory has a reference
            // once the component is drawn.
            builder.OpenComponent<Report_History_PopUp>(186);
            builder.AddComponentReferenceCapture(187, value => report_History_PopUp = (Report_History_PopUp)value);
            builder.CloseComponent();

            // Inline styles colour checkboxes and tab focus or hover states green, and define
            // subHeading as a four-column span for the duration heading.
            builder.AddMarkupContent(189, "<style>\r\n    .ant-checkbox-input:checked + .ant-checkbox-inner,\r\n    .ant-checkbox-checked .ant-checkbox-inner {\r\n        background-color: green;\r\n        border-color: green;\r\n    }\r\n\r\n    .ant-checkbox-wrapper:hover .ant-checkbox-inner, .ant-checkbox:hover .ant-checkbox-inner, .ant-checkbox-input:focus + .ant-checkbox-inner {\r\n        border-color: green !important;\r\n    }\r\n\r\n    .ant-tabs-tab-btn:focus, .ant-tabs-tab-remove:focus, .ant-tabs-tab-btn:active, .ant-tabs-tab-remove:active,\r\n    .ant-tabs-tab:hover {\r\n        color: green;\r\n    }\r\n\r\n    .subHeading {\r\n        grid-column: span 4;\r\n    }\r\n</style>");
        }
        #endregion
    }
}
