/*
 * Shows one combined edit form for the chattel data of several assets selected together, and saves
 * it back. On its first parameter set, it fetches one chattel record per asset. It merges them
 * into a single display Model and keeps a deep-cloned ModelOriginal for change detection and
 * cancel. It also keeps a per-asset change-history list whose before and current snapshots follow
 * each save. Store writes the merged Model back into the per-asset records and sends them all in
 * one request. BuildRenderTree draws a four-column label/value grid whose editability follows the
 * user's rights.
 */
using System.Linq.Expressions;
using System.Net.Http.Json;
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

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_01_TabOverviewByAssetGroup
{
    /// <summary>
    /// Blazor component written without markup; the whole view is produced in BuildRenderTree.
    /// </summary>
    public class EnBloc_Asset_10_Chattel : ComponentBase
    {
        private const string LabelCss = "font-medium my-auto";

        /// <summary>
        /// Fills one empty label/value pair in the four-column grid so the next field starts on a
        /// new row; its class text repeats LabelCss literally.
        /// </summary>
        private const string PlaceholderCells =
            "<label class=\"font-medium my-auto\" for=\"Chattel-placeholder\"></label>\r\n            <label></label>";

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Converts between the per-asset records and the single merged display model, in both
        /// directions.
        /// </summary>
        private ChangeEnBlocHelper changeEnBlocHelper = new ChangeEnBlocHelper();

        /// <summary>
        /// Merged display model that the inputs bind to; a single object stands for every selected
        /// asset.
        /// </summary>
        private ChattelIOModel Model { get; set; }
        /// <summary>
        /// Snapshot taken at load time, used by Store to detect edits and by Cancel_Click to
        /// restore them.
        /// </summary>
        private ChattelIOModel ModelOriginal { get; set; }

        /// <summary>
        /// Per-asset records as returned by the server; Store writes the edited Model back into
        /// these and sends them.
        /// </summary>
        private List<ChattelIOModel> enBlocData = new();
        /// <summary>
        /// One history entry per loaded asset, matched back to enBlocData by asset ID.
        /// </summary>
        private List<UserChangeHistoryListIOModel> userChangeHistoryList = new();

        [CascadingParameter]
        public List<int> RightsList { get; set; }

        [Parameter]
        public FormDetailBaseData DetailBaseData { get; set; }


        public bool Right_Readable { get; set; }
        public bool Right_Editable { get; set; }
        /// <summary>
        /// Starts read-only; it only becomes editable once the rights check grants edit rights.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            // The component type name is added to LstNotReload before any await, so data loads
            // once per DetailBaseData, even when later parameter sets occur or this load fails.
            if (DetailBaseData != null && RightsList != null && !DetailBaseData.LstNotReload.Contains(this.GetType().Name))
            {
                DetailBaseData.LstNotReload.Add(this.GetType().Name);

                // CheckRights contains no await, so rights are set before the first render. When
                // DetailBaseData or RightsList is null, the rights stay false and nothing is
                // drawn.
                await CheckRights();
                IsReadOnly = !Right_Editable;

                userChangeHistoryList.Clear();

                var httpClient = await apiHttpClient.GetAuthenticatedClient();

                // The primary keys of every selected asset go in one PUT body. The task is not
                // awaited here but passed on, so the response helper can await it and the error
                // popup can refer to it.
                var item = httpClient.PutAsJsonAsync("asset/GetEnBlocChattelInfo", DetailBaseData?.PKIDDetails?.Select(x => x.PKID)?.ToList());
                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<ChattelIOModel>>>(item);

                if (response?.IsSuccess == true)
                {
                    enBlocData = response.Data;

                    if (response?.Data != null)
                        foreach (var item2 in response.Data)
                        {
                            // BeforChangeData is a deep clone, so it keeps the loaded values,
                            // while CurrentData is the same object that later edits are written
                            // into. Missing asset IDs and names fall back to 0 and an empty
                            // string.
                            var r = new UserChangeHistoryListIOModel
                            {
                                RefID = item2.BaseInfo?.AssetID ?? 0,
                                RefName = item2.BaseInfo?.AssetName ?? "",


                                BeforChangeData = item2.DeepClone() ?? new ChattelIOModel(),
                                CurrentData = item2,
                                Type = TypeOfUserChangeHistoryHistoryEventType.Update,
                                TypeOfUserChangeHistory = TypeOfUserChangeHistory.EnBlocChattel
                            };

                            userChangeHistoryList.Add(r);
                        }

                    // With no records, Model stays null and BuildRenderTree shows an empty form.
                    if (enBlocData != null && enBlocData.Count > 0)
                    {
                        Model = changeEnBlocHelper.LoadDisplayModel(enBlocData);
                        ModelOriginal = Model.DeepClone();
                    }
                }
                else
                {
                    // An expired or rejected session clears the stored token and forces a full
                    // reload to the login page; other failures show the server message.
                    if (response?.ErrorCode == (int)ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(item, response?.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Reads edit and read rights from the cascaded rights list; it leaves the previous values
        /// unchanged when the list is absent.
        /// </summary>
        public async Task CheckRights()
        {
            if (RightsList == null)
                return;

            // Edit rights come from the chattel's edit right, and read rights from
            // AssetChattelReadable.
            Right_Editable = RightsList.Contains((int)UserRights.AssetChattelDetailEdit);
            Right_Readable = RightsList.Contains((int)TypeOfAccessRights.AssetChattelReadable);
        }

        /// <summary>
        /// Discards unsaved edits by replacing Model with a fresh copy of the load-time snapshot,
        /// so the snapshot itself is never bound to inputs.
        /// </summary>
        public void Cancel_Click()
        {
            Model = ModelOriginal.DeepClone();
        }

        /// <summary>
        /// Returns NotChanged without any request when no property differs from ModelOriginal.
        /// Otherwise it returns Saved or NotSaved according to the server response.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (!DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal))
                return TypeOfStoreResult.NotChanged;

            // Spreads the merged Model back into each asset record, and must run before the
            // history entries are refreshed below.
            changeEnBlocHelper.SaveDisplayModelToDBModels(enBlocData, Model);

            foreach (var item in userChangeHistoryList)
            {
                // Each history entry is pointed at the record with the same asset ID. If none
                // matches, it keeps its previous CurrentData.
                item.CurrentData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault() ?? item.CurrentData;
            }

            var httpClient = await apiHttpClient.GetAuthenticatedClient();

            var request = httpClient.PutAsJsonAsync("Asset/StoreEnblocChattelInfo", enBlocData);
            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(request);

            if (response?.IsSuccess == true)
            {
                // History is written only after the chattel data was stored successfully.
                await new UserChangeHistoryWriter(httpClient, ADManagerSetClassic)
                    .Store(userChangeHistoryList);
                // After a save, each BeforChangeData becomes a clone of the saved record, so the
                // next save's history compares against this saved state rather than the original
                // load.
                foreach (var item in userChangeHistoryList)
                    item.BeforChangeData = enBlocData?.Where(x => x.BaseInfo?.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;
                return TypeOfStoreResult.Saved;
            }
            else
            {
                if (response?.ErrorCode == (int)ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    await PopupMessageBox.ShowError(request, response?.Message);
                }
            }

            return TypeOfStoreResult.NotSaved;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // These defaults run before the rights check and before data arrives, so the bindings
            // below can dereference nested objects without null checks.
            Model ??= new ChattelIOModel();
            Model.BaseInfo ??= new AssetIOModel();
            Model.AssetChattelInfo ??= new AssetChattelIOModel();
            Model.AssetCommercialInfo ??= new AssetCommercialIOModel();

            // Without read rights, no markup is produced at all.
            if (!Right_Readable)
                return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-enblocModalHeight px-2");

            builder.OpenElement(2, "div");
            // Columns are 13rem label, flexible value, 13rem label and flexible value. Each field
            // adds two cells, so two fields fill a row, for example Model in columns 1–2 followed
            // by a placeholder in 3–4.
            builder.AddAttribute(3, "class", "max-h-treeDetailUpper min-h-treeDetailUpper grid grid-cols-[13rem_1fr_13rem_1fr] p-2 pt-8 py-4 px-10 gap-y-4 gap-x-12 w-full ronded-xl text-xl align-content-start");
            builder.AddAttribute(4, "style", "overflow:hidden");

            // out at
            AddLabel(builder, 5, "Chattel-OutAt", ADLifecycleRESX.OutAt);
            // The out date is always read-only, whatever the user's rights.
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(6);
            builder.AddComponentParameter(7, "Id", "Chattel-OutAt");
            builder.AddComponentParameter(8, "ReadOnly", true);
            builder.AddComponentParameter(9, "Value", Model.AssetCommercialInfo.OutAt);
            builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.AssetCommercialInfo.OutAt = value));
            // The expression identifies the bound property to the input component, apart from the
            // value and callback.
            builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.AssetCommercialInfo.OutAt));
            builder.CloseComponent();

            builder.AddMarkupContent(12, PlaceholderCells);

            // asset name
            AddLabel(builder, 13, "Chattel-assetName", ADLifecycleRESX.AssetName);
            // The asset name is passed read-only as true, so it cannot be edited even with edit
            // rights.
            AddTextBox(builder, 14, "Chattel-assetName", true, Model.BaseInfo.AssetName,
                value => Model.BaseInfo.AssetName = value, () => Model.BaseInfo.AssetName);

            // asset type
            AddLabel(builder, 15, "Chattel-assetType", ADLifecycleRESX.AssetType);
            // The type list is restricted by the asset group of the merged model.
            builder.OpenComponent<DRARIRAComboBoxAssetType>(16);
            builder.AddComponentParameter(17, "AssetGroupID", Model.BaseInfo.AssetType_AssetGroupID);
            builder.AddComponentParameter(18, "Id", "Chattel-assetType");
            builder.AddComponentParameter(19, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(20, "Value", Model.BaseInfo.AssetTypeID);
            builder.AddComponentParameter(21, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.BaseInfo.AssetTypeID = value));
            builder.AddComponentParameter(22, "ValueExpression", (Expression<Func<int?>>)(() => Model.BaseInfo.AssetTypeID));
            builder.CloseComponent();

            // model
            AddLabel(builder, 23, "Chattel-model", ADLifecycleRESX.Model);
            AddTextBox(builder, 24, "Chattel-model", IsReadOnly, Model.BaseInfo.Model,
                value => Model.BaseInfo.Model = value, () => Model.BaseInfo.Model);

            builder.AddMarkupContent(25, PlaceholderCells);

            // manufacturer
            AddLabel(builder, 26, "Chattel-manufacturer", ADLifecycleRESX.Manufacturer);
            AddTextBox(builder, 27, "Chattel-manufacturer", IsReadOnly, Model.BaseInfo.Manufacturer,
                value => Model.BaseInfo.Manufacturer = value, () => Model.BaseInfo.Manufacturer);

            builder.AddMarkupContent(28, PlaceholderCells);

            // chattel type
            AddLabel(builder, 29, "Chattel-chattelModel", ADLifecycleRESX.Type);
            AddTextBox(builder, 30, "Chattel-chattelModel", IsReadOnly, Model.AssetChattelInfo.ChattelModel,
                value => Model.AssetChattelInfo.ChattelModel = value, () => Model.AssetChattelInfo.ChattelModel);

            // height
            AddLabel(builder, 31, "Chattel-heightCM", ADLifecycleRESX.HeightCM);
            // Dimensions are nullable doubles, so an empty input stays null rather than becoming
            // 0.
            AddNumeric(builder, 32, "Chattel-heightCM", Model.AssetChattelInfo.HeightCM,
                value => Model.AssetChattelInfo.HeightCM = value, () => Model.AssetChattelInfo.HeightCM);

            // equipment
            AddLabel(builder, 33, "Chattel-equipment", ADLifecycleRESX.Equipment);
            AddTextBox(builder, 34, "Chattel-equipment", IsReadOnly, Model.AssetChattelInfo.Equipment,
                value => Model.AssetChattelInfo.Equipment = value, () => Model.AssetChattelInfo.Equipment);

            // width
            AddLabel(builder, 35, "Chattel-widthCM", ADLifecycleRESX.WidthCM);
            AddNumeric(builder, 36, "Chattel-widthCM", Model.AssetChattelInfo.WidthCM,
                value => Model.AssetChattelInfo.WidthCM = value, () => Model.AssetChattelInfo.WidthCM);

            // description
            AddLabel(builder, 37, "Chattel-description", ADLifecycleRESX.Description);
            AddTextBox(builder, 38, "Chattel-description", IsReadOnly, Model.BaseInfo.Description,
                value => Model.BaseInfo.Description = value, () => Model.BaseInfo.Description);

            // length
            AddLabel(builder, 39, "Chattel-lengthCM", ADLifecycleRESX.LengthCM);
            AddNumeric(builder, 40, "Chattel-lengthCM", Model.AssetChattelInfo.LengthCM,
                value => Model.AssetChattelInfo.LengthCM = value, () => Model.AssetChattelInfo.LengthCM);

            // serial number
            AddLabel(builder, 41, "Chattel-serialNo", ADLifecycleRESX.SerialNo);
            AddTextBox(builder, 42, "Chattel-serialNo", IsReadOnly, Model.BaseInfo.SerialNo,
                value => Model.BaseInfo.SerialNo = value, () => Model.BaseInfo.SerialNo);

            // other info
            AddLabel(builder, 43, "Chattel-others", ADLifecycleRESX.OtherInfo, "font-medium mt-4");
            builder.OpenElement(44, "div");
            // Wraps the memo so it spans two grid rows, matching its three text rows.
            builder.AddAttribute(45, "class", "row-span-2");
            builder.OpenComponent<DRARIRAMemoEdit>(46);
            builder.AddComponentParameter(47, "Rows", 3);
            builder.AddComponentParameter(48, "Id", "Chattel-others");
            builder.AddComponentParameter(49, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(50, "Text", Model.AssetChattelInfo.OtherInfo);
            builder.AddComponentParameter(51, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.AssetChattelInfo.OtherInfo = value));
            builder.AddComponentParameter(52, "TextExpression", (Expression<Func<string>>)(() => Model.AssetChattelInfo.OtherInfo));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Wrapping the output in a region gives it its own sequence numbers from 0. Each call site
        /// passes one outer sequence number, which keeps the render diff stable when the helper is
        /// called many times. The colon is added as separate content after the localized text.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string cssClass = LabelCss)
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
        /// Unlike AddNumeric, read-only state comes from the caller, which lets the asset name stay
        /// locked while other fields follow IsReadOnly.
        /// </summary>
        private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, bool readOnly, string value,
            Action<string> setter, Expression<Func<string>> expression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRATextBox>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "ReadOnly", readOnly);
            builder.AddComponentParameter(3, "Text", value);
            builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, setter));
            builder.AddComponentParameter(5, "TextExpression", expression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Read-only state comes from the component's IsReadOnly field, so every numeric field
        /// follows the edit right.
        /// </summary>
        private void AddNumeric(RenderTreeBuilder builder, int sequence, string id, double? value,
            Action<double?> setter, Expression<Func<double?>> expression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRANumeric<double?>>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(3, "Value", value);
            builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<double?>(this, setter));
            builder.AddComponentParameter(5, "ValueExpression", expression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
