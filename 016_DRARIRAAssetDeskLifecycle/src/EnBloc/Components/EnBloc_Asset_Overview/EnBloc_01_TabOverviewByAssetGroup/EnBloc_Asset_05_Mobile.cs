/*
 * Shows the mobile-device fields of several assets at once as one merged form, and saves edits
 * back to every asset. OnParametersSetAsync loads the assets named by the PKIDs in DetailBaseData
 * and creates one change-history entry per asset. It then merges the list into a single display
 * model through ChangeEnBlocHelper and keeps a deep copy as the baseline. BuildRenderTree renders
 * a four-column label/control grid bound to that display model, and the controls are editable only
 * when the rights list allows it. The public Store and Cancel_Click rely on Model, ModelOriginal,
 * enBlocData and userChangeHistoryList having been filled by a successful load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup
{
    public class EnBloc_Asset_05_Mobile : ComponentBase
    {
        /// <summary>
        /// Supplied by an ancestor component and used to report failed load and save requests.
        /// </summary>
        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        /// <summary>
        /// Single display model merged from all loaded assets. Every control binds to it, and Store
        /// writes it back into each entry of enBlocData.
        /// </summary>
        MobileIOModel Model { get; set; }
        /// <summary>
        /// Deep copy of Model taken after a load and after each successful save. Store compares
        /// Model against it to detect edits, and Cancel_Click restores from it.
        /// </summary>
        MobileIOModel ModelOriginal { get; set; }
        /// <summary>
        /// Starts true, so controls stay locked until OnParametersSetAsync sets it to the inverse
        /// of Right_Editable.
        /// </summary>
        bool IsReadOnly { get; set; } = true;

        [CascadingParameter] public List<int> RightsList { get; set; }
        [Parameter] public FormDetailBaseData DetailBaseData { get; set; }
        [Inject] DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Stays false until CheckRights finds the matching code, so any render before that
        /// produces no markup at all.
        /// </summary>
        public bool Right_Readable { get; set; }

        public bool Right_Editable { get; set; }

        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Merges the per-asset list into one display model and later copies that model's values
        /// back into the list.
        /// </summary>
        ChangeEnBlocHelper changeEnBlocHelper = new ChangeEnBlocHelper();
        /// <summary>
        /// The loaded per-asset models. Store edits these objects in place and sends them back, so
        /// they must stay the same instances the history entries point to.
        /// </summary>
        List<MobileIOModel> enBlocData = new();
        /// <summary>
        /// One history entry per loaded asset. It pairs a snapshot taken before the edit with the
        /// live model that gets saved.
        /// </summary>
        List<UserChangeHistoryListIOModel> userChangeHistoryList = new();

        /// <summary>
        /// Fields are laid out in a four-column grid (label, control, label, control). Each helper
        /// call receives a distinct outer sequence number.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Missing sub-models are replaced by empty ones so the bindings below never
            // dereference null. This runs before the rights check, so Model is filled in even when
            // nothing is drawn.
            Model ??= new MobileIOModel();
            Model.BaseInfo ??= new AssetIOModel();
            Model.AssetScannedInfo ??= new AssetScannedDataIOModel();
            Model.AssetMobileInfo ??= new AssetMobileIOModel();
            Model.AssetMonitorInfo ??= new AssetMonitorIOModel();
            Model.AssetCommercialInfo ??= new AssetCommercialIOModel();

            // Without read rights the component renders nothing, not even the outer container.
            if (!Right_Readable) return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-enblocModalHeight px-2");
            builder.OpenElement(2, "div");
            // Each field adds one label cell and one control cell, so two fields fill a row.
            // AddPlaceholder fills an empty half-row so the following fields stay aligned.
            builder.AddAttribute(3, "class", "max-h-treeDetailUpper min-h-treeDetailUpper grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
            builder.AddAttribute(4, "style", "overflow:hidden");

            // The date is always read-only, whatever the rights. Its ValueChanged still writes
            // into the model if the picker raises it.
            AddLabel(builder, 5, "Mobile-OutAt", ADLifecycleRESX.OutAt);
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(6);
            builder.AddComponentParameter(7, "Id", "Mobile-OutAt");
            builder.AddComponentParameter(8, "ReadOnly", true);
            builder.AddComponentParameter(9, "Value", Model.AssetCommercialInfo.OutAt);
            builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.AssetCommercialInfo.OutAt = value));
            builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.AssetCommercialInfo.OutAt));
            builder.CloseComponent();
            AddPlaceholder(builder, 12);

            AddLabel(builder, 13, "Mobile-assetName", ADLifecycleRESX.AssetName);
            // Passes true instead of IsReadOnly, so the asset name cannot be edited even with edit
            // rights.
            AddTextBox(builder, 14, "Mobile-assetName", true, Model.BaseInfo.AssetName, value => Model.BaseInfo.AssetName = value, () => Model.BaseInfo.AssetName);

            AddLabel(builder, 15, "Mobile-assetType", ADLifecycleRESX.AssetType);
            builder.OpenComponent<DRARIRAComboBoxAssetType>(16);
            builder.AddComponentParameter(17, "AssetGroupID", Model.BaseInfo.AssetType_AssetGroupID);
            builder.AddComponentParameter(18, "Id", "Mobile-assetType");
            builder.AddComponentParameter(19, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(20, "Value", Model.BaseInfo.AssetTypeID);
            builder.AddComponentParameter(21, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.BaseInfo.AssetTypeID = value));
            builder.AddComponentParameter(22, "ValueExpression", (Expression<Func<int?>>)(() => Model.BaseInfo.AssetTypeID));
            builder.CloseComponent();

            AddLabel(builder, 23, "Mobile-model", ADLifecycleRESX.Model);
            AddTextBox(builder, 24, "Mobile-model", IsReadOnly, Model.BaseInfo.Model, value => Model.BaseInfo.Model = value, () => Model.BaseInfo.Model);
            AddPlaceholder(builder, 25);

            AddLabel(builder, 26, "Mobile-manufacturer", ADLifecycleRESX.Manufacturer);
            AddTextBox(builder, 27, "Mobile-manufacturer", IsReadOnly, Model.BaseInfo.Manufacturer, value => Model.BaseInfo.Manufacturer = value, () => Model.BaseInfo.Manufacturer);
            AddPlaceholder(builder, 28);

            AddLabel(builder, 29, "Mobile-hardware", ADLifecycleRESX.Hardware);
            AddTextBox(builder, 30, "Mobile-hardware", IsReadOnly, Model.AssetMobileInfo.Hardware, value => Model.AssetMobileInfo.Hardware = value, () => Model.AssetMobileInfo.Hardware);

            AddLabel(builder, 31, "Mobile-dimension", ADLifecycleRESX.Dimension);
            AddTextBox(builder, 32, "Mobile-dimension", IsReadOnly, Model.AssetMonitorInfo.Dimension, value => Model.AssetMonitorInfo.Dimension = value, () => Model.AssetMonitorInfo.Dimension);

            AddLabel(builder, 33, "Mobile-os", ADLifecycleRESX.OS);
            AddTextBox(builder, 34, "Mobile-os", IsReadOnly, Model.AssetScannedInfo.OS, value => Model.AssetScannedInfo.OS = value, () => Model.AssetScannedInfo.OS);

            AddLabel(builder, 35, "Mobile-resolution", ADLifecycleRESX.Resolution);
            AddTextBox(builder, 36, "Mobile-resolution", IsReadOnly, Model.AssetMonitorInfo.Resolution, value => Model.AssetMonitorInfo.Resolution = value, () => Model.AssetMonitorInfo.Resolution);

            AddLabel(builder, 37, "Mobile-kernel", ADLifecycleRESX.Kernel);
            AddTextBox(builder, 38, "Mobile-kernel", IsReadOnly, Model.AssetMobileInfo.Kernel, value => Model.AssetMobileInfo.Kernel = value, () => Model.AssetMobileInfo.Kernel);

            AddLabel(builder, 39, "Mobile-internalmemory", ADLifecycleRESX.InternalMemory);
            AddNumeric(builder, 40, "Mobile-internalmemory", Model.AssetMobileInfo.InternalMemory, value => Model.AssetMobileInfo.InternalMemory = value, () => Model.AssetMobileInfo.InternalMemory);

            AddLabel(builder, 41, "Mobile-physmem", ADLifecycleRESX.PhysMem);
            // Nested two-column grid so the numeric control and a fixed MB caption share one outer
            // cell.
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
            AddNumeric(builder, 44, "Mobile-physmem", Model.AssetScannedInfo.PhysMem, value => Model.AssetScannedInfo.PhysMem = value, () => Model.AssetScannedInfo.PhysMem);
            builder.AddMarkupContent(45, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
            builder.CloseElement();

            AddLabel(builder, 46, "Mobile-externalmemory", ADLifecycleRESX.ExternalMemory);
            AddNumeric(builder, 47, "Mobile-externalmemory", Model.AssetMobileInfo.ExternalMemory, value => Model.AssetMobileInfo.ExternalMemory = value, () => Model.AssetMobileInfo.ExternalMemory);

            AddLabel(builder, 48, "Mobile-cpuname", ADLifecycleRESX.CPUName);
            AddTextBox(builder, 49, "Mobile-cpuname", IsReadOnly, Model.AssetScannedInfo.CPUName, value => Model.AssetScannedInfo.CPUName = value, () => Model.AssetScannedInfo.CPUName);

            // The memo below spans two grid rows, which is why its label uses a top margin instead
            // of vertical centring.
            AddLabel(builder, 50, "Mobile-configuration", ADLifecycleRESX.Configuration, "font-medium mt-4");
            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "row-span-2");
            builder.OpenComponent<DRARIRAMemoEdit>(53);
            builder.AddComponentParameter(54, "Rows", 3);
            builder.AddComponentParameter(55, "Id", "Mobile-configuration");
            builder.AddComponentParameter(56, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(57, "Text", Model.AssetMonitorInfo.Configuration);
            builder.AddComponentParameter(58, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.AssetMonitorInfo.Configuration = value));
            builder.AddComponentParameter(59, "TextExpression", (Expression<Func<string>>)(() => Model.AssetMonitorInfo.Configuration));
            builder.CloseComponent();
            builder.CloseElement();

            AddLabel(builder, 60, "Mobile-serialNo", ADLifecycleRESX.SerialNo);
            AddTextBox(builder, 61, "Mobile-serialNo", IsReadOnly, Model.BaseInfo.SerialNo, value => Model.BaseInfo.SerialNo = value, () => Model.BaseInfo.SerialNo);

            // col-start-1 puts the Private label in the first column, starting a new row whatever
            // cells the two-row memo left open.
            AddLabel(builder, 62, "Mobile-isPrivate", ADLifecycleRESX.Private, "col-start-1 font-medium my-auto");
            builder.OpenComponent<DRARIRACheckBox<bool>>(63);
            builder.AddComponentParameter(64, "Id", "Mobile-isPrivate");
            builder.AddComponentParameter(65, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(66, "Value", Model.AssetMobileInfo.IsPrivate);
            builder.AddComponentParameter(67, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.AssetMobileInfo.IsPrivate = value));
            builder.AddComponentParameter(68, "ValueExpression", (Expression<Func<bool>>)(() => Model.AssetMobileInfo.IsPrivate));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Opens a region so the inner sequence numbers restart at 0 without clashing with the
        /// caller's, which must be unique within BuildRenderTree. A colon is appended, so a text of
        /// "OS" renders as "OS:".
        /// </summary>
        private void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string cssClass = "font-medium my-auto")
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
        /// Emits two empty labels as one markup block, filling one label column and one control
        /// column of the grid.
        /// </summary>
        private void AddPlaceholder(RenderTreeBuilder builder, int sequence)
        {
            builder.AddMarkupContent(sequence, "<label class=\"font-medium my-auto\" for=\"Mobile-placeholder\"></label>\r\n            <label></label>");
        }

        /// <summary>
        /// Opens a region so its fixed inner sequence numbers can be reused for every text box. The
        /// read-only flag comes from the caller, which lets a field be locked independently of
        /// IsReadOnly.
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

        /// <summary>
        /// Unlike AddTextBox, read-only state always comes from IsReadOnly. NullText shows "0" for
        /// an empty value while the bound value itself stays null until the user enters a number.
        /// </summary>
        private void AddNumeric(RenderTreeBuilder builder, int sequence, string id, int? text, Action<int?> textChanged, Expression<Func<int?>> textExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRANumeric<int?>>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "NullText", "0");
            builder.AddComponentParameter(3, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(4, "Text", text);
            builder.AddComponentParameter(5, "TextChanged", EventCallback.Factory.Create<int?>(this, textChanged));
            builder.AddComponentParameter(6, "TextExpression", textExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Loads once per shared DetailBaseData. It checks rights, fetches all selected assets,
        /// builds history entries and merges the result into Model, and it handles an unauthorized
        /// response by sending the user to log in again.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Both cascaded and passed-in data are needed before loading. A later parameter set
            // retries once they arrive.
            if (DetailBaseData == null) return;
            if (RightsList == null) return;

            // The component's type name in the shared LstNotReload list marks that data was
            // already loaded. Because the name is added before the request, later parameter
            // updates, including those after a failed load, do not fetch again.
            if (DetailBaseData.LstNotReload.Contains(GetType().Name)) return;

            DetailBaseData.LstNotReload.Add(GetType().Name);

            // Rights are evaluated first so IsReadOnly is correct before the loaded data is
            // rendered.
            await CheckRights();
            IsReadOnly = !Right_Editable;

            // Cleared so entries from any earlier load are not kept next to the new ones.
            userChangeHistoryList.Clear();

            // The local variable shadows the injected HttpClient. Requests go through the
            // authenticated client.
            HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient();

            // The body is the list of selected PKIDs, or null when PKIDDetails is null. The
            // pending task is handed to GetFromJsonAsync, which awaits it and reads the JSON
            // response.
            Task<HttpResponseMessage> response = httpClient.PutAsJsonAsync("Asset/GetEnBlocMobileInfo", DetailBaseData?.PKIDDetails is null ? null : DetailBaseData.PKIDDetails.Select(x => x.PKID).ToList());

            JsonResponse<List<MobileIOModel>> result = await this.apiHttpClient.GetFromJsonAsync<JsonResponse<List<MobileIOModel>>>(response);

            if (result?.IsSuccess == true)
            {
                enBlocData = result.Data;

                if (result?.Data != null)
                {
                    //Änderungenlog anlegen
                    foreach (MobileIOModel item in result.Data)
                    {
                        // BeforChangeData is an independent deep copy, while CurrentData is the
                        // live object that SaveDisplayModelToDBModels later changes, so the two
                        // differ once edits are saved. A missing AssetID or name becomes 0 or "".
                        UserChangeHistoryListIOModel newChange = new UserChangeHistoryListIOModel();
                        newChange.RefID = item.BaseInfo?.AssetID ?? 0;
                        newChange.RefName = item.BaseInfo?.AssetName ?? "";
                        newChange.BeforChangeData = item.DeepClone<MobileIOModel>() ?? new MobileIOModel();
                        newChange.CurrentData = item;
                        newChange.Type = TypeOfUserChangeHistoryHistoryEventType.Changed;
                        newChange.TypeOfUserChangeHistory = TypeOfUserChangeHistory.AssetMobile;

                        userChangeHistoryList.Add(newChange);
                    }
                }

                // A successful but empty result leaves Model and ModelOriginal as they were.
                if (enBlocData != null && enBlocData.Count > 0)
                {
                    // The merged model becomes the form's content, and a deep copy is kept as the
                    // baseline for change detection and Cancel_Click.
                    Model = changeEnBlocHelper.LoadDisplayModel(enBlocData);
                    ModelOriginal = Model.DeepClone();
                }
            }
            else if (result?.ErrorCode == ErrorCodes.Unauthorized)
            {
                //Zum Login umleiten
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                // forceLoad true reloads the application, so all in-memory state of this form is
                // discarded.
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Any other failure, including a null result, shows the response and the server
                // message in the popup.
                await PopupMessageBox.ShowError(response, result?.Message);
            }
        }

        /// <summary>
        /// Copies the baseline instead of referencing it, so edits made after cancelling cannot
        /// change ModelOriginal.
        /// </summary>
        public void Cancel_Click()
        {
            //Zurücksetzen auf den Originalzustand
            Model = ModelOriginal.DeepClone();
        }
        /// <summary>
        /// Returns IsUnchanged without any request when nothing differs from the baseline, and IsOk
        /// after a successful save. Every failure, including an unauthorized response, returns
        /// IsError.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal))
            {
                HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient();

                // Writes the merged form values into each loaded asset model in enBlocData. These
                // models are what gets sent.
                changeEnBlocHelper.SaveDisplayModelToDBModels(enBlocData, Model);

                // Points each history entry at the asset with the same AssetID, keeping the
                // previous CurrentData when none matches.
                foreach (UserChangeHistoryListIOModel item in userChangeHistoryList)
                    item.CurrentData = enBlocData?.FirstOrDefault(x => x.BaseInfo?.AssetID == item.RefID) ?? item.CurrentData;

                Task<HttpResponseMessage> response = httpClient.PutAsJsonAsync("Asset/StoreEnBlocMobileInfo", enBlocData);

                JsonResponse result = await this.apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

                if (result?.IsSuccess == true)
                {
                    // The baseline is reset so a following Store returns IsUnchanged until the
                    // user edits again.
                    ModelOriginal = Model.DeepClone();

                    // History is written only after the asset save succeeded, using the same
                    // authenticated client.
                    await new UserChangeHistoryWriter(httpClient, ADManagerSetClassic).Store(userChangeHistoryList);
                    // Each snapshot is refreshed to a copy of the saved state, so the next save
                    // logs only the changes made after this one.
                    foreach (var item in userChangeHistoryList)
                        item.BeforChangeData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;
                    return TypeOfStoreResult.IsOk;
                }
                else if (result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    //Zum Login umleiten
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, result?.Message);
                }
            }
            else
                return TypeOfStoreResult.IsUnchanged;

            // Reached after an unauthorized or failed save, once the redirect or error popup has
            // been triggered.
            return TypeOfStoreResult.IsError;
        }
        /// <summary>
        /// Works synchronously and returns a completed task. With a null list it leaves both flags
        /// at their previous values. Editing depends on code 23 being present in RightsList and
        /// reading on code 196.
        /// </summary>
        public Task CheckRights()
        {
            if (RightsList == null) return Task.CompletedTask;

            //Rechte holen:
            this.Right_Editable = RightsList.Contains(23); //Bearbeitung zulässig
            this.Right_Readable = RightsList.Contains(196);

            return Task.CompletedTask;
        }
    }
}
