/*
 * Loads, shows and saves one merged edit record for a batch of PC and server assets opened
 * together. The first parameter set for a detail form checks rights, fetches the assets by their
 * keys and keeps one change-history entry per asset with a deep-cloned before-image.
 * ChangeEnBlocHelper then folds the list into the single Model that the rendered inputs bind to.
 * Cancel_Click restores Model from ModelOriginal. Store spreads Model back over every asset, sends
 * the list and, on success, writes history and moves the baseline forward.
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
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup
{
    public class EnBloc_Asset_01_PCAndServer : ComponentBase
    {
        #region Props
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

        [Parameter]
        public bool DetailFormWithEditBtn { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// One instance serves both directions: it builds Model from enBlocData on load and writes
        /// Model back into enBlocData on store.
        /// </summary>
        private ChangeEnBlocHelper changeEnBlocHelper = new();
        /// <summary>
        /// Model is the merged record the inputs edit. ModelOriginal is a deep copy taken after
        /// load and after each successful store, and serves as the change baseline and the cancel
        /// source.
        /// </summary>
        private PcAndServerIOModel Model = null!;
        private PcAndServerIOModel ModelOriginal = null!;

        [CascadingParameter]
        public List<int>? RightsList { get; set; }

        [Parameter]
        public FormDetailBaseData DetailBaseData { get; set; } = null!;

        /// <summary>
        /// The per-asset objects from the API; Store writes into these same instances, which the
        /// history entries also reference as CurrentData.
        /// </summary>
        private List<PcAndServerIOModel> enBlocData = new();

        public bool Right_Readable { get; set; }
        public bool Right_Editable { get; set; }
        #endregion

        #region Parameters
        /// <summary>
        /// Holds one entry per loaded asset, matched back to its asset by RefID (the AssetID).
        /// </summary>
        private List<UserChangeHistoryListIOModel> userChangeHistoryList = new();
        #endregion

        #region PublicMethods

        private bool IsReadOnly { get; set; }
        private bool Reload { get; set; }

        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }


        protected override async Task OnParametersSetAsync()
        {
            // Runs only once per detail form: the type name goes into LstNotReload, so later
            // parameter sets from parent re-renders do not refetch and overwrite unsaved edits. It
            // also waits until the RightsList cascade has arrived.
            if (DetailBaseData is not null && RightsList is not null &&
                !DetailBaseData.LstNotReload.Contains(GetType().Name))
            {
                // Recorded before the awaits below, so a parameter set that arrives while loading
                // also skips this block.
                DetailBaseData.LstNotReload.Add(GetType().Name);

                await CheckRights();

                // Edit rights alone decide whether every input in the form is read-only.
                IsReadOnly = !Right_Editable;
                // Cleared so a load does not append to entries from an earlier one.
                userChangeHistoryList.Clear();

                var httpClient = await apiHttpClient.GetAuthenticatedClient();
                // The request task is not awaited here; GetFromJsonAsync awaits and deserializes
                // it, and the same task is handed to ShowError on failure. The body is the list of
                // PKIDs, or null when PKIDDetails is null.
                var response = httpClient.PutAsJsonAsync("asset/GetEnBlocPcAndServerInfo",
                    DetailBaseData.PKIDDetails?.Select(x => x.PKID).ToList());
                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<PcAndServerIOModel>>>(response);

                if (result is {Data: not null, IsSuccess: true})
                {
                    enBlocData = result.Data;
                    foreach (var item in result.Data)
                    {
                        // CurrentData is the very object kept in enBlocData, while BeforChangeData
                        // is a detached snapshot. An asset without BaseInfo gets RefID 0 and an
                        // empty RefName.
                        var io = new UserChangeHistoryListIOModel
                        {
                            RefID = item.BaseInfo?.AssetID ?? 0,
                            RefName = item.BaseInfo?.AssetName ?? "",
                            BeforChangeData = item.DeepClone<PcAndServerIOModel>() ?? new(),
                            CurrentData = item,
                            Type = TypeOfUserChangeHistoryHistoryEventType.ModifyProps,
                            TypeOfUserChangeHistory = TypeOfUserChangeHistory.AssetData
                        };
                        userChangeHistoryList.Add(io);
                    }

                    // With an empty list Model is left as it was, so rendering falls back to an
                    // empty record.
                    if (enBlocData != null && enBlocData.Count > 0)
                    {
                        Model = changeEnBlocHelper.LoadDisplayModel<PcAndServerIOModel>(enBlocData);
                        // Deep copy, so edits to Model never reach the baseline.
                        ModelOriginal = Model.DeepClone<PcAndServerIOModel>()!;
                    }
                }
                else if (result is not null && result.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // Unauthorized drops the stored token and forces a full page load of the login
                    // route instead of showing an error.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                    await PopupMessageBox.ShowError(response, result?.Message);
            }
        }

        public void Cancel_Click()
        {
            // Cloned again rather than assigned, so editing after a cancel still leaves
            // ModelOriginal intact for the next cancel or change check.
            Model = ModelOriginal.DeepClone<PcAndServerIOModel>()!;
        }

        public async Task<TypeOfStoreResult> Store()
        {
            // Nothing is sent when Model still equals the baseline, and the caller gets
            // NoChangesMade.
            if (DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal) == false)
                return TypeOfStoreResult.NoChangesMade;

            var httpClient = await apiHttpClient.GetAuthenticatedClient();

            // Copies the merged values into each asset of enBlocData before the list is sent.
            changeEnBlocHelper.SaveDisplayModelToDBModels(enBlocData, Model);

            foreach (var item in userChangeHistoryList)
            {
                // Rebinds each entry to the asset with the same AssetID, taking the first match.
                // An entry with RefID 0 from a missing BaseInfo finds nothing, since a null
                // AssetID is not equal to 0, so it keeps its old object.
                item.CurrentData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()
                                   ?? item.CurrentData;
            }

            var response = httpClient.PutAsJsonAsync("Asset/StoreEnBlocPcAndServerInfo", enBlocData);
            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

            if (result?.IsSuccess == true)
            {
                // The baseline moves only on success, so after a failed store the edits still
                // count as changes and can be retried.
                ModelOriginal = Model.DeepClone<PcAndServerIOModel>()!;

                // History is written only after the data store succeeded, using each entry's
                // before-image and current object.
                await new UserChangeHistoryWriter(httpClient, ADManagerSetClassic).Store(userChangeHistoryList);
                // Before-images become deep copies of the stored state, so the next store records
                // only changes made after this one.
                foreach (var item in userChangeHistoryList)
                    item.BeforChangeData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;

                return TypeOfStoreResult.Success;
            }

            // Covers the failure paths, and a null result also falls through to ShowError.
            if (result != null && result!.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
                await PopupMessageBox.ShowError(response, result?.Message);

            // Both the unauthorized and the other failure paths report Error to the caller.
            return TypeOfStoreResult.Error;
        }

        #endregion

        #region Render

        /// <summary>
        /// Built by hand with RenderTreeBuilder. The null guards let a render that runs before the
        /// load finishes, or after an empty load, bind to empty sub-objects.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            Model ??= new();
            Model.BaseInfo ??= new();
            Model.AssetScannedInfo ??= new();
            Model.AssetNetworkInfo ??= new();
            Model.AssetCommercialInfo ??= new();

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "px-2 h-enblocModalHeight");
            builder.OpenElement(2, "div");
            // Four columns of label, input, label, input, so consecutive rows below sit side by
            // side in pairs.
            builder.AddAttribute(3, "class", "grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start h-enblocModalInnerHeight");
            builder.AddAttribute(4, "style", "overflow:hidden;");

            AddLabel(builder, 5, "PcAndServer-assetType", ADLifecycleRESX.AssetType);
            builder.OpenComponent<DRARIRAComboBoxAssetType>(6);
            // The value and its ValueChanged/ValueExpression pair below give the combo box two-way
            // binding on AssetTypeID.
            builder.AddComponentParameter(7, "AssetGroupID", Model.BaseInfo.AssetType_AssetGroupID);
            builder.AddComponentParameter(8, "Id", "PcAndServer-assetType");
            builder.AddComponentParameter(9, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(10, "Value", Model.BaseInfo.AssetTypeID);
            builder.AddComponentParameter(11, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.BaseInfo.AssetTypeID = value));
            builder.AddComponentParameter(12, "ValueExpression", (Expression<Func<int?>>)(() => Model.BaseInfo.AssetTypeID));
            builder.CloseComponent();

            // Each helper call takes one outer sequence number because it opens its own region.
            AddTextBoxRow(builder, 13, "PcAndServer-model", ADLifecycleRESX.Model,
                Model.BaseInfo.Model, value => Model.BaseInfo.Model = value, () => Model.BaseInfo.Model);

            AddTextBoxRow(builder, 14, "PcAndServer-manufacturer", ADLifecycleRESX.Manufacturer,
                Model.BaseInfo.Manufacturer, value => Model.BaseInfo.Manufacturer = value, () => Model.BaseInfo.Manufacturer);

            AddTextBoxRow(builder, 15, "PcAndServer-ipAddress", ADLifecycleRESX.IPAddress,
                Model.AssetNetworkInfo.IPAddress, value => Model.AssetNetworkInfo.IPAddress = value, () => Model.AssetNetworkInfo.IPAddress);

            AddTextBoxRow(builder, 16, "PcAndServer-os", ADLifecycleRESX.OS,
                Model.AssetScannedInfo.OS, value => Model.AssetScannedInfo.OS = value, () => Model.AssetScannedInfo.OS);

            AddLabel(builder, 17, "PcAndServer-physmem", ADLifecycleRESX.PhysMem);
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
            // A nullable int input shown with format "0"; the second grid column of this wrapper
            // holds the MB unit text.
            builder.OpenComponent<DRARIRANumeric<int?>>(20);
            builder.AddComponentParameter(21, "Id", "PcAndServer-physmem");
            builder.AddComponentParameter(22, "Format", "0");
            builder.AddComponentParameter(23, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(24, "Value", Model.AssetScannedInfo.PhysMem);
            builder.AddComponentParameter(25, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.AssetScannedInfo.PhysMem = value));
            builder.AddComponentParameter(26, "ValueExpression", (Expression<Func<int?>>)(() => Model.AssetScannedInfo.PhysMem));
            builder.CloseComponent();
            builder.AddMarkupContent(27, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
            builder.CloseElement();

            AddTextBoxRow(builder, 28, "PcAndServer-cpuname", ADLifecycleRESX.CPUName,
                Model.AssetScannedInfo.CPUName, value => Model.AssetScannedInfo.CPUName = value, () => Model.AssetScannedInfo.CPUName);

            AddTextBoxRow(builder, 29, "PcAndServer-description", ADLifecycleRESX.Description,
                Model.BaseInfo.Description, value => Model.BaseInfo.Description = value, () => Model.BaseInfo.Description);

            AddTextBoxRow(builder, 30, "PcAndServer-dns1", "DNS1",
                Model.AssetNetworkInfo.DNS1, value => Model.AssetNetworkInfo.DNS1 = value, () => Model.AssetNetworkInfo.DNS1);

            AddTextBoxRow(builder, 31, "PcAndServer-serialNo", ADLifecycleRESX.SerialNo,
                Model.BaseInfo.SerialNo, value => Model.BaseInfo.SerialNo = value, () => Model.BaseInfo.SerialNo);

            AddTextBoxRow(builder, 32, "PcAndServer-dns2", "DNS2",
                Model.AssetNetworkInfo.DNS2, value => Model.AssetNetworkInfo.DNS2 = value, () => Model.AssetNetworkInfo.DNS2);

            AddTextBoxRow(builder, 33, "PcAndServer-serialNoChassis", ADLifecycleRESX.SerialNoChassis,
                Model.AssetScannedInfo.SerialNoChassis, value => Model.AssetScannedInfo.SerialNoChassis = value, () => Model.AssetScannedInfo.SerialNoChassis);

            AddTextBoxRow(builder, 34, "PcAndServer-defGateway", ADLifecycleRESX.DefGateway,
                Model.AssetNetworkInfo.DefGateway, value => Model.AssetNetworkInfo.DefGateway = value, () => Model.AssetNetworkInfo.DefGateway);

            AddTextBoxRow(builder, 35, "PcAndServer-bios", ADLifecycleRESX.PROM,
                Model.AssetScannedInfo.PROM, value => Model.AssetScannedInfo.PROM = value, () => Model.AssetScannedInfo.PROM);

            AddTextBoxRow(builder, 36, "PcAndServer-monitor", ADLifecycleRESX.Monitor,
                Model.AssetScannedInfo.Monitor, value => Model.AssetScannedInfo.Monitor = value, () => Model.AssetScannedInfo.Monitor);

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The region gives the label's own sequence numbers 0–4 a separate scope, so any caller
        /// can use it with a single sequence value.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string caption)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", forId);
            builder.AddContent(3, caption);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Adds a label and a bound text box as one region. setText is wrapped in an EventCallback
        /// on this component, so an edit updates Model and re-renders this component.
        /// </summary>
        private void AddTextBoxRow(RenderTreeBuilder builder, int sequence, string id, string caption,
            string? text, Action<string> setText, Expression<Func<string>> textExpression)
        {
            builder.OpenRegion(sequence);
            AddLabel(builder, 0, id, caption);
            builder.OpenComponent<DRARIRATextBox>(1);
            builder.AddComponentParameter(2, "Id", id);
            builder.AddComponentParameter(3, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(4, "Text", text);
            builder.AddComponentParameter(5, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
            builder.AddComponentParameter(6, "TextExpression", textExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        #endregion

        #region PrivateMethods

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
        [Inject] private NavigationManager Navigation { get; set; } = null!;
        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
        [Inject] private HttpClient httpClient { get; set; } = null!;
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        /// <summary>
        /// Sets both flags from membership in RightsList. A null list leaves the earlier flag
        /// values untouched, and the method finishes synchronously.
        /// </summary>
        public Task CheckRights()
        {
            if (RightsList is null)
                return Task.CompletedTask;

            Right_Editable = RightsList.Contains(23);
            Right_Readable = RightsList.Contains(196);

            return Task.CompletedTask;
        }

        #endregion
    }
}
