/*
 * Loads managed-asset data for the selected assets with one API call and merges the records into a
 * single display model so they can be edited together. OnParametersSetAsync fetches the records
 * once per detail form, checks rights, keeps a before-change snapshot of each record for the
 * change history, and builds Model with a deep-copied baseline in ModelOriginal. BuildRenderTree
 * binds the editors straight to Model. Cancel_Click restores Model from the baseline. Store
 * compares Model with the baseline, writes Model back into the loaded records, sends them, and
 * records history. enBlocData, ModelOriginal and userChangeHistoryList are shared across these
 * methods, so Store depends on a completed load.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.AssetDesk.Tree;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup
{
    /// <summary>
    /// Represents a component for displaying and editing enBloc managed asset information with right-based permissions.
    /// </summary>
    public class EnBloc_Asset_04_Managed : ComponentBase
    {
        /// <summary>
        /// Gets or sets the popup message box for displaying notifications and errors.
        /// </summary>
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Gets or sets the list of access rights assigned to the current user.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; }

        /// <summary>
        /// Gets or sets the detail base data containing form state and primary key information.
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailBaseData { get; set; }

        /// <summary>
        /// Starts as true so the editors stay locked until the rights check has run;
        /// OnParametersSetAsync then sets it to the inverse of Right_Editable.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;
        /// <summary>
        /// The same helper instance merges the loaded records into one display model on load and
        /// writes that model back into the records on save.
        /// </summary>
        private ChangeEnBlocHelper changeEnBlocHelper = new();
        private ManagedAssetIOModel Model { get; set; }
        /// <summary>
        /// A deep copy of Model, taken after the load and after each successful save. Store
        /// compares Model against it to detect changes, and Cancel_Click restores Model from it.
        /// </summary>
        private ManagedAssetIOModel ModelOriginal { get; set; }
        /// <summary>
        /// Holds the records as the server returned them. Store sends this list, not Model, so
        /// edits reach the server only after they have been written back into these records.
        /// </summary>
        private List<ManagedAssetIOModel> enBlocData = new();
        /// <summary>
        /// Holds one history entry per loaded record, keyed by that record's AssetID in RefID.
        /// </summary>
        private List<UserChangeHistoryListIOModel> userChangeHistoryList = new();

        /// <summary>
        /// Gets or sets the read permission flag.
        /// </summary>
        public bool Right_Readable { get; set; }

        /// <summary>
        /// Gets or sets the edit permission flag.
        /// </summary>
        public bool Right_Editable { get; set; }

        /// <summary>
        /// Gets or sets the callback for showing toast notifications.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Called when parameters are set. Initializes component state and loads enBloc managed data.
        /// </summary>
        /// <returns>A task representing the asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            // Loading happens only when both inputs are present and this component's type name is
            // not yet in LstNotReload. If RightsList is still null on the first call, nothing is
            // added to the list, so a later parameter set that brings the rights still triggers
            // the load.
            if (DetailBaseData != null && RightsList != null && DetailBaseData.LstNotReload.Contains(this.GetType().Name) == false)
            {
                // The name is added before the first await, so parameter sets that arrive while
                // this load is still running, or afterwards, do not start a second load.
                DetailBaseData.LstNotReload.Add(this.GetType().Name);

                // CheckRights completes synchronously and must run before IsReadOnly is derived
                // from Right_Editable.
                await CheckRights();

                IsReadOnly = !Right_Editable;

                // History entries are rebuilt from the fresh server data, so entries from earlier
                // data must not remain.
                userChangeHistoryList.Clear();

                var client = await apiHttpClient.GetAuthenticatedClient();

                // The body is the list of primary keys of the selected rows. The PUT task is not
                // awaited here: GetFromJsonAsync awaits it, and the same task is also passed to
                // the error popup.
                var response = client.PutAsJsonAsync("asset/GetEnBlocManagedInfo", DetailBaseData?.PKIDDetails?.Select(x => x.PKID).ToList());

                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<ManagedAssetIOModel>>>(response);

                // IsSuccess is compared with true so that a null result falls through to the error
                // branches.
                if (result?.IsSuccess == true)
                {
                    // This may assign null when the response carries no data. Both the history
                    // loop and the model build below check for that.
                    enBlocData = result.Data;

                    if (result?.Data != null)
                    {
                        foreach (var item in result.Data)
                        {
                            // BeforChangeData is a deep copy taken now, while CurrentData refers
                            // to the live record in enBlocData. A record without BaseInfo gets
                            // RefID 0 and an empty RefName.
                            var entry = new UserChangeHistoryListIOModel
                            {
                                RefID = item.BaseInfo?.AssetID ?? 0,
                                RefName = item.BaseInfo?.AssetName ?? "",
                                BeforChangeData = item.DeepClone() ?? new(),
                                CurrentData = item,
                                Type = TypeOfUserChangeHistoryHistoryEventType.CurrentData,
                                TypeOfUserChangeHistory = TypeOfUserChangeHistory.AssetManaged,
                            };

                            userChangeHistoryList.Add(entry);
                        }
                    }

                    // When no records come back, Model is left as it was, and BuildRenderTree
                    // fills it with empty sub-models for display.
                    if (enBlocData != null && enBlocData.Any())
                    {
                        Model = changeEnBlocHelper.LoadDisplayModel(enBlocData);
                        // A deep copy is needed so that edits bound to Model do not also change
                        // the baseline used by Store and Cancel_Click.
                        ModelOriginal = Model.DeepClone();
                    }
                }
                else if (result is not null && result.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // On Unauthorized, the stored token is removed and forceLoad is true, so the
                    // login redirect performs a full page load instead of client-side routing.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Covers any other failure, including a null result, by showing the server
                    // message in the popup.
                    await PopupMessageBox.ShowError(response, result?.Message);
                }
            }
        }

        /// <summary>
        /// Resets the current model to its original state without saving changes.
        /// </summary>
        public void Cancel_Click()
        {
            // The baseline is copied again rather than assigned, so later edits do not alter
            // ModelOriginal and a second cancel still restores the same state.
            Model = ModelOriginal.DeepClone();
        }

        /// <summary>
        /// Saves the enBloc managed asset information to the database.
        /// </summary>
        /// <returns>A task representing the asynchronous save operation.</returns>
        public async Task<TypeOfStoreResult> Store()
        {
            // If no property differs from the baseline, the method returns without any API call or
            // history entry.
            if (!DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal))
            {
                return TypeOfStoreResult.NoChanges;
            }

            // This must run before the history loop, because the loop reads the updated records
            // out of enBlocData.
            changeEnBlocHelper.SaveDisplayModelToDBModels(enBlocData, Model);

            foreach (var item in userChangeHistoryList)
            {
                // Each entry is matched to a record by AssetID. For example, the entry with RefID
                // 42 takes the record whose BaseInfo.AssetID is 42. If no record matches, the
                // entry keeps its previous CurrentData.
                item.CurrentData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID)?.FirstOrDefault() ?? item.CurrentData;
            }

            var client = await apiHttpClient.GetAuthenticatedClient();

            // The whole record list is sent, not only the records whose values changed.
            var response = client.PutAsJsonAsync("Asset/StoreEnBlocManagedInfo", enBlocData);
            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

            if (result?.IsSuccess == true)
            {
                // This becomes the new baseline, so the next Store or Cancel_Click works from the
                // saved state and not from the original load.
                ModelOriginal = Model.DeepClone();

                // History is written only after a successful save. Its BeforChangeData then moves
                // to the saved values, so a later save in the same load records only its own change.
                await new UserChangeHistoryWriter(client, ADManagerSetClassic).Store(userChangeHistoryList);
                // Each new before-change value is a deep copy, so further edits to the live
                // records cannot change what the next history entry reports as the previous state.
                foreach (var item in userChangeHistoryList)
                    item.BeforChangeData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;

                return TypeOfStoreResult.Stored;
            }
            else if (result is not null && result.ErrorCode == ErrorCodes.Unauthorized)
            {
                // Same session handling as in the load: remove the token and force a full
                // navigation to the login redirect.
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // For other failures, the popup shows the server message.
                await PopupMessageBox.ShowError(response, result?.Message);
            }

            // Both failure paths return Error and leave Model and ModelOriginal unchanged, so the
            // user's edits stay on screen and calling Store again retries the same data.
            return TypeOfStoreResult.Error;
        }

        /// <summary>
        /// Checks user rights and sets read and edit permission flags.
        /// </summary>
        /// <returns>A completed task.</returns>
        public Task CheckRights()
        {
            // When there is no rights list, both flags keep their current values. With the default
            // false, nothing is rendered and the editors stay read-only.
            if (RightsList == null)
            {
                return Task.CompletedTask;
            }

            // The two flags come from membership of two fixed right IDs and are independent of
            // each other. A user holding only the edit right still sees nothing, because rendering
            // is gated on Right_Readable.
            Right_Editable = RightsList.Contains(23);
            Right_Readable = RightsList.Contains(196);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the render tree for the component.
        /// </summary>
        /// <param name="__builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            #region << Initital Model >>
            // Rendering can happen before the awaited load completes, so Model and each sub-model
            // used in the bindings get an empty instance. This keeps the bindings below from
            // dereferencing null.
            if (Model == null)
            {
                Model = new ManagedAssetIOModel();
            }
            if (Model.BaseInfo == null)
            {
                Model.BaseInfo = new AssetIOModel();
            }
            if (Model.AssetScannedInfo == null)
            {
                Model.AssetScannedInfo = new AssetScannedDataIOModel();
            }
            if (Model.AssetMobileInfo == null)
            {
                Model.AssetMobileInfo = new AssetMobileIOModel();
            }
            if (Model.AssetMonitorInfo == null)
            {
                Model.AssetMonitorInfo = new AssetMonitorIOModel();
            }
            if (Model.AssetNetworkInfo == null)
            {
                Model.AssetNetworkInfo = new AssetNetworkIOModel();
            }
            if (Model.AssetCommercialInfo == null)
            {
                Model.AssetCommercialInfo = new AssetCommercialIOModel();
            }
            #endregion

            // Fills an empty label and value pair in the four-column grid so that the following
            // fields stay aligned in their columns.
            const string placeholderMarkup = "<label class=\"font-medium my-auto\" for=\"Managed-placeholder\"></label>\r\n            <label></label>";

            // Each helper wraps its frames in a region, so the sequence numbers inside can restart
            // at 0 and only the region's own sequence number has to fit the outer numbering.
            void AddLabel(int sequence, string forId, string caption, string suffix = ":", string cssClass = "font-medium my-auto")
            {
                __builder.OpenRegion(sequence);
                __builder.OpenElement(0, "label");
                __builder.AddAttribute(1, "class", cssClass);
                __builder.AddAttribute(2, "for", forId);
                __builder.AddContent(3, caption);
                __builder.AddContent(4, suffix);
                __builder.CloseElement();
                __builder.CloseRegion();
            }

            // Read-only is a parameter here, not taken from IsReadOnly, so a caller can lock a
            // field regardless of rights; the asset name passes true.
            void AddTextBox(int sequence, string id, string text, Action<string> textChanged, Expression<Func<string>> textExpression, bool readOnly)
            {
                __builder.OpenRegion(sequence);
                __builder.OpenComponent<DRARIRATextBox>(0);
                __builder.AddComponentParameter(1, "Id", id);
                __builder.AddComponentParameter(2, "ReadOnly", readOnly);
                __builder.AddComponentParameter(3, "Text", text);
                __builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
                __builder.AddComponentParameter(5, "TextExpression", textExpression);
                __builder.CloseComponent();
                __builder.CloseRegion();
            }

            // Numeric editors always follow IsReadOnly, are bounded below by a MinValue of "0",
            // and show an MB unit in the second column of their own two-column grid.
            void AddNumeric(int sequence, string id, int? value, Action<int?> valueChanged, Expression<Func<int?>> valueExpression)
            {
                __builder.OpenRegion(sequence);
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
                __builder.OpenComponent<DRARIRANumeric<int?>>(2);
                __builder.AddComponentParameter(3, "Id", id);
                __builder.AddComponentParameter(4, "MinValue", "0");
                __builder.AddComponentParameter(5, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(6, "Value", value);
                __builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<int?>(this, valueChanged));
                __builder.AddComponentParameter(8, "ValueExpression", valueExpression);
                __builder.CloseComponent();
                __builder.AddMarkupContent(9, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
                __builder.CloseElement();
                __builder.CloseRegion();
            }

            // Without the read right, the component renders no markup at all.
            if (Right_Readable)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "h-enblocModalHeight px-2");

                //Root
                __builder.OpenElement(2, "div");
                // The columns alternate label and editor, so two label-and-editor pairs fill one
                // row. That is why each AddLabel is followed by exactly one editor or placeholder.
                __builder.AddAttribute(3, "class", "max-h-treeDetailUpper min-h-treeDetailUpper grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
                __builder.AddAttribute(4, "style", "overflow:hidden");

                // The out date picker follows IsReadOnly like the other editors.
                AddLabel(5, "Managed-OutAt", ADLifecycleRESX.OutAt);
                __builder.OpenRegion(6);
                __builder.OpenComponent<DRARIRADatePicker<DateTime?>>(0);
                __builder.AddComponentParameter(1, "Id", "Managed-OutAt");
                __builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(3, "ShowTime", true);
                __builder.AddComponentParameter(4, "Value", Model.AssetCommercialInfo.OutAt);
                __builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => Model.AssetCommercialInfo.OutAt = value));
                __builder.AddComponentParameter(6, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.AssetCommercialInfo.OutAt));
                __builder.CloseComponent();
                __builder.CloseRegion();

                // Fills the right half of the first row, leaving the out date alone on its row.
                __builder.AddMarkupContent(12, placeholderMarkup);

                AddLabel(13, "Managed-assetName", ADLifecycleRESX.AssetName);
                // The asset name is always shown read-only, even for users who hold the edit
                // right.
                AddTextBox(14, "Managed-assetName", Model.BaseInfo.AssetName, value => Model.BaseInfo.AssetName = value, () => Model.BaseInfo.AssetName, true);

                AddLabel(15, "Managed-assetType", ADLifecycleRESX.AssetType);
                // Not wrapped in a region, so its frame sequence numbers continue the outer
                // numbering from 16 to 22. The asset group ID is passed to the combo box.
                __builder.OpenComponent<DRARIRAComboBoxAssetType>(16);
                __builder.AddComponentParameter(17, "AssetGroupID", Model.BaseInfo.AssetType_AssetGroupID);
                __builder.AddComponentParameter(18, "Id", "Managed-assetType");
                __builder.AddComponentParameter(19, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(20, "Value", Model.BaseInfo.AssetTypeID);
                __builder.AddComponentParameter(21, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.BaseInfo.AssetTypeID = value));
                __builder.AddComponentParameter(22, "ValueExpression", (Expression<Func<int?>>)(() => Model.BaseInfo.AssetTypeID));
                __builder.CloseComponent();

                AddLabel(23, "Managed-model", ADLifecycleRESX.Model);
                AddTextBox(24, "Managed-model", Model.BaseInfo.Model, value => Model.BaseInfo.Model = value, () => Model.BaseInfo.Model, IsReadOnly);

                __builder.AddMarkupContent(25, placeholderMarkup);

                AddLabel(26, "Managed-manufacturer", ADLifecycleRESX.Manufacturer);
                AddTextBox(27, "Managed-manufacturer", Model.BaseInfo.Manufacturer, value => Model.BaseInfo.Manufacturer = value, () => Model.BaseInfo.Manufacturer, IsReadOnly);

                AddLabel(28, "Managed-os", ADLifecycleRESX.OS);
                AddTextBox(29, "Managed-os", Model.AssetScannedInfo.OS, value => Model.AssetScannedInfo.OS = value, () => Model.AssetScannedInfo.OS, IsReadOnly);

                AddLabel(30, "Managed-dimension", ADLifecycleRESX.Dimension);
                AddTextBox(31, "Managed-dimension", Model.AssetMonitorInfo.Dimension, value => Model.AssetMonitorInfo.Dimension = value, () => Model.AssetMonitorInfo.Dimension, IsReadOnly);

                AddLabel(32, "Managed-physmem", ADLifecycleRESX.PhysMem);
                AddNumeric(33, "Managed-physmem", Model.AssetScannedInfo.PhysMem, value => Model.AssetScannedInfo.PhysMem = value, () => Model.AssetScannedInfo.PhysMem);

                AddLabel(34, "Managed-resolution", ADLifecycleRESX.Resolution);
                AddTextBox(35, "Managed-resolution", Model.AssetMonitorInfo.Resolution, value => Model.AssetMonitorInfo.Resolution = value, () => Model.AssetMonitorInfo.Resolution, IsReadOnly);

                AddLabel(36, "Managed-description", ADLifecycleRESX.Description);
                AddTextBox(37, "Managed-description", Model.BaseInfo.Description, value => Model.BaseInfo.Description = value, () => Model.BaseInfo.Description, IsReadOnly);

                AddLabel(38, "Managed-IPAddress", ADLifecycleRESX.IPAddress);
                AddTextBox(39, "Managed-ipAddress", Model.AssetNetworkInfo.IPAddress, value => Model.AssetNetworkInfo.IPAddress = value, () => Model.AssetNetworkInfo.IPAddress, IsReadOnly);

                AddLabel(40, "Managed-serialNo", ADLifecycleRESX.SerialNo);
                AddTextBox(41, "Managed-serialNo", Model.BaseInfo.SerialNo, value => Model.BaseInfo.SerialNo = value, () => Model.BaseInfo.SerialNo, IsReadOnly);

                // Internal and external memory reuse the PhysMem caption and are told apart only
                // by the suffix passed in place of the default colon.
                AddLabel(42, "Managed-internalmemory", ADLifecycleRESX.PhysMem, " internal:");
                AddNumeric(43, "Managed-internalmemory", Model.AssetMobileInfo.InternalMemory, value => Model.AssetMobileInfo.InternalMemory = value, () => Model.AssetMobileInfo.InternalMemory);

                AddLabel(44, "Managed-bios", ADLifecycleRESX.PROM);
                AddTextBox(45, "Managed-bios", Model.AssetScannedInfo.PROM, value => Model.AssetScannedInfo.PROM = value, () => Model.AssetScannedInfo.PROM, IsReadOnly);

                AddLabel(46, "Managed-externalmemory", ADLifecycleRESX.PhysMem, " external:");
                AddNumeric(47, "Managed-externalmemory", Model.AssetMobileInfo.ExternalMemory, value => Model.AssetMobileInfo.ExternalMemory = value, () => Model.AssetMobileInfo.ExternalMemory);

                AddLabel(48, "Managed-cpuname", ADLifecycleRESX.CPUName);
                AddTextBox(49, "Managed-cpuname", Model.AssetScannedInfo.CPUName, value => Model.AssetScannedInfo.CPUName = value, () => Model.AssetScannedInfo.CPUName, IsReadOnly);

                // Uses top margin instead of vertical centring, because the memo next to it spans
                // two rows.
                AddLabel(50, "Managed-configuration", ADLifecycleRESX.Configuration, ":", "font-medium mt-4");
                __builder.OpenElement(51, "div");
                // row-span-2 lets the three-row memo take two grid rows. The power management pair
                // that follows then fills the remaining cells around it.
                __builder.AddAttribute(52, "class", "row-span-2");
                __builder.OpenComponent<DRARIRAMemoEdit>(53);
                __builder.AddComponentParameter(54, "Rows", 3);
                __builder.AddComponentParameter(55, "Id", "Managed-configuration");
                __builder.AddComponentParameter(56, "ReadOnly", IsReadOnly);
                __builder.AddComponentParameter(57, "Text", Model.AssetMonitorInfo.Configuration);
                __builder.AddComponentParameter(58, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => Model.AssetMonitorInfo.Configuration = value));
                __builder.AddComponentParameter(59, "TextExpression", (Expression<Func<string>>)(() => Model.AssetMonitorInfo.Configuration));
                __builder.CloseComponent();
                __builder.CloseElement();

                AddLabel(60, "Managed-powerMngmt", ADLifecycleRESX.PowerManagement);
                AddTextBox(61, "Managed-powerMngmt", Model.AssetMonitorInfo.PowerMngmt, value => Model.AssetMonitorInfo.PowerMngmt = value, () => Model.AssetMonitorInfo.PowerMngmt, IsReadOnly);

                // The first close ends the root grid and the second ends the outer container
                // opened when the read right was checked.
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Passed to UserChangeHistoryWriter together with the authenticated client when Store
        /// records history.
        /// </summary>
        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }

        /// <summary>
        /// Supplies the authenticated client and parses the JSON responses for both the load in
        /// OnParametersSetAsync and the save in Store.
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
    }
}
