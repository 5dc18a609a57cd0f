/*
 * Shows and edits the mobile-device details of one asset as a four-column label/value form, built
 * by hand in BuildRenderTree. OnParametersSetAsync loads the record from the API once per
 * component instance, using the shared NodeDetailInfo.LstNotReload list as a guard, and keeps a
 * deep-cloned snapshot in MobileOriginalInfo. Edit_Click and Cancel_Click switch between read-only
 * and edit mode; Cancel restores the snapshot. Store sends the edited model back only when it
 * differs from the snapshot, then records change history, shows a toast and takes a fresh
 * snapshot. An Unauthorized reply on load or save drops the stored access token and forces a
 * reload to the login route.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Net.Http.Headers;
using System.Net.Http;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using DRARIRA.AssetDesk.Controls;
using System.Net.Http.Json;
using System;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using AssetManagerUI.Resources;
using System.Net;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup
{
    public class Asset_05_Mobile : ComponentBase
    {
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        /// <summary>
        /// Filled in by the reference capture at the end of BuildRenderTree; OpenHistory uses it to
        /// open the change-history popup for the current asset.
        /// </summary>
        private Report_History_PopUp report_History_PopUp;
        [Parameter] public NodeDetailData NodeDetailInfo { get; set; }
        [Parameter] public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }

        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Both Unauthorized branches navigate here with forceLoad, so the whole app restarts after
        /// the token is removed.
        /// </summary>
        private const string LoginRedirectUrl = "/redirectToLogin";
        private const string LabelCssClass = "font-medium my-auto";
        /// <summary>
        /// An empty label plus an empty cell, together one label/value pair of the four-column
        /// grid, so the next field starts on a new row.
        /// </summary>
        private const string PlaceholderCells = "<label class=\"font-medium my-auto\" for=\"Mobile-placeholder\"></label><label></label>";

        #region PopupMessageBox

        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        #endregion

        #region [Varibale]

        /// <summary>
        /// Both rights default to true, so before CheckRights runs the form still renders, bound to
        /// the empty model that BuildRenderTree creates.
        /// </summary>
        public bool Right_Readable { get; set; } = true;
        public bool Right_Editable { get; set; } = true;
        /// <summary>
        /// Every text box, numeric, combo box, memo and check box takes this flag; Edit_Click
        /// clears it, and Cancel, Store and a failed load set it again.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        /// <summary>
        /// The working copy that the inputs write into; MobileOriginalInfo is the last loaded or
        /// saved state and is only replaced by deep clones.
        /// </summary>
        private MobileIOModel MobileInfo { get; set; }
        private MobileIOModel MobileOriginalInfo { get; set; }

        [CascadingParameter]
        public List<int> RightsList { get; set; }

        private bool ShowBtnEdit { get; set; }

        #endregion

        /// <summary>
        /// If this type's name is still in LstNotReload from an earlier instance, it is removed
        /// here so the new instance loads its data on the first parameter set.
        /// </summary>
        protected override Task OnInitializedAsync()
        {

            if (NodeDetailInfo != null)
            {
                if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }

            return base.OnInitializedAsync();
        }
        /// <summary>
        /// Runs only once both NodeDetailInfo and RightsList are present, and loads only if this
        /// type's name is not yet in LstNotReload.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            if (NodeDetailInfo != default && RightsList != default)
            {
                if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    return;
                }

                // Adding the name before any await stops a second parameter set from starting
                // another load of the same record while this one is still running.
                NodeDetailInfo.LstNotReload.Add(this.GetType().Name);
                // In demo mode the Edit button stays hidden even with full rights.
                ShowBtnEdit = !NodeDetailInfo.DemoMode;
                await CheckRights();
                IsReadOnly = true;
            
                // The pending GET task is handed to GetFromJsonAsync instead of being awaited
                // here; the same task also goes to ShowError on failure.
                var httpClient = await apiHttpClient.GetAuthenticatedClient(false);
                var response = httpClient.GetAsync($"Asset/GetMobileInfo/{NodeDetailInfo.PKID}");

                var res = await apiHttpClient.GetFromJsonAsync<JsonResponse<MobileIOModel>>(response);
                if(res?.IsSuccess == true)
                {
                    MobileInfo = res.Data;
                    // A deep clone, so later edits to MobileInfo leave the snapshot used by
                    // Cancel_Click and Store unchanged.
                    MobileOriginalInfo = MobileInfo.DeepClone();
                }
                else if(res?.ErrorCode == (int)HttpStatusCode.Unauthorized)
                {
                    // Removes the token from browser localStorage through JS interop, so the
                    // forced reload to the login route starts with no stale token.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo(LoginRedirectUrl, true);
                }
                else
                {
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(response, res?.Message);
                }
                
            }
        }

        /// <summary>
        /// Shows the Save/Cancel buttons and hides Edit; nothing is copied, since MobileInfo is
        /// already the editable copy.
        /// </summary>
        void Edit_Click()
        {
            IsReadOnly = false;
            ShowBtnEdit = false;
        }
        /// <summary>
        /// Discards edits by cloning the snapshot back into MobileInfo, so the next render shows
        /// the loaded or last saved values.
        /// </summary>
        void Cancel_Click()
        {
            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
            MobileInfo = MobileOriginalInfo.DeepClone();
        }

        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Returns UnchangedData when HasPropItemChanged finds no difference and skips the request,
        /// Success after a saved PUT, and Failed for an Unauthorized or any other error reply.
        /// </summary>
        private async Task<TypeOfStoreResult> Store()
        {
            if (MobileInfo.HasPropItemChanged(MobileOriginalInfo))
            {
                var httpClient = await apiHttpClient.GetAuthenticatedClient(false);

                var response = httpClient.PutAsJsonAsync("Asset/StoreMobileInfo", MobileInfo);
                var res = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

                if (res?.IsSuccess == true)
                {
                    // History is written only when the parent passed a writer, using the edited
                    // model and the snapshot taken before this save.
                    if (UserChangeHistory_Writer != null)
                        await UserChangeHistory_Writer.Store(MobileInfo, MobileOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.Edit);

                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                    {
                        ShowSavedDataSuccess = true,

                    });

                    // A changed asset name or asset type forces a full reload of the tree node's
                    // page, so views outside this component pick up the new values; when
                    // TreeNodeID is null no navigation happens.
                    if((MobileOriginalInfo?.BaseInfo?.AssetName != MobileInfo?.BaseInfo?.AssetName ||
                        MobileOriginalInfo?.BaseInfo?.AssetTypeID != MobileInfo?.BaseInfo?.AssetTypeID)
                        && NodeDetailInfo?.TreeNodeID is not null)
                    {
                        var URL = $"/{NodeDetailInfo?.TreeNodeID}";
                        Navigation.NavigateTo(URL, forceLoad: true);
                    }
                    IsReadOnly = true;
                    ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                    // The saved state becomes the new baseline, so pressing Save again without
                    // edits returns UnchangedData.
                    MobileOriginalInfo = MobileInfo.DeepClone();
                    return TypeOfStoreResult.Success;
                }
                else if (res?.ErrorCode == (int)HttpStatusCode.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo(LoginRedirectUrl, true);
                }
                else
                {
                    ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(response, res?.Message);
                }


            }
            else
            {
                IsReadOnly = true;
                ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                return TypeOfStoreResult.UnchangedData;
            }

            // Reached only from the Unauthorized and generic error branches; success returns
            // earlier.
            return TypeOfStoreResult.Failed;
        }



        /// <summary>
        /// Keeps the displayed type name in line with the combo box choice; the type ID itself is
        /// set through the MyValueChanged callback in BuildRenderTree.
        /// </summary>
        private void OnSelectedAssetTypeItemChanged(AssetTypeSelectListItem assettype)
        {
            if (MobileInfo?.BaseInfo is not null)
            {
                MobileInfo.BaseInfo.AssetType_Name = assettype?.AssetTypeName;
            }
        }
        /// <summary>
        /// Edit right: the Asset_05_Mobile category must be in RightsList, and then a null
        /// ObjectRight allows editing while any other ObjectRight must be FullControl. Example:
        /// right present and ObjectRight null gives true, right present with another value gives
        /// false, right missing gives false. Read right is a separate category.
        /// </summary>
        private Task CheckRights()
        {
            // Without a rights list nothing is shown: BuildRenderTree then renders only the
            // history popup.
            if (RightsList == default)
            {
                Right_Editable = false;
                Right_Readable = false;
                return Task.CompletedTask;
            }

            Right_Editable = RightsList.Contains((short)ObjectRightsCategoryDocNameEnum.V_Object_02_AssetGroup_12_6_Asset_05_Mobile)
                               ? NodeDetailInfo?.ObjectRight == default
                                 ? true
                                 : NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl
                               : false;
            Right_Readable = RightsList.Contains((short)ObjectRightsCategoryDocNameEnum.V_Object_10_AssetGroup_20_236_Read);
            return Task.CompletedTask;
        }
        /// <summary>
        /// Does nothing until data is loaded and the popup reference is captured; it asks only for
        /// the asset detail event log of this asset.
        /// </summary>
        private async Task OpenHistory()
        {
            if (MobileInfo != default)
            {
                var assetName = MobileInfo?.BaseInfo?.AssetName;
                var assetId = MobileInfo?.BaseInfo?.AssetID;
                if (report_History_PopUp is not null)
                {
                    await report_History_PopUp.ShowPopup(assetId, new() { TypeOfUserChangeHistory.AssetDetailEventLog }, assetName);
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Fills every sub-object the bindings reach, so the lambdas and expressions below
            // cannot hit a null even before or after a failed load.
            MobileInfo ??= new MobileIOModel();
            MobileInfo.BaseInfo ??= new AssetIOModel();
            MobileInfo.AssetScannedInfo ??= new AssetScannedDataIOModel();
            MobileInfo.AssetMobileInfo ??= new AssetMobileIOModel();
            MobileInfo.AssetMonitorInfo ??= new AssetMonitorIOModel();
            MobileInfo.AssetCommercialInfo ??= new AssetCommercialIOModel();

            // Without read rights the form and buttons are left out, but the history popup below
            // is still rendered.
            if (Right_Readable)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");

                builder.OpenElement(2, "div");
                // The grid has four columns, label/value/label/value, so each AddLabel plus its
                // input takes half a row.
                builder.AddAttribute(3, "class", "max-h-assetDetailMax min-h-assetDetailMin grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
                builder.AddAttribute(4, "style", "overflow:auto");

                AddLabel(builder, 5, "Mobile-OutAt", LocalizationDetailRESX.OutAt);
                // The out-at date is always read-only, even in edit mode; its DateChanged callback
                // is still wired.
                builder.OpenComponent<DRARIRADatePicker<DateTime?>>(6);
                builder.AddComponentParameter(7, "Id", "Mobile-OutAt");
                builder.AddComponentParameter(8, "ReadOnly", true);
                builder.AddComponentParameter(9, "Date", MobileInfo.AssetCommercialInfo.OutAt);
                // Each input gets a value, a changed callback that writes into MobileInfo and an
                // expression naming the same property, the usual Blazor two-way binding triple.
                builder.AddComponentParameter(10, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => MobileInfo.AssetCommercialInfo.OutAt = value));
                builder.AddComponentParameter(11, "DateExpression", (Expression<Func<DateTime?>>)(() => MobileInfo.AssetCommercialInfo.OutAt));
                builder.CloseComponent();
                builder.AddMarkupContent(12, PlaceholderCells);

                AddLabel(builder, 13, "Mobile-assetName", LocalizationDetailRESX.AssetName);
                AddTextBox(builder, 14, "Mobile-assetName", MobileInfo.BaseInfo.AssetName, value => MobileInfo.BaseInfo.AssetName = value, () => MobileInfo.BaseInfo.AssetName);

                AddLabel(builder, 15, "Mobile-assetType", LocalizationDetailRESX.AssetType);
                builder.OpenComponent<DRARIRAComboBoxAssetType>(16);
                // The combo box is filtered by the asset group ID, and its selection updates both
                // the ID and, through OnSelectedAssetTypeItemChanged, the type name.
                builder.AddComponentParameter(17, "ValueExpression", (Expression<Func<int?>>)(() => MobileInfo.BaseInfo.AssetTypeID));
                builder.AddComponentParameter(18, "AssetGroupID", MobileInfo.BaseInfo.AssetType_AssetGroupID);
                builder.AddComponentParameter(19, "Id", "Mobile-assetType");
                builder.AddComponentParameter(20, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(21, "MySelectedItemChanged", EventCallback.Factory.Create<AssetTypeSelectListItem>(this, OnSelectedAssetTypeItemChanged));
                builder.AddComponentParameter(22, "MyValue", MobileInfo.BaseInfo.AssetTypeID);
                builder.AddComponentParameter(23, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => MobileInfo.BaseInfo.AssetTypeID = value));
                builder.CloseComponent();

                AddLabel(builder, 24, "Mobile-model", LocalizationDetailRESX.Model);
                AddTextBox(builder, 25, "Mobile-model", MobileInfo.BaseInfo.Model, value => MobileInfo.BaseInfo.Model = value, () => MobileInfo.BaseInfo.Model);
                builder.AddMarkupContent(26, PlaceholderCells);

                AddLabel(builder, 27, "Mobile-manufacturer", LocalizationDetailRESX.Manufacturer);
                AddTextBox(builder, 28, "Mobile-manufacturer", MobileInfo.BaseInfo.Manufacturer, value => MobileInfo.BaseInfo.Manufacturer = value, () => MobileInfo.BaseInfo.Manufacturer);
                builder.AddMarkupContent(29, PlaceholderCells);

                AddLabel(builder, 30, "Mobile-hardware", LocalizationDetailRESX.Hardware);
                AddTextBox(builder, 31, "Mobile-hardware", MobileInfo.AssetMobileInfo.Hardware, value => MobileInfo.AssetMobileInfo.Hardware = value, () => MobileInfo.AssetMobileInfo.Hardware);

                AddLabel(builder, 32, "Mobile-dimension", LocalizationDetailRESX.Dimension);
                AddTextBox(builder, 33, "Mobile-dimension", MobileInfo.AssetMonitorInfo.Dimension, value => MobileInfo.AssetMonitorInfo.Dimension = value, () => MobileInfo.AssetMonitorInfo.Dimension);

                AddLabel(builder, 34, "Mobile-os", LocalizationDetailRESX.OS);
                AddTextBox(builder, 35, "Mobile-os", MobileInfo.AssetScannedInfo.OS, value => MobileInfo.AssetScannedInfo.OS = value, () => MobileInfo.AssetScannedInfo.OS);

                AddLabel(builder, 36, "Mobile-resolution", LocalizationDetailRESX.Resolution);
                AddTextBox(builder, 37, "Mobile-resolution", MobileInfo.AssetMonitorInfo.Resolution, value => MobileInfo.AssetMonitorInfo.Resolution = value, () => MobileInfo.AssetMonitorInfo.Resolution);

                AddLabel(builder, 38, "Mobile-kernel", LocalizationDetailRESX.Kernel);
                AddTextBox(builder, 39, "Mobile-kernel", MobileInfo.AssetMobileInfo.Kernel, value => MobileInfo.AssetMobileInfo.Kernel = value, () => MobileInfo.AssetMobileInfo.Kernel);

                AddLabel(builder, 40, "Mobile-internalmemory", LocalizationDetailRESX.InternalMemory);
                AddNumeric(builder, 41, "Mobile-internalmemory", MobileInfo.AssetMobileInfo.InternalMemory, value => MobileInfo.AssetMobileInfo.InternalMemory = value, () => MobileInfo.AssetMobileInfo.InternalMemory);

                // Physical memory sits in a nested two-column div, so the MB unit label stays in
                // the same grid cell as the number.
                AddLabel(builder, 42, "Mobile-physmem", LocalizationDetailRESX.PhysMem);
                builder.OpenElement(43, "div");
                builder.AddAttribute(44, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
                AddNumeric(builder, 45, "Mobile-physmem", MobileInfo.AssetScannedInfo.PhysMem, value => MobileInfo.AssetScannedInfo.PhysMem = value, () => MobileInfo.AssetScannedInfo.PhysMem);
                builder.AddMarkupContent(46, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
                builder.CloseElement();

                AddLabel(builder, 47, "Mobile-externalmemory", LocalizationDetailRESX.ExternalMemory);
                AddNumeric(builder, 48, "Mobile-externalmemory", MobileInfo.AssetMobileInfo.ExternalMemory, value => MobileInfo.AssetMobileInfo.ExternalMemory = value, () => MobileInfo.AssetMobileInfo.ExternalMemory);

                AddLabel(builder, 49, "Mobile-cpuname", LocalizationDetailRESX.CPUName);
                AddTextBox(builder, 50, "Mobile-cpuname", MobileInfo.AssetScannedInfo.CPUName, value => MobileInfo.AssetScannedInfo.CPUName = value, () => MobileInfo.AssetScannedInfo.CPUName);

                // The top-margin class lines the label up with the first row of the three-row
                // memo, which spans two grid rows.
                AddLabel(builder, 51, "Mobile-configuration", LocalizationDetailRESX.Configuration, "font-medium mt-4");
                builder.OpenElement(52, "div");
                builder.AddAttribute(53, "class", "row-span-2");
                builder.OpenComponent<DRARIRAMemoEdit>(54);
                builder.AddComponentParameter(55, "Rows", 3);
                builder.AddComponentParameter(56, "Id", "Mobile-configuration");
                builder.AddComponentParameter(57, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(58, "Text", MobileInfo.AssetMonitorInfo.Configuration);
                builder.AddComponentParameter(59, "TextChanged", EventCallback.Factory.Create<string>(this, value => MobileInfo.AssetMonitorInfo.Configuration = value));
                builder.AddComponentParameter(60, "TextExpression", (Expression<Func<string>>)(() => MobileInfo.AssetMonitorInfo.Configuration));
                builder.CloseComponent();
                builder.CloseElement();

                AddLabel(builder, 61, "Mobile-serialNo", LocalizationDetailRESX.SerialNo);
                AddTextBox(builder, 62, "Mobile-serialNo", MobileInfo.BaseInfo.SerialNo, value => MobileInfo.BaseInfo.SerialNo = value, () => MobileInfo.BaseInfo.SerialNo);

                // The col-start-1 class moves the check box label back to the first column after
                // the two-row memo.
                AddLabel(builder, 63, "Mobile-isPrivate", LocalizationDetailRESX.Private, "col-start-1 font-medium my-auto");
                builder.OpenComponent<DRARIRACheckBox<bool>>(64);
                builder.AddComponentParameter(65, "Id", "Mobile-isPrivate");
                builder.AddComponentParameter(66, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(67, "Checked", MobileInfo.AssetMobileInfo.IsPrivate);
                builder.AddComponentParameter(68, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => MobileInfo.AssetMobileInfo.IsPrivate = value));
                builder.AddComponentParameter(69, "CheckedExpression", (Expression<Func<bool>>)(() => MobileInfo.AssetMobileInfo.IsPrivate));
                builder.CloseComponent();

                builder.CloseElement();

                builder.OpenElement(70, "div");
                builder.AddAttribute(71, "class", "flex px-10 pb-6");

                // This mirrors the object-right part of CheckRights, so Edit also stays hidden
                // when ObjectRight changes after the rights were checked.
                var objectRightAllowsEdit = NodeDetailInfo?.ObjectRight == default
                                            ? true
                                            : NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl;
                // The Change history button is shown only together with Edit, so users without
                // edit rights get no history button.
                if (ShowBtnEdit && Right_Editable && objectRightAllowsEdit)
                {
                    builder.OpenElement(72, "div");
                    builder.AddAttribute(73, "class", "flex gap-x-6");
                    AddButton(builder, 74, "fcsbtn-green rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click), LocalizationRESX.Edit);
                    AddButton(builder, 75, "fcsbtn-secondary rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OpenHistory)), LocalizationRESX.ChangeHistory, "width: fit-content !important;");
                    builder.CloseElement();
                }

                // Save and Cancel show only in edit mode; Store's result value is dropped by the
                // event callback.
                if (!IsReadOnly)
                {
                    builder.OpenElement(76, "div");
                    builder.AddAttribute(77, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                    AddButton(builder, 78, "fcsbtn-green rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)), LocalizationRESX.Save);
                    AddButton(builder, 79, "fcsbtn-secondary rounded-lg text-xl", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click), LocalizationRESX.Cancel);
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            // Rendered outside the read check, so the reference capture always runs and
            // report_History_PopUp is set after the first render.
            builder.OpenComponent<Report_History_PopUp>(80);
            builder.AddComponentReferenceCapture(81, value => report_History_PopUp = (Report_History_PopUp)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Wrapping the markup in a region lets the inner sequence numbers restart at 0 on every
        /// call without clashing with the caller's numbers or with other calls.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string cssClass = LabelCssClass)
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
        /// Reads IsReadOnly at render time, so each re-render after Edit or Cancel passes the
        /// current mode to every text box.
        /// </summary>
        private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string text, Action<string> textChanged, Expression<Func<string>> textExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRATextBox>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(3, "Text", text);
            builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
            builder.AddComponentParameter(5, "TextExpression", textExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Format "0" shows the nullable integer without decimals; a null value is passed through
        /// as it is.
        /// </summary>
        private void AddNumeric(RenderTreeBuilder builder, int sequence, string id, int? value, Action<int?> valueChanged, Expression<Func<int?>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRANumeric<int?>>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "Format", "0");
            builder.AddComponentParameter(3, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(4, "Value", value);
            builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<int?>(this, valueChanged));
            builder.AddComponentParameter(6, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// When style is null, sequence 2 is skipped; this is allowed because sequence numbers only
        /// need to keep their order, not be consecutive.
        /// </summary>
        private static void AddButton(RenderTreeBuilder builder, int sequence, string cssClass, EventCallback<MouseEventArgs> click, string text, string style = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRAButton>(0);
            builder.AddComponentParameter(1, "CssClass", cssClass);
            if (style is not null)
            {
                builder.AddComponentParameter(2, "style", style);
            }
            builder.AddComponentParameter(3, "Click", click);
            // The caption is passed as child content, so the button renders the localized text
            // inside itself.
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(0, text)));
            builder.CloseComponent();
            builder.CloseRegion();
        }

    }
}
