/*
 * Loads the responsible-employee records for every device listed in DetailBaseData, shows one
 * employee combo box that edits a single shared display model, and writes the chosen employee back
 * to all of those devices at once. OnParametersSetAsync fetches the records by tree node IDs and
 * builds one change-history entry per device. It then merges the records into Model through
 * ChangeEnBlocHelper and keeps ModelOriginal as the baseline for change detection and for
 * Cancel_Click. Store is called from outside: it compares Model with ModelOriginal, spreads Model
 * into enBlocData, sends that list, writes the history and raises OnResponsibleChange.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.Lifecycle.Resources;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_02_TabInfo.Detail
{
    public class EnBloc_Responsible_Detail : ComponentBase
    {
        #region Parameters

        [Parameter] public FormDetailBaseData DetailBaseData { get; set; }

        [Parameter] public bool Visible { get; set; } = false;

        /// <summary>
        /// Raised only after a successful Store, with the stored employee ID, or 0 when none is
        /// set.
        /// </summary>
        [Parameter] public EventCallback<int> OnResponsibleChange { get; set; }

        #endregion Parameters

        #region Dependency Injection

        [Inject] ADManagerSetHelper? ADManagerSetClassic { get; set; }

        [Inject] NavigationManager Navigation { get; set; }

        [Inject] private IJSRuntime? JsRuntime { get; set; }

        [Inject] private HttpClient? httpClient { get; set; }

        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion Dependency Injection

        #region Public Properties

        /// <summary>
        /// Single merged view of all loaded device records; edits go here and reach the records
        /// only when Store runs.
        /// </summary>
        private DeviceMDLogGroupIOModel Model { get; set; }

        /// <summary>
        /// Baseline that Store compares against and that Cancel_Click restores from; it is reset
        /// only after a successful store.
        /// </summary>
        private DeviceMDLogGroupIOModel ModelOriginal { get; set; }

        /// <summary>
        /// Kept in step with the selected employee on load, on every combo box selection and after
        /// a successful store.
        /// </summary>
        [CascadingParameter] public int? ResponsibleId { get; set; }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// Right ID that CheckRights looks for in RightsList; if it is present, the combo box is
        /// editable.
        /// </summary>
        private const int EditLifecycleRight = 23;

        private ChangeEnBlocHelper changeEnBlocHelper = new();

        /// <summary>
        /// Holds the records returned by the service, one per device, and the same list is sent
        /// back by Store after the edited values are merged in.
        /// </summary>
        private List<DeviceMDLogGroupIOModel> enBlocData = new();
        private List<UserChangeHistoryListIOModel> userChangeHistoryList = new();

        #endregion Private Fields

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;

        private bool IsReadOnly { get; set; } = false;
        public bool Right_Editable { get; set; } = false;

        /// <summary>
        /// Change to init page
        /// </summary>
        /// <returns></returns>
        protected override async Task OnParametersSetAsync()
        {
            // Loads when no Model exists yet or when this component's type name is not yet in
            // LstNotReload. The name is added before the first await, so parameter sets that
            // arrive during or after loading skip the fetch.
            if (DetailBaseData != null && (Model == null || DetailBaseData.LstNotReload.Contains(GetType().Name) == false))
            {
                DetailBaseData.LstNotReload.Add(GetType().Name);
                // Cleared before rebuilding so that a reload does not append a second history
                // entry for each device.
                userChangeHistoryList.Clear();

                await CheckRights();
                // If RightsList is null, CheckRights leaves Right_Editable as it was, which is
                // false at first, so the view stays read-only.
                IsReadOnly = !Right_Editable;

                HttpClient? client = await apiHttpClient.GetAuthenticatedClient(false);

                // The pending request task is passed on without being awaited here, and the same
                // task is later handed to ShowError when the call fails.
                var httpResponseMessage = client.PutAsJsonAsync<List<long?>>("TreeNodeToResponsible/GetEnBlocResponsible", DetailBaseData.PKIDDetails?.Select(x => x.TreeNodeID).ToList());

                JsonResponse<List<DeviceMDLogGroupIOModel>>? response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<DeviceMDLogGroupIOModel>>>(httpResponseMessage);

                if (response?.IsSuccess == true)
                {
                    enBlocData = response.Data;

                    if (DetailBaseData?.PKIDDetails != null)
                    {
                        foreach (DetailPKData item in DetailBaseData?.PKIDDetails)
                        {
                            // Records are matched to the listed items by DeviceID equal to PKID;
                            // an item with no match gets a history entry built on an empty model.
                            DeviceMDLogGroupIOModel? BeforeUpdate = response?.Data?.Where(x => x.DeviceID == item.PKID).FirstOrDefault();

                            var abc = new UserChangeHistoryListIOModel()
                            {
                                RefID = item.PKID,
                                RefName = item?.PKName ?? "",
                                BeforChangeData = BeforeUpdate.DeepClone() ?? new DeviceMDLogGroupIOModel(),
                                CurrentData = BeforeUpdate ?? new DeviceMDLogGroupIOModel(),
                                Type = TypeOfUserChangeHistoryHistoryEventType.Edit,
                                TypeOfUserChangeHistory = TypeOfUserChangeHistory.TreeNodeToResponsible,
                            };

                            userChangeHistoryList.Add(abc);
                        }

                    }

                    if (enBlocData != null && enBlocData.Count > 0)
                    {
                        // Model is assigned only when records came back; with an empty list it
                        // keeps whatever value it already had.
                        Model = changeEnBlocHelper.LoadDisplayModel<DeviceMDLogGroupIOModel>(enBlocData) ?? new DeviceMDLogGroupIOModel();
                        ModelOriginal = Model.DeepClone() ?? new DeviceMDLogGroupIOModel();
                        ResponsibleId = Model.ResponsibleEmployeeID ?? 0;
                    }
                }
                else
                {
                    if (response?.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        // On an unauthorized response the stored token is removed and the browser
                        // is sent to the login redirect with a forced full reload.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(httpResponseMessage, response?.Message);
                    }
                }
            }
        }

        private void OnSelectedItemChangedHandler_Employee(EmployeeSelectListItem value)
        {
            // A null selection clears the choice: the name becomes empty and both IDs become 0.
            if (Model != null)
            {
                Model.ResponsibleEmployeeName = value?.FullName ?? "";
                Model.ResponsibleEmployeeID = value != null ? value.EmployeeID : 0;
                ResponsibleId = value != null ? value.EmployeeID : 0;
                // The render is queued, not awaited, so the label and the parent-facing
                // ResponsibleId refresh on screen.
                InvokeAsync(StateHasChanged);
            }
        }

        public void Cancel_Click()
        {
            // Restores only the display model; enBlocData and the history entries are left
            // unchanged.
            Model = ModelOriginal?.DeepClone() ?? new DeviceMDLogGroupIOModel();
        }

        public async Task<TypeOfStoreResult> Store()
        {
            // If nothing differs from the baseline, no request is sent and NoChange is returned.
            if (DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal))
            {
                // Copies the display values from Model into every record of enBlocData before the
                // list is sent.
                changeEnBlocHelper.SaveDisplayModelToDBModels<DeviceMDLogGroupIOModel>(enBlocData ?? new List<DeviceMDLogGroupIOModel>(), Model);

                foreach (var item in userChangeHistoryList)
                {
                    // Points each history entry at its updated record by DeviceID, and keeps the
                    // previous CurrentData when no record matches.
                    item.CurrentData = enBlocData?.Where(x => x.DeviceID == item.RefID).FirstOrDefault() ?? item.CurrentData;
                }


                var client = await apiHttpClient.GetAuthenticatedClient(false);
                var content = client.PutAsJsonAsync<List<DeviceMDLogGroupIOModel>>("TreeNodeToResponsible/StoreEnBlocResponsible", enBlocData);

                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(content);

                if (response?.IsSuccess == true)
                {
                    ResponsibleId = Model?.ResponsibleEmployeeID ?? 0;
                    // Moving the baseline makes a repeated Store return NoChange until the user
                    // edits again.
                    ModelOriginal = Model.DeepClone() ?? new();

                    // History goes through the same authenticated client only after the main store
                    // has succeeded.
                    await new UserChangeHistoryWriter(client, ADManagerSetClassic).Store(userChangeHistoryList);
                    foreach (var item in userChangeHistoryList)
                    {
                        // The stored state becomes the new before-snapshot, so the next save
                        // records changes relative to this one.
                        item.BeforChangeData = enBlocData?.Where(x => x.DeviceID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;
                    }
                    await OnResponsibleChange.InvokeAsync(Model?.ResponsibleEmployeeID ?? 0);
                    return TypeOfStoreResult.Success;
                }
                else
                {
                    if (response?.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(content, response?.Message);
                    }
                    // ModelOriginal is not reset on failure, so the edits remain pending for
                    // another Store or Cancel_Click.
                    return TypeOfStoreResult.Fail;
                }
            }
            return TypeOfStoreResult.NoChange;
        }

        /// <summary>
        /// Runs synchronously and returns a completed task; it only sets Right_Editable when
        /// RightsList is non-null.
        /// </summary>
        private Task CheckRights()
        {
            if (RightsList == null)
            {
                return Task.CompletedTask;
            }

            Right_Editable = RightsList.Contains(EditLifecycleRight);
            return Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model == null)
            {
                // Gives the combo box bindings below a non-null object while loading is still in
                // progress or after an empty load.
                Model = new DeviceMDLogGroupIOModel();
            }

            // Nothing is rendered while the tab is hidden, but the loaded state stays in place.
            if (Visible)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "grid h-[58vh] content-start pl-5 pt-1");

                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                builder.AddContent(4, ADLifecycleRESX.InfoResponsible);
                builder.CloseElement();

                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
                builder.AddAttribute(8, "style", "overflow:hidden; height:55.5vh;");

                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "grid grid-cols-[22rem_1fr] gap-4 w-full text-xl content-start mb-8 mt-2 ");
                builder.AddAttribute(11, "style", "overflow:hidden; height:45vh;");

                builder.OpenElement(12, "label");
                builder.AddAttribute(13, "class", "font-medium my-auto float-right");
                builder.AddAttribute(14, "for", "info_responsible");
                builder.AddContent(15, ADLifecycleRESX.Name);
                builder.AddContent(16, ":");
                builder.CloseElement();

                builder.OpenComponent<DRARIRAComboBoxEmployee>(18);
                // The combo box receives the value through MyValue and MyValueChanged, and through
                // MySelectedItemChanged it receives the whole item, so the handler can also set
                // the name and ResponsibleId.
                builder.AddComponentParameter(19, "ValueExpression", (Expression<Func<int?>>)(() => Model.ResponsibleEmployeeID));
                builder.AddComponentParameter(20, "ReadOnly", IsReadOnly);
                builder.AddComponentParameter(21, "MySelectedItemChanged", EventCallback.Factory.Create<EmployeeSelectListItem>(this, OnSelectedItemChangedHandler_Employee));
                builder.AddComponentParameter(22, "MyValue", Model.ResponsibleEmployeeID);
                builder.AddComponentParameter(23, "MyValueChanged", EventCallback.Factory.Create<int?>(this, (Action<int?>)(value => Model.ResponsibleEmployeeID = value)));
                builder.CloseComponent();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Defaults to an empty list, so editing stays off unless a cascaded list contains right
        /// 23.
        /// </summary>
        [CascadingParameter] public List<int> RightsList { get; set; } = new();

        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    }
}
