/*
 * Shows the SNMP scan details of one asset node in a four-column label and field grid, and lets a
 * user with edit rights change and save them. The asset is loaded once per component instance:
 * OnParametersSetAsync records the type name in NodeDetailInfo.LstNotReload, fetches the record,
 * and keeps a DeepClone of it as a baseline. Edit_Click and Cancel_Click switch the IsReadOnly and
 * ShowBtnEdit flags. Cancel_Click restores the record from the baseline. Store sends the record
 * only when it differs from the baseline, then writes change history and replaces the baseline.
 * BuildRenderTree builds the grid by hand, using AddLabel and AddTextBox for the repeated field
 * pattern.
 */
using System;
using System.Collections.Generic;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.Controls.Class;

using AssetManagerUI.Resources;

using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.API.BLL.Extentions;

using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.Controls.Classes;
using AssetManagerUI.Shared.Components.Details.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup
{
    public class Asset_02_SNMP : ComponentBase
    {

        /// <summary>
        /// Both rights start as true and are overwritten by CheckRights, which OnParametersSetAsync
        /// calls only once NodeDetailInfo and RightsList are both set.
        /// </summary>
        public bool Right_Readable { get; set; } = true;
        public bool Right_Editable { get; set; } = true;
        [Parameter] public NodeDetailData NodeDetailInfo { get; set; }
        [Parameter] public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        /// <summary>
        /// SNMPInfo is the working record that the form fields bind to. SNMPOriginalInfo is the
        /// DeepClone baseline that Store compares against and Cancel_Click restores from.
        /// </summary>
        private DRARIRA.AssetDesk.API.BLL.IOModels.Special.SNMPIOModel SNMPInfo { get; set; }
        private DRARIRA.AssetDesk.API.BLL.IOModels.Special.SNMPIOModel SNMPOriginalInfo { get; set; }

        [CascadingParameter] public List<int> RightsList { get; set; }

        /// <summary>
        /// Filled by the component reference capture at the end of BuildRenderTree. It stays null
        /// until the first render has completed.
        /// </summary>
        Report_History_PopUp report_History_PopUp;

        private bool ShowBtnEdit { get; set; }
        /// <summary>
        /// Starts read-only. Only Edit_Click clears this flag, and Cancel_Click and every path
        /// through Store set it again.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        #region Database
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion


        protected override Task OnInitializedAsync()
        {
            // Clears this component's marker from the shared LstNotReload list, so that a new
            // instance does fetch again even if an earlier instance left its name there.
            if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name)) NodeDetailInfo.LstNotReload.Remove(GetType().Name);
            return base.OnInitializedAsync();
        }


        protected override async Task OnParametersSetAsync()
        {
            // Loads only while the type name is absent from LstNotReload. Later parameter updates
            // for the same NodeDetailInfo therefore do not refetch or overwrite edits in progress.
            if (NodeDetailInfo != null && RightsList != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name) == false)
            {
                // The marker is added before any await. A second parameter set arriving while the
                // request is pending sees it and skips the load.
                NodeDetailInfo.LstNotReload.Add(GetType().Name);

                // In demo mode the Edit button is never offered.
                ShowBtnEdit = !NodeDetailInfo.DemoMode;

                await CheckRights();
                IsReadOnly = true;
                // The request task is not awaited here. It is handed to GetFromJsonAsync, which
                // produces the parsed response, and the same task is passed to ShowError on
                // failure.
                var response = (await apiHttpClient.GetAuthenticatedClient(false)).GetAsync($"asset/GetSNMPInfo/{NodeDetailInfo.PKID}");
                var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<DRARIRA.AssetDesk.API.BLL.IOModels.Special.SNMPIOModel>>>(response);

                if (jsonResponse?.IsSuccess == true)
                {
                    // Only the first element of the returned list is used. The record and its
                    // baseline come from the same response.
                    SNMPInfo = jsonResponse.Data?.FirstOrDefault();
                    SNMPOriginalInfo = SNMPInfo.DeepClone();
                }
                else if (jsonResponse != null && (int)jsonResponse.ErrorCode == 401)
                {
                    // On an unauthorized response the stored access token is removed through JS
                    // interop. A forced full navigation to the login redirect route then follows.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Any other failure keeps the form read-only and shows the server message in
                    // the cascaded popup.
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(response, jsonResponse?.Message);
                }
            }
        }

        /// <summary>
        /// Entering edit mode hides the Edit/History buttons. The Save/Cancel pair appears instead,
        /// because BuildRenderTree renders it whenever IsReadOnly is false.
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
            // Discards the user's edits by replacing the working record with a DeepClone of the
            // baseline. The fields show the loaded values again on the next render.
            SNMPInfo = SNMPOriginalInfo.DeepClone();
        }


        private async Task<TypeOfStoreResult> Store()
        {
            // A save request goes out only when the helper reports a difference between the
            // working record and the baseline. Otherwise the method takes the CanceledByUser
            // branch without calling the API.
            if (DataIsChangedHelper.HasPropItemChanged(SNMPInfo, SNMPOriginalInfo))
            {
                var request = (await apiHttpClient.GetAuthenticatedClient(false)).PutAsJsonAsync("Asset/StoreSNMPInfo", SNMPInfo);
                var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(request);

                if (jsonResponse?.IsSuccess == true)
                {
                    // The history writer receives both the new and the original record. It must
                    // run before the baseline is replaced further down, or both arguments would
                    // hold the saved values.
                    if (UserChangeHistory_Writer != null) { await UserChangeHistory_Writer.Store(SNMPInfo, SNMPOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.Update); }
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });

                    // A change of asset name or asset type forces a full page reload of the tree
                    // node route, for example "/42" when TreeNodeID is 42. Other parts of the page
                    // shown for the node are then rebuilt from the server.
                    if (SNMPOriginalInfo?.BaseInfo?.AssetName != SNMPInfo?.BaseInfo?.AssetName || SNMPOriginalInfo?.BaseInfo?.AssetTypeID != SNMPInfo?.BaseInfo?.AssetTypeID)
                    {
                        if (NodeDetailInfo?.TreeNodeID.HasValue == true)
                        {
                            var redirectPath = $"/{NodeDetailInfo?.TreeNodeID}";
                            Navigation.NavigateTo(redirectPath, true);
                        }
                    }
                    IsReadOnly = true;
                    ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                    // After a successful save the baseline becomes a DeepClone of what was just
                    // stored. A following Store or Cancel works against the saved state.
                    SNMPOriginalInfo = SNMPInfo.DeepClone();
                    return TypeOfStoreResult.Saved;
                }
                else if (jsonResponse != null && (int)jsonResponse.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // On failure the form returns to read-only mode, so the unsaved edits stay
                    // visible but are not editable until Edit is pressed again.
                    ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(request, jsonResponse?.Message);
                }
                return TypeOfStoreResult.Error;
            }
            else
            {
                // With nothing changed, Save acts like leaving edit mode, and the edited record
                // keeps its values.
                IsReadOnly = true;
                ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                return TypeOfStoreResult.CanceledByUser;
            }
        }
        /// <summary>
        /// Copies the display name of the chosen asset type into the record, next to the
        /// AssetTypeID that the combo box sets through MyValueChanged. A null selection clears the
        /// name.
        /// </summary>
        private void OnSelectedAssetTypeItemChanged(AssetTypeSelectListItem assettype)
        {
            if (SNMPInfo?.BaseInfo != null)
            {
                SNMPInfo.BaseInfo.AssetType_Name = assettype?.AssetTypeName;
            }
        }

        #region Helpers

        /// <summary>
        /// Computes both rights synchronously and returns a completed task so the caller can await
        /// it. A null RightsList denies reading and editing.
        /// </summary>
        private Task CheckRights()
        {
            if (RightsList == null)
            {
                Right_Editable = false;
                Right_Readable = false;
                return Task.CompletedTask;
            }

            // Editing needs right 23 in RightsList and an object right that is either unset or
            // FullControl. For example, RightsList {23, 196} with ObjectRight null gives
            // Right_Editable true. The same list with any other ObjectRight value gives false.
            Right_Editable = RightsList.Contains(23) && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl);

            // Reading depends only on right 196. Without it, BuildRenderTree renders nothing but
            // the history popup.
            Right_Readable = RightsList.Contains(196);

            return Task.CompletedTask;
        }


        /// <summary>
        /// Opens the change history popup filtered to the Asset_SNMP history type for the current
        /// asset. Nothing happens if the record or the popup reference is not yet available.
        /// </summary>
        private async Task OpenHistory()
        {
            if (SNMPInfo != null)
            {
                var assetName = SNMPInfo?.BaseInfo?.AssetName;
                var assetID = SNMPInfo?.BaseInfo?.AssetID;

                if (report_History_PopUp != null)
                {
                    await report_History_PopUp.ShowPopup(assetID,
                                                         new List<TypeOfUserChangeHistory>() { TypeOfUserChangeHistory.Asset_SNMP },
                                                         assetName);
                }
            }
        }
        #endregion

        #region Rendering

        /// <summary>
        /// One empty label pair fills a label column and a field column of the four-column grid.
        /// This keeps the following fields aligned in their intended cells.
        /// </summary>
        private const string PlaceholderMarkup = "<label class=\"font-medium my-auto\" for=\"SNMP-placeholder\"></label>\r\n            <label></label>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Every sub-model is created if missing, so the bindings and lambdas below never
            // dereference null. When no record was loaded, the form shows empty fields instead of
            // throwing.
            if (SNMPInfo == null) SNMPInfo = new DRARIRA.AssetDesk.API.BLL.IOModels.Special.SNMPIOModel();
            if (SNMPInfo.BaseInfo == null) SNMPInfo.BaseInfo = new DRARIRA.AssetDesk.API.BLL.IOModels.Special.AssetIOModel();
            if (SNMPInfo.AssetNetworkInfo == null) SNMPInfo.AssetNetworkInfo = new DRARIRA.AssetDesk.API.BLL.IOModels.Special.AssetNetworkIOModel();
            if (SNMPInfo.AssetScannedInfo == null) SNMPInfo.AssetScannedInfo = new DRARIRA.AssetDesk.API.BLL.IOModels.Special.AssetScannedDataIOModel();
            if (SNMPInfo.AssetCommercialInfo == null) SNMPInfo.AssetCommercialInfo = new DRARIRA.AssetDesk.API.BLL.IOModels.Special.AssetCommercialIOModel();

            // Without read rights the whole form and its buttons are skipped.
            if (Right_Readable)
            {
                builder.OpenElement(0, "div");
                // From here on, sequence numbers rise in source order and are hard-coded. The
                // conditional button blocks keep fixed numbers so the renderer can diff them
                // across renders.
                builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");

                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "max-h-assetDetailMax min-h-assetDetailMin grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
                builder.AddAttribute(4, "style", "overflow:auto");

                AddLabel(builder, 5, "SNMP-OutAt", LocalizationDetailRESX.OutAt);
                builder.OpenComponent<DRARIRADatePicker<DateTime?>>(6);
                builder.AddComponentParameter(7, "Id", "SNMP-OutAt");
                // The out-of-service date is always read-only regardless of IsReadOnly. Its
                // ValueChanged binding is still wired.
                builder.AddComponentParameter(8, "ReadOnly", true);
                builder.AddComponentParameter(9, "Value", SNMPInfo.AssetCommercialInfo.OutAt);
                builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => SNMPInfo.AssetCommercialInfo.OutAt = value));
                builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<DateTime?>>)(() => SNMPInfo.AssetCommercialInfo.OutAt));
                builder.CloseComponent();

                builder.AddMarkupContent(12, PlaceholderMarkup);

                AddLabel(builder, 13, "SNMP-assetName", LocalizationDetailRESX.AssetName);
                // Asset name and domain name are passed true for readOnly, so they stay locked
                // even in edit mode. Asset type follows IsReadOnly.
                AddTextBox(builder, 14, "SNMP-assetName", true, SNMPInfo.BaseInfo.AssetName, value => SNMPInfo.BaseInfo.AssetName = value, () => SNMPInfo.BaseInfo.AssetName);

                AddLabel(builder, 15, "SNMP-assetType", LocalizationDetailRESX.AssetType);
                builder.OpenComponent<DRARIRAComboBoxAssetType>(16);
                builder.AddComponentParameter(17, "ValueExpression", (Expression<Func<int?>>)(() => SNMPInfo.BaseInfo.AssetTypeID));
                // AssetType_AssetGroupID is passed to the combo box, presumably to limit the
                // offered types. MyValue carries the selected type ID both ways.
                builder.AddComponentParameter(18, "AssetGroupID", SNMPInfo.BaseInfo.AssetType_AssetGroupID);
                builder.AddComponentParameter(19, "Id", "SNMP-assetType");
                builder.AddComponentParameter(20, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(21, "MySelectedItemChanged", EventCallback.Factory.Create<AssetTypeSelectListItem>(this, OnSelectedAssetTypeItemChanged));
                builder.AddComponentParameter(22, "MyValue", SNMPInfo.BaseInfo.AssetTypeID);
                builder.AddComponentParameter(23, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => SNMPInfo.BaseInfo.AssetTypeID = value));
                builder.CloseComponent();

                AddLabel(builder, 24, "SNMP-domainName", LocalizationDetailRESX.DomainName);
                AddTextBox(builder, 25, "SNMP-domainName", true, SNMPInfo.AssetNetworkInfo.DomainName, value => SNMPInfo.AssetNetworkInfo.DomainName = value, () => SNMPInfo.AssetNetworkInfo.DomainName);

                builder.AddMarkupContent(26, PlaceholderMarkup);

                AddLabel(builder, 27, "SNMP-model", LocalizationDetailRESX.Model);
                AddTextBox(builder, 28, "SNMP-model", IsReadOnly, SNMPInfo.BaseInfo.Model, value => SNMPInfo.BaseInfo.Model = value, () => SNMPInfo.BaseInfo.Model);

                builder.AddMarkupContent(29, PlaceholderMarkup);

                AddLabel(builder, 30, "SNMP-manufacturer", LocalizationDetailRESX.Manufacturer);
                AddTextBox(builder, 31, "SNMP-manufacturer", IsReadOnly, SNMPInfo.BaseInfo.Manufacturer, value => SNMPInfo.BaseInfo.Manufacturer = value, () => SNMPInfo.BaseInfo.Manufacturer);

                AddLabel(builder, 32, "SNMP-scannedat", LocalizationDetailRESX.ScannedAt);
                builder.OpenComponent<DRARIRATextBox>(33);
                // The scan time is shown as plain text through ToString. No TextChanged is wired,
                // so it is display-only.
                builder.AddComponentParameter(34, "Text", SNMPInfo.AssetScannedInfo.ScannedAt.ToString());
                builder.AddComponentParameter(35, "Id", "SNMP-scannedat");
                builder.AddComponentParameter(36, "ReadOnly", true);
                builder.CloseComponent();

                AddLabel(builder, 37, "SNMP-os", LocalizationDetailRESX.OS);
                AddTextBox(builder, 38, "SNMP-os", IsReadOnly, SNMPInfo.AssetScannedInfo.OS, value => SNMPInfo.AssetScannedInfo.OS = value, () => SNMPInfo.AssetScannedInfo.OS);

                // The DNS labels are written as fixed markup instead of through AddLabel, so their
                // text is not taken from the resource class.
                builder.AddMarkupContent(39, "<label class=\"font-medium my-auto\" for=\"SNMP-dns1\">DNS1:</label>");
                AddTextBox(builder, 40, "SNMP-dns1", IsReadOnly, SNMPInfo.AssetNetworkInfo.DNS1, value => SNMPInfo.AssetNetworkInfo.DNS1 = value, () => SNMPInfo.AssetNetworkInfo.DNS1);

                AddLabel(builder, 41, "SNMP-physmem", LocalizationDetailRESX.PhysMem);
                // Puts the numeric field and its "MB" unit side by side in a nested two-column
                // grid, inside one field cell of the outer grid.
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
                builder.OpenComponent<DRARIRANumeric<int?>>(44);
                builder.AddComponentParameter(45, "Id", "SNMP-physmem");
                // DisplayFormat "0" shows the memory size as a whole number with no decimals.
                builder.AddComponentParameter(46, "DisplayFormat", "0");
                builder.AddComponentParameter(47, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(48, "Value", SNMPInfo.AssetScannedInfo.PhysMem);
                builder.AddComponentParameter(49, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SNMPInfo.AssetScannedInfo.PhysMem = value));
                builder.AddComponentParameter(50, "ValueExpression", (Expression<Func<int?>>)(() => SNMPInfo.AssetScannedInfo.PhysMem));
                builder.CloseComponent();
                builder.AddMarkupContent(51, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
                builder.CloseElement();

                builder.AddMarkupContent(52, "<label class=\"font-medium my-auto\" for=\"SNMP-dns2\">DNS2:</label>");
                AddTextBox(builder, 53, "SNMP-dns2", IsReadOnly, SNMPInfo.AssetNetworkInfo.DNS2, value => SNMPInfo.AssetNetworkInfo.DNS2 = value, () => SNMPInfo.AssetNetworkInfo.DNS2);

                AddLabel(builder, 54, "SNMP-description", LocalizationDetailRESX.Description);
                AddTextBox(builder, 55, "SNMP-description", IsReadOnly, SNMPInfo.BaseInfo.Description, value => SNMPInfo.BaseInfo.Description = value, () => SNMPInfo.BaseInfo.Description);

                AddLabel(builder, 56, "SNMP-IPAddress", LocalizationDetailRESX.IPAddress);
                AddTextBox(builder, 57, "SNMP-ipAddress", IsReadOnly, SNMPInfo.AssetNetworkInfo.IPAddress, value => SNMPInfo.AssetNetworkInfo.IPAddress = value, () => SNMPInfo.AssetNetworkInfo.IPAddress);

                AddLabel(builder, 58, "SNMP-serialNo", LocalizationDetailRESX.SerialNo);
                AddTextBox(builder, 59, "SNMP-serialNo", IsReadOnly, SNMPInfo.BaseInfo.SerialNo, value => SNMPInfo.BaseInfo.SerialNo = value, () => SNMPInfo.BaseInfo.SerialNo);

                AddLabel(builder, 60, "SNMP-macAddress", LocalizationDetailRESX.MACAddress);
                AddTextBox(builder, 61, "SNMP-macAddress", IsReadOnly, SNMPInfo.AssetNetworkInfo.MACAddress, value => SNMPInfo.AssetNetworkInfo.MACAddress = value, () => SNMPInfo.AssetNetworkInfo.MACAddress);

                AddLabel(builder, 62, "SNMP-primowner", LocalizationDetailRESX.PrimOwner);
                AddTextBox(builder, 63, "SNMP-primowner", IsReadOnly, SNMPInfo.AssetScannedInfo.PrimOwner, value => SNMPInfo.AssetScannedInfo.PrimOwner = value, () => SNMPInfo.AssetScannedInfo.PrimOwner);

                AddLabel(builder, 64, "SNMP-defGateway", LocalizationDetailRESX.DefGateway);
                AddTextBox(builder, 65, "SNMP-defGateway", IsReadOnly, SNMPInfo.AssetNetworkInfo.DefGateway, value => SNMPInfo.AssetNetworkInfo.DefGateway = value, () => SNMPInfo.AssetNetworkInfo.DefGateway);

                builder.AddMarkupContent(66, PlaceholderMarkup);

                // The scan error label takes a top margin instead of vertical centering, because
                // the memo next to it is taller.
                AddLabel(builder, 67, "SNMP-scanError", LocalizationDetailRESX.ScanError, "font-medium mt-4");
                builder.OpenElement(68, "div");
                // The memo spans two grid rows so its three text rows fit beside a single label.
                builder.AddAttribute(69, "class", "row-span-2");
                builder.OpenComponent<DRARIRAMemoEdit>(70);
                builder.AddComponentParameter(71, "Rows", 3);
                builder.AddComponentParameter(72, "Id", "SNMP-scanError");
                builder.AddComponentParameter(73, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(74, "Text", SNMPInfo.AssetScannedInfo.ScanError);
                builder.AddComponentParameter(75, "TextChanged", EventCallback.Factory.Create<string>(this, value => SNMPInfo.AssetScannedInfo.ScanError = value));
                builder.AddComponentParameter(76, "TextExpression", (Expression<Func<string>>)(() => SNMPInfo.AssetScannedInfo.ScanError));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();

                builder.OpenElement(77, "div");
                builder.AddAttribute(78, "class", "flex px-10 pb-6");

                // Edit and Change History appear only outside edit mode and outside demo mode,
                // with edit rights and a null or FullControl object right. Right_Editable already
                // includes the same object-right test.
                if (ShowBtnEdit && Right_Editable && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl))
                {
                    builder.OpenElement(79, "div");
                    builder.AddAttribute(80, "class", "flex gap-x-6");

                    builder.OpenComponent<DRARIRAButton>(81);
                    builder.AddComponentParameter(82, "CssClass", "fcsbtn-green rounded-lg text-xl");
                    builder.AddComponentParameter(83, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
                    builder.AddAttribute(84, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(85, LocalizationRESX.Edit)));
                    builder.CloseComponent();

                    builder.OpenComponent<DRARIRAButton>(86);
                    builder.AddComponentParameter(87, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                    builder.AddComponentParameter(88, "style", "width: fit-content !important;");
                    builder.AddComponentParameter(89, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenHistory));
                    builder.AddAttribute(90, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(91, LocalizationRESX.ChangeHistory)));
                    builder.CloseComponent();

                    builder.CloseElement();
                }

                // Save and Cancel are shown only while editing. Since Edit_Click also clears
                // ShowBtnEdit, at most one of the two button groups appears.
                if (!IsReadOnly)
                {
                    builder.OpenElement(92, "div");
                    builder.AddAttribute(93, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");

                    builder.OpenComponent<DRARIRAButton>(94);
                    builder.AddComponentParameter(95, "CssClass", "fcsbtn-green rounded-lg text-xl");
                    // The cast selects the Func<Task> overload so the async Store is awaited by
                    // the event callback. The TypeOfStoreResult it returns is not used here.
                    builder.AddComponentParameter(96, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, (Func<Task>)Store));
                    builder.AddAttribute(97, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(98, LocalizationRESX.Save)));
                    builder.CloseComponent();

                    builder.OpenComponent<DRARIRAButton>(99);
                    builder.AddComponentParameter(100, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                    builder.AddComponentParameter(101, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
                    builder.AddAttribute(102, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(103, LocalizationRESX.Cancel)));
                    builder.CloseComponent();

                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            // The popup is rendered even without read rights, so the captured reference exists
            // after the first render.
            builder.OpenComponent<Report_History_PopUp>(104);
            builder.AddComponentReferenceCapture(105, value => report_History_PopUp = (Report_History_PopUp)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// OpenRegion gives the label its own sequence numbering. The fixed numbers 0 to 4 inside
        /// cannot collide with the caller's numbers, and each call needs only one outer sequence
        /// number. A colon is appended after the text.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string cssClass = "font-medium my-auto")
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
        /// Uses the same region technique as AddLabel for a bound text box. The callback is created
        /// with this component as receiver, so the component re-renders after each text change. The
        /// expression identifies the bound property for the text box.
        /// </summary>
        private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, bool readOnly, string text, Action<string> textChanged, Expression<Func<string>> textExpression)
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

        #endregion
    }
}
