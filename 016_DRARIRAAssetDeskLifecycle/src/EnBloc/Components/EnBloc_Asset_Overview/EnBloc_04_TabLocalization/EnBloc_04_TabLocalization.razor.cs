/*
 * Loads several device log group records for the tree nodes in DetailBaseData, shows them as one
 * editable record, and writes the edited employee, location, building, floor, room and department
 * back to all of them. OnParametersSetAsync fetches the records once, and changeEnBlocHelper
 * merges them into Model. A deep clone kept as ModelOriginal is the baseline for change detection
 * and for Cancel_Click. The combo-box handlers keep the location levels consistent while the user
 * edits. Store may ask for a movement reason through the popup captured in BuildRenderTree, then
 * SendToAPI saves the records and sends a tree update with the IDs the server returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.AssetDesk.Tree.MovementReason;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.Controls.Controllers;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_04_TabLocalization
{
    public class EnBloc_AssetLocalization : ComponentBase
    {
        #region locals

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        /// <summary>
        /// The single merged record the form binds to. It stays null until records load, and
        /// BuildRenderTree replaces a null value with an empty model so its bindings have a target.
        /// </summary>
        private DeviceMDLogGroupIOModel Model { get; set; }
        /// <summary>
        /// A deep copy, so edits to Model never reach it. Store compares location IDs against it,
        /// SendToAPI passes it to HasPropItemChanged, and Cancel_Click and the 620 branches restore
        /// from it.
        /// </summary>
        private DeviceMDLogGroupIOModel ModelOriginal { get; set; }
        private LogGroupHistoryIOModel LogGroupHistoryInfo { get; set; }
        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        /// <summary>
        /// Carries the movement reason from Store to SendToAPI. Only TreeNodeHistoryDescription is
        /// read or written here.
        /// </summary>
        DeviceMDLogGroupUpdateModel DeviceMDLogGroupUpdateInfo { get; set; } = new DeviceMDLogGroupUpdateModel();
        ChangeEnBlocHelper changeEnBlocHelper = new ChangeEnBlocHelper();
        /// <summary>
        /// The loaded records. SaveDisplayModelToDBModels writes Model's values into them before
        /// they are sent back as the request body.
        /// </summary>
        List<DeviceMDLogGroupIOModel> enBlocData = new List<DeviceMDLogGroupIOModel>();
        #endregion
        [Parameter] public FormDetailBaseData DetailBaseData { get; set; }
        /// <summary>
        /// Set from outside. It locks the Employee box directly and feeds IsReadOnlySubLists for
        /// the other boxes.
        /// </summary>
        public bool IsReadOnly { get; set; }
        protected override async Task OnParametersSetAsync()
        {
            // OnParametersSetAsync runs on every parameter update, so the type name is recorded in
            // LstNotReload and the fetch runs once per DetailBaseData. The name is added before
            // the first await, so a second call during the request skips the fetch.
            if (DetailBaseData != null && !DetailBaseData.LstNotReload.Contains(this.GetType().Name))
            {
                DetailBaseData.LstNotReload.Add(this.GetType().Name);
                var client = await apiHttpClient.GetAuthenticatedClient();
                // The PUT task is not awaited here. GetFromJsonAsync awaits it, and the same task
                // is passed to ShowError on failure. A null PKIDDetails sends a null body.
                var request = client.PutAsJsonAsync($"DeviceMDLogGroup/GetEnBloc", DetailBaseData.PKIDDetails?.Select(x => x.TreeNodeID).ToList());
                // A null result fails both checks below and reaches the last branch, which shows
                // an error with a null message.
                JsonResponse<List<DeviceMDLogGroupIOModel>> result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<DeviceMDLogGroupIOModel>>>(request);
                if (result?.IsSuccess == true)
                {
                    enBlocData = result.Data;
                    // A null or empty list leaves Model and ModelOriginal null. The form then
                    // renders an empty model.
                    if (enBlocData != null && enBlocData.Count > 0)
                    {
                        Model = changeEnBlocHelper.LoadDisplayModel<DeviceMDLogGroupIOModel>(enBlocData);
                        ModelOriginal = Model.DeepClone();
                    }
                }
                else if (result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // Before leaving the page, the loading panel callback is invoked with default
                    // arguments and the token is removed from local storage. forceLoad makes the
                    // browser do a full page load instead of in-app routing.
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { });
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation!.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { });
                    await PopupMessageBox.ShowError(request, result?.Message);
                }
            }

        }
        #region Box IDs Events
        /// <summary>
        /// A new location invalidates the lower levels, so building, floor and room are cleared.
        /// LocationID itself is set by the box's MyValueChanged callback.
        /// </summary>
        private void OnSelectedItemChangedHandler_Location(LocationSelectListItem value)
        {
            if (Model != null)
            {
                Model.BuildingID = null;
                Model.FloorID = null;
                Model.RoomID = null;
            }
        }
        /// <summary>
        /// Choosing a building pulls its LocationID up and clears the levels below it. For example,
        /// a building with LocationID 5 sets LocationID 5 and nulls FloorID and RoomID. Clearing
        /// the building keeps the location.
        /// </summary>
        private void OnSelectedItemChangedHandler_Building(BuildingSelectListItem value)
        {
            if (Model != null)
            {
                if (value != null)
                {
                    Model.LocationID = value?.LocationID;
                }
                Model.FloorID = null;
                Model.RoomID = null;
            }
        }
        /// <summary>
        /// A floor sets both parent levels from the item and clears only the room.
        /// </summary>
        private void OnSelectedItemChangedHandler_Floor(FloorSelectListItem value)
        {
            if (Model != null)
            {
                if (value != null)
                {
                    Model.LocationID = value?.LocationID;
                    Model.BuildingID = value?.BuildingID;
                }
                Model.RoomID = null;
            }
        }
        /// <summary>
        /// A room sets all three parents. No level sits below it, so nothing is cleared.
        /// </summary>
        private void OnSelectedItemChangedHandler_Room(RoomSelectListItem value)
        {
            if (Model != null)
            {
                if (value != null)
                {
                    Model.LocationID = value?.LocationID;
                    Model.BuildingID = value?.BuildingID;
                    Model.FloorID = value?.FloorID;
                }
            }
        }
        #endregion
        /// <summary>
        /// Lock state for the location and department boxes, recomputed only when the employee
        /// selection changes.
        /// </summary>
        public bool IsReadOnlySubLists { get; set; }
        private void OnSelectedItemChangedHandler_Employee(EmployeeSelectListItem value)
        {
            if (Model != null)
            {
                // With IsReadOnly false, selecting an employee locks the sub-lists and clearing
                // the employee unlocks them. With IsReadOnly true, they stay locked.
                IsReadOnlySubLists = (IsReadOnly || value != null);
                if (value != null)
                {
                    // The employee's placement and department are copied in, so the locked boxes
                    // show values derived from the employee.
                    Model.LocationID = value?.LocationID;
                    Model.BuildingID = value?.BuildingID;
                    Model.FloorID = value?.FloorID;
                    Model.RoomID = value?.RoomID;
                    Model.DepartmentID = value?.DepartmentID;
                }
            }
        }
        /// <summary>
        /// Restores a fresh clone rather than the baseline itself, so later edits cannot alter
        /// ModelOriginal.
        /// </summary>
        public void Cancel_Click()
        {
            Model = ModelOriginal.DeepClone();
        }
        /// <summary>
        /// Returns None when the user cancels the movement dialog. Otherwise it returns SendToAPI's
        /// result.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            TreeMovementReasonResponseSet trnMvRsSet = null;
            // The dialog is needed only when one of the six assignment IDs differs from the
            // baseline. For example, a change to DepartmentID alone still triggers it.
            if ((ModelOriginal?.LocationID != Model?.LocationID) || (ModelOriginal?.BuildingID != Model?.BuildingID)
                || (ModelOriginal?.FloorID != Model?.FloorID) || (ModelOriginal?.RoomID != Model?.RoomID)
                || (ModelOriginal?.DepartmentID != Model?.DepartmentID) || ModelOriginal?.EmployeeID != Model?.EmployeeID)
            {
                // The popup reference exists only after the first render. While it is null, or
                // when nothing changed, trnMvRsSet stays null and the save goes ahead without a
                // reason.
                if (treeMovementReasonPopup != null)
                {
                    trnMvRsSet = await treeMovementReasonPopup.ShowPopup();
                }
            }
            if (trnMvRsSet == null || trnMvRsSet.CanMoveTarget)
            {
                // A reason is copied only when the dialog returned one. Otherwise any earlier
                // value in DeviceMDLogGroupUpdateInfo is kept.
                if (trnMvRsSet != null && trnMvRsSet.MovementReason != null)
                {
                    DeviceMDLogGroupUpdateInfo.TreeNodeHistoryDescription = trnMvRsSet.MovementReason;
                }
                return await SendToAPI();
            }
            return TypeOfStoreResult.None;
        }
        TreeMovementReasonPopup treeMovementReasonPopup;
        /// <summary>
        /// Returns None when Model is null or either call fails, NoChanges when no property differs
        /// from the baseline, and Stored only when both the store call and the tree update succeed.
        /// </summary>
        private async Task<TypeOfStoreResult> SendToAPI()
        {
            TypeOfStoreResult res = TypeOfStoreResult.None;
            if (Model == null)
            {
                return res;
            }
            if (!DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal))
            {
                return TypeOfStoreResult.NoChanges;
            }
            // Must run before the PUT, because enBlocData itself is the body and only now carries
            // the edited values.
            changeEnBlocHelper.SaveDisplayModelToDBModels<DeviceMDLogGroupIOModel>(enBlocData, Model);
            var client = await apiHttpClient.GetAuthenticatedClient();
            var request = client.PutAsJsonAsync($"DeviceMDLogGroup/StoreEnBloc", enBlocData);
            var httpresponse = apiHttpClient.GetFromJsonAsync<JsonResponse<List<int>>>(request);
            JsonResponse<List<int>> result = await httpresponse;

            if ((result != null) && result?.IsSuccess == true)
            {
                // A null Data counts as an empty list. In that case no tree update is sent and the
                // result stays None even though the store succeeded.
                List<int> ids = result.Data ?? new List<int>();
                if (ids != null && ids.Count > 0)
                {
                    // The second call applies the edited Model and the movement reason to the log
                    // groups whose IDs the store call returned.
                    var updateEntryMDLogAllocationInfo = new UpdateEnBlocTreeModel()
                    {
                        DeviceMDLogGroupIDs = ids,
                        TargetModel = Model,
                        TreeNodeHistoryDescription = DeviceMDLogGroupUpdateInfo.TreeNodeHistoryDescription
                    };
                    var updateEntryMDLogAllocationResult = client.PutAsJsonAsync($"DeviceMDLogGroup/UpdateEnBlocTree", updateEntryMDLogAllocationInfo);
                    JsonResponse jsonResultUpdate = await apiHttpClient.GetFromJsonAsync<JsonResponse>(updateEntryMDLogAllocationResult);
                    if (jsonResultUpdate?.IsSuccess == true)
                    {
                        res = TypeOfStoreResult.Stored;
                    }
                    else if (jsonResultUpdate != null && jsonResultUpdate.ErrorCode == 620)
                    {
                        await PopupMessageBox.Show("Asset.Desk WEB", ADLifecycleRESX.SP_Not_Succeed, DRARIRAPopupMessageBox.ButtonOk);
                        Model = ModelOriginal == null ? new DeviceMDLogGroupIOModel() : ModelOriginal.DeepClone();
                        StateHasChanged();
                    }
                    else if (jsonResultUpdate != null && jsonResultUpdate.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation!.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                    {
                        // The tree update task is passed so the error box refers to the failed
                        // request.
                        await PopupMessageBox.ShowError(updateEntryMDLogAllocationResult, jsonResultUpdate?.Message);
                    }
                }
            }
            else if (result != null && result.ErrorCode == 620)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", ADLifecycleRESX.SP_Not_Succeed, DRARIRAPopupMessageBox.ButtonOk);
                Model = ModelOriginal == null ? new DeviceMDLogGroupIOModel() : ModelOriginal.DeepClone();
                StateHasChanged();
            }
            else if (result != null && result.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation!.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await PopupMessageBox.ShowError(request, result?.Message);
            }
            return res;
        }
        /// <summary>
        /// Lets a caller set the responsible employee on the merged record. It does nothing before
        /// Model exists, and no box in this form shows the value.
        /// </summary>
        public void SetResponsibleID(int? responsibleEmployeeID)
        {
            if (Model != null)
            {
                Model.ResponsibleEmployeeID = responsibleEmployeeID;
            }
        }
        /// <summary>
        /// Sequence numbers are fixed literals per source position, which Blazor's diffing relies
        /// on to match elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (LogGroupHistoryInfo == null)
            {
                LogGroupHistoryInfo = new LogGroupHistoryIOModel();
            }
            // The binding lambdas and MyValue arguments below read Model's properties, so a
            // placeholder is needed before data has loaded.
            if (Model == null)
            {
                Model = new DeviceMDLogGroupIOModel();
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-enblocModalHeight px-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "grid content-start h-enblocModalInnerHeight p-8");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(6, ADLifecycleRESX.TreeAllocation);
            builder.CloseElement();

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "grid grid-cols-[13rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(9, "style", "overflow:hidden");

            // Employee
            builder.OpenElement(10, "label");
            builder.AddAttribute(11, "class", "font-medium my-auto");
            builder.AddAttribute(12, "for", "asset-employee");
            builder.AddContent(13, ADLifecycleRESX.Employee);
            builder.AddContent(14, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRAComboBoxEmployee>(15);
            // ValueExpression, MyValue and MyValueChanged form a manual two-way binding to
            // Model.EmployeeID. MySelectedItemChanged passes the whole selected item so the
            // handler can copy the employee's placement.
            builder.AddComponentParameter(16, "ValueExpression", (Expression<Func<int?>>)(() => Model.EmployeeID));
            // Only the Employee box uses IsReadOnly directly, because it decides the lock on the
            // boxes below.
            builder.AddComponentParameter(17, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(18, "MySelectedItemChanged", EventCallback.Factory.Create<EmployeeSelectListItem>(this, OnSelectedItemChangedHandler_Employee));
            builder.AddComponentParameter(19, "MyValue", Model.EmployeeID);
            builder.AddComponentParameter(20, "MyValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.EmployeeID = value));
            builder.CloseComponent();

            // Location
            builder.OpenElement(21, "label");
            builder.AddAttribute(22, "class", "font-medium my-auto");
            builder.AddAttribute(23, "for", "asset-location");
            builder.AddContent(24, ADLifecycleRESX.Location);
            builder.AddContent(25, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRAComboBoxLocation>(26);
            builder.AddComponentParameter(27, "ValueExpression", (Expression<Func<int?>>)(() => Model.LocationID));
            builder.AddComponentParameter(28, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(29, "MySelectedItemChanged", EventCallback.Factory.Create<LocationSelectListItem>(this, OnSelectedItemChangedHandler_Location));
            builder.AddComponentParameter(30, "MyValue", Model.LocationID);
            builder.AddComponentParameter(31, "MyValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.LocationID = value));
            builder.CloseComponent();

            // Building
            builder.OpenElement(32, "label");
            builder.AddAttribute(33, "class", "font-medium my-auto");
            builder.AddAttribute(34, "for", "asset-building");
            builder.AddContent(35, ADLifecycleRESX.Building);
            builder.AddContent(36, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRAComboBoxBuilding>(37);
            builder.AddComponentParameter(38, "ValueExpression", (Expression<Func<int?>>)(() => Model.BuildingID));
            // The current LocationID is passed as a parameter, so the box gets a new value
            // whenever the location changes.
            builder.AddComponentParameter(39, "LocationID", Model.LocationID);
            builder.AddComponentParameter(40, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(41, "MySelectedItemChanged", EventCallback.Factory.Create<BuildingSelectListItem>(this, OnSelectedItemChangedHandler_Building));
            builder.AddComponentParameter(42, "MyValue", Model.BuildingID);
            builder.AddComponentParameter(43, "MyValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.BuildingID = value));
            builder.CloseComponent();

            // Floor
            builder.OpenElement(44, "label");
            builder.AddAttribute(45, "class", "font-medium my-auto");
            builder.AddAttribute(46, "for", "asset-floor");
            builder.AddContent(47, ADLifecycleRESX.Floor);
            builder.AddContent(48, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRAComboBoxFloor>(49);
            builder.AddComponentParameter(50, "ValueExpression", (Expression<Func<int?>>)(() => Model.FloorID));
            // Floor receives both parent IDs, and Room below receives all three, following the
            // same pattern.
            builder.AddComponentParameter(51, "LocationID", Model.LocationID);
            builder.AddComponentParameter(52, "BuildingID", Model.BuildingID);
            builder.AddComponentParameter(53, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(54, "MySelectedItemChanged", EventCallback.Factory.Create<FloorSelectListItem>(this, OnSelectedItemChangedHandler_Floor));
            builder.AddComponentParameter(55, "MyValue", Model.FloorID);
            builder.AddComponentParameter(56, "MyValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.FloorID = value));
            builder.CloseComponent();

            // Room
            builder.OpenElement(57, "label");
            builder.AddAttribute(58, "class", "font-medium my-auto");
            builder.AddAttribute(59, "for", "asset-room");
            builder.AddContent(60, ADLifecycleRESX.Room);
            builder.AddContent(61, ":");
            builder.CloseElement();
            builder.OpenComponent<DRARIRAComboBoxRoom>(62);
            builder.AddComponentParameter(63, "ValueExpression", (Expression<Func<int?>>)(() => Model.RoomID));
            builder.AddComponentParameter(64, "LocationID", Model.LocationID);
            builder.AddComponentParameter(65, "BuildingID", Model.BuildingID);
            builder.AddComponentParameter(66, "FloorID", Model.FloorID);
            builder.AddComponentParameter(67, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(68, "MySelectedItemChanged", EventCallback.Factory.Create<RoomSelectListItem>(this, OnSelectedItemChangedHandler_Room));
            builder.AddComponentParameter(69, "MyValue", Model.RoomID);
            builder.AddComponentParameter(70, "MyValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.RoomID = value));
            builder.CloseComponent();

            // Department
            builder.OpenElement(71, "label");
            builder.AddAttribute(72, "class", "font-medium my-auto");
            builder.AddAttribute(73, "for", "asset-department");
            builder.AddContent(74, ADLifecycleRESX.Department);
            builder.AddContent(75, ":");
            builder.CloseElement();
            // Department uses the standard Value/ValueChanged names and has no selected-item
            // handler, so choosing a department changes no other field.
            builder.OpenComponent<DRARIRAComboBoxDepartment>(76);
            builder.AddComponentParameter(77, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(78, "Value", Model.DepartmentID);
            builder.AddComponentParameter(79, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.DepartmentID = value));
            builder.AddComponentParameter(80, "ValueExpression", (Expression<Func<int?>>)(() => Model.DepartmentID));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The popup is rendered outside the form containers. Its reference is captured after
            // rendering, which is why Store checks treeMovementReasonPopup for null.
            builder.OpenComponent<TreeMovementReasonPopup>(81);
            builder.AddComponentReferenceCapture(82, popup => treeMovementReasonPopup = (TreeMovementReasonPopup)popup);
            builder.CloseComponent();
        }
    }
}
