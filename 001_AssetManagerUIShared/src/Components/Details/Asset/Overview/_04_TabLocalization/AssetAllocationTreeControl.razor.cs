/*
 * A Blazor component that shows and edits where a record tied to a tree node is placed: its
 * employee, location, building, floor, room and department. OnParametersSetAsync loads the record
 * by tree node id once per NodeDetailInfo, using its LstNotReload list as a loaded marker. It
 * keeps a deep-cloned original that Cancel restores from and Store compares against. The parent
 * drives editing through the public Edit, Cancel and Store methods. The combo box handlers keep
 * the hierarchy consistent: picking a higher level clears lower ones, picking a lower level fills
 * in its parents, and picking an employee fills every level and locks the lower lists.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Tree.MovementReason;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._04_TabLocalization
{
    public class AssetAllocationTreeControl : ComponentBase
    {
        #region Services

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion

        #region isReadOnly

        /// <summary>
        /// IsReadOnly controls only the employee combo. IsReadOnlySubLists controls the location,
        /// building, floor, room and department combos. Both start true, so the form stays
        /// read-only until Edit is called.
        /// </summary>
        private bool IsReadOnly { get; set; } = true;
        /// <summary>
        /// The lower lists are also kept read-only while an employee is set, because the employee's
        /// own placement supplies their values.
        /// </summary>
        private bool IsReadOnlySubLists { get; set; } = true;

        #endregion

        /// <summary>
        /// Captured by the reference capture at the end of BuildRenderTree, so it is null until the
        /// first render. Store skips the movement-reason popup while it is null.
        /// </summary>
        private TreeMovementReasonPopup treeMovementReasonPopup;

        #region NodeDetailInfo

        /// <summary>
        /// Its LstNotReload list is shared with other components. If the list contains this type's
        /// name, the data for the current node has already been loaded.
        /// </summary>
        [Parameter]
        public NodeDetailData NodeDetailInfo { get; set; }

        #endregion

        #region Popup

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        #endregion

        #region model for update
        /// <summary>
        /// The payload for the second PUT in Store. One instance is kept for the component's
        /// lifetime and reused on every Store call.
        /// </summary>
        private DeviceMDLogGroupUpdateModel DeviceMDLogGroupUpdateInfo { get; set; } = new DeviceMDLogGroupUpdateModel();
        #endregion

        #region model

        /// <summary>
        /// The working copy bound to the combo boxes. BuildRenderTree replaces a null value with an
        /// empty model before rendering.
        /// </summary>
        private DeviceMDLogGroupIOModel DeviceMDLogGroupInfo { get; set; }
        #endregion

        #region model

        /// <summary>
        /// A deep-cloned snapshot of the last loaded data. Cancel restores from it, Store uses it
        /// to detect changes, and the updateTree request sends it as the fallback state.
        /// </summary>
        private DeviceMDLogGroupIOModel DeviceMDLogGroupOriginalInfo { get; set; }

        #endregion

        #region Authorization

        /// <summary>
        /// A cascaded list of right ids. If it is null, CheckRights turns editing off.
        /// </summary>
        [CascadingParameter] private List<int> RightsList { get; set; } = new List<int>();
        /// <summary>
        /// Stays true until CheckRights runs during the first load.
        /// </summary>
        private bool Right_Editable { get; set; } = true;

        #endregion


        /// <summary>
        /// Removes this type's name from LstNotReload so that a newly created instance always loads
        /// on its first parameter set, even if an earlier instance marked the node as loaded.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name))
            {
                NodeDetailInfo.LstNotReload.Remove(GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        /// <summary>
        /// The name is added before any await. Later parameter sets, such as parent re-renders,
        /// then skip the fetch and do not replace the working copy with server data. Loading
        /// happens only when NodeDetailInfo is present and the name is absent.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (NodeDetailInfo != null)
            {
                if (!NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                {
                    NodeDetailInfo.LstNotReload.Add(GetType().Name);

                    // autorizace
                    await CheckRights();

                    // Every load resets the form to read-only, so an edit session never survives a
                    // reload.
                    IsReadOnly = true;
                    IsReadOnlySubLists = true;

                    // Snapshots the current working copy before the request. If the request fails,
                    // this snapshot stays as the original.
                    DeviceMDLogGroupOriginalInfo = DataHelper.DeepClone(DeviceMDLogGroupInfo);

                    var client = await apiHttpClient.GetAuthenticatedClient();
                    // The request task is not awaited here. It is passed to the helper that awaits
                    // and deserializes it, and on failure it is passed to ShowError.
                    var response = client.GetAsync($"DeviceMDLogGroup/GetByTreeNodeId/{NodeDetailInfo.TreeNodeID}");
                    var responseSet = await apiHttpClient.GetFromJsonAsync<JsonResponse<DeviceMDLogGroupIOModel>>(response);

                    if (responseSet?.IsSuccess == true)
                    {
                        // A successful response with no Data becomes an empty model, so the form
                        // still renders blank fields rather than null.
                        DeviceMDLogGroupInfo = responseSet?.Data == null ? new DeviceMDLogGroupIOModel() : responseSet.Data;
                        DeviceMDLogGroupOriginalInfo = DeviceMDLogGroupInfo == null ? null : DataHelper.DeepClone(DeviceMDLogGroupInfo);

                        // InvokeAsync is used so the re-render is dispatched through the
                        // renderer's synchronization context after the awaited calls.
                        await InvokeAsync(StateHasChanged);
                    }
                    else if (responseSet != null && responseSet.ErrorCode == 401)
                    {
                        // On 401, the stored access token is removed and a forced full reload goes
                        // to the login redirect.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        // Covers every other failure, including a null deserialized response.
                        await PopupMessageBox.ShowError(response, responseSet?.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Changing location clears building, floor and room even when the new value is null. The
        /// LocationID itself is written by the MyValueChanged callback, not here.
        /// </summary>
        private void OnSelectedItemChangedHandler_Location(LocationSelectListItem value)
        {
            if (DeviceMDLogGroupInfo != null)
            {
                DeviceMDLogGroupInfo.BuildingID = null;
                DeviceMDLogGroupInfo.FloorID = null;
                DeviceMDLogGroupInfo.RoomID = null;
            }
        }
        /// <summary>
        /// Picking a building sets its parent location and clears floor and room. For example, a
        /// building under location 5 sets LocationID to 5 and FloorID and RoomID to null. A null
        /// value only clears the lower levels.
        /// </summary>
        private void OnSelectedItemChangedHandler_Building(BuildingSelectListItem value)
        {
            if (DeviceMDLogGroupInfo != null)
            {
                if (value != null)
                {
                    DeviceMDLogGroupInfo.LocationID = value?.LocationID;
                }

                DeviceMDLogGroupInfo.FloorID = null;
                DeviceMDLogGroupInfo.RoomID = null;
            }
        }
        /// <summary>
        /// Picking a floor sets both parents and clears only the room. A null value just clears the
        /// room.
        /// </summary>
        private void OnSelectedItemChangedHandler_Floor(FloorSelectListItem value)
        {
            if (DeviceMDLogGroupInfo != null)
            {
                if (value != null)
                {
                    DeviceMDLogGroupInfo.LocationID = value?.LocationID;
                    DeviceMDLogGroupInfo.BuildingID = value?.BuildingID;
                }

                DeviceMDLogGroupInfo.RoomID = null;
            }
        }
        /// <summary>
        /// Picking a room fills all three parent levels. A null value leaves everything unchanged.
        /// </summary>
        private void OnSelectedItemChangedHandler_Room(RoomSelectListItem value)
        {
            if (DeviceMDLogGroupInfo != null && value != null)
            {
                DeviceMDLogGroupInfo.LocationID = value?.LocationID;
                DeviceMDLogGroupInfo.BuildingID = value?.BuildingID;
                DeviceMDLogGroupInfo.FloorID = value?.FloorID;
            }
        }
        /// <summary>
        /// For example, while editing (IsReadOnly false), choosing an employee sets
        /// IsReadOnlySubLists to true and copies the employee's location, building, floor, room and
        /// department. Clearing the employee unlocks the lists again but keeps the ids already
        /// copied.
        /// </summary>
        private void OnSelectedItemChangedHandler_Employee(EmployeeSelectListItem value)
        {
            if (DeviceMDLogGroupInfo != null)
            {
                IsReadOnlySubLists = IsReadOnly || value != null;

                if (value != null)
                {
                    DeviceMDLogGroupInfo.LocationID = value?.LocationID;
                    DeviceMDLogGroupInfo.BuildingID = value?.BuildingID;
                    DeviceMDLogGroupInfo.FloorID = value?.FloorID;
                    DeviceMDLogGroupInfo.RoomID = value?.RoomID;
                    DeviceMDLogGroupInfo.DepartmentID = value?.DepartmentID;
                }
            }
        }

        /// <summary>
        /// Only turns editing on when CheckRights allowed it. The lower lists become editable only
        /// if there is no EmployeeID, which matches the rule in the employee handler.
        /// </summary>
        public void Edit()
        {
            IsReadOnly = !Right_Editable;
            IsReadOnlySubLists = IsReadOnly ? true : DeviceMDLogGroupInfo?.EmployeeID == null ? false : true;
        }

        /// <summary>
        /// Restores the working copy from the snapshot, discarding all combo changes made since the
        /// last load.
        /// </summary>
        public void Cancel()
        {
            IsReadOnly = true;
            IsReadOnlySubLists = true;

            DeviceMDLogGroupInfo = DataHelper.DeepClone(DeviceMDLogGroupOriginalInfo);
        }

        /// <summary>
        /// Returns NoChange when nothing differs from the snapshot and SuccessWithNavigate when
        /// both PUTs succeed. It returns Error in every other case: a null working copy, a refused
        /// movement popup, a failed first PUT, or a failed second PUT.
        /// </summary>
        public async Task<TypeOfStoreResult> Store(bool navigateOnStore = true)
        {
            if (DeviceMDLogGroupInfo != null)
            {
                if (DataIsChangedHelper.HasPropItemChanged(DeviceMDLogGroupInfo, DeviceMDLogGroupOriginalInfo))
                {
                    TreeMovementReasonResponseSet treeMovementReasonResponse = null;
                    // The popup is awaited, so Store blocks until the user answers it.
                    if (treeMovementReasonPopup != null)
                    {
                        var doNothingTreeMovementReasonClose = await treeMovementReasonPopup.ShowPopup();
                        treeMovementReasonResponse = doNothingTreeMovementReasonClose;
                    }

                    // Saving goes ahead when there is no popup response or the response allows the
                    // move. Otherwise control falls through and Error is returned.
                    if (treeMovementReasonResponse == null || treeMovementReasonResponse.CanMoveTarget)
                    {
                        if (treeMovementReasonResponse != null && treeMovementReasonResponse.MovementReason != null)
                        {
                            DeviceMDLogGroupUpdateInfo.TreeNodeHistoryDescription = treeMovementReasonResponse.MovementReason;
                        }

                        // client
                        var client = await apiHttpClient.GetAuthenticatedClient();

                        // zakladni zapsani neautomatickych popisnych dat
                        var response = client.PutAsJsonAsync("DeviceMDLogGroup", DeviceMDLogGroupInfo);
                        // The first PUT stores the edited placement fields as they are.
                        var store = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
                        if (store?.IsSuccess == true)
                        {
                            // automaticky zmena popisnych dat v návaznosti na nove umisteni
                            DeviceMDLogGroupUpdateInfo.DeviceMDLogGroupID = DeviceMDLogGroupInfo.DeviceMDLogGroupID;
                            // The second PUT sends the record id and the snapshot (or an empty
                            // model if there is none) along with any movement reason set above.
                            DeviceMDLogGroupUpdateInfo.DeviceMDLogGroupOriginalInfoOnFailed = DeviceMDLogGroupOriginalInfo == null ? new DeviceMDLogGroupIOModel() : DeviceMDLogGroupOriginalInfo;
                            response = client.PutAsJsonAsync($"DeviceMDLogGroup/updateTree", DeviceMDLogGroupUpdateInfo);
                            store = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

                            // vysledek
                            var typeOfStoreResult = TypeOfStoreResult.Error;
                            if (store?.IsSuccess == true)
                            {
                                if (navigateOnStore)
                                {
                                    // Forces a full reload of the node's page, which also creates
                                    // fresh component instances that will reload the data.
                                    Navigation.NavigateTo($"/{NodeDetailInfo?.TreeNodeID}", true);
                                }
                                typeOfStoreResult = TypeOfStoreResult.SuccessWithNavigate;
                            }
                            else if (store != null && store.ErrorCode == 620)
                            {
                                // For error code 620, the user is shown a message and the working
                                // copy is reset to the snapshot, so the form shows the state from
                                // before the edit.
                                await PopupMessageBox.Show("Asset.Desk WEB", Resources.LocalizationDetailRESX.SP_Not_Succeed, DRARIRAPopupMessageBox.ButtonOk);
                                DeviceMDLogGroupInfo = DeviceMDLogGroupOriginalInfo == null ? new DeviceMDLogGroupIOModel() : DataHelper.DeepClone(DeviceMDLogGroupOriginalInfo);
                                StateHasChanged();
                            }
                            else if (store != null && store.ErrorCode == 401)
                            {
                                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                                Navigation.NavigateTo("/redirectToLogin", true);
                            }
                            else
                            {
                                await PopupMessageBox.ShowError(response, store?.Message);
                            }
                            // obecne chovani

                            IsReadOnly = true;
                            IsReadOnlySubLists = true;

                            return typeOfStoreResult;
                        }
                    }
                }
                else
                {
                    IsReadOnly = true;
                    IsReadOnlySubLists = true;

                    return TypeOfStoreResult.NoChange;
                }
            }
            return TypeOfStoreResult.Error;
        }

        /// <summary>
        /// Editing requires the MultidimensionalLog right. On top of that, if the node carries an
        /// ObjectRight, it must equal Administrator. For example, rights that include
        /// MultidimensionalLog with ObjectRight null allow editing, but the same rights with a
        /// non-administrator ObjectRight do not.
        /// </summary>
        private Task CheckRights()
        {
            if (RightsList == null)
            {
                Right_Editable = false;
                return Task.CompletedTask;
            }

            Right_Editable = RightsList.Contains((int)RightSelectName.MultidimensionalLog) && (NodeDetailInfo == null || !NodeDetailInfo.ObjectRight.HasValue ? true : NodeDetailInfo.ObjectRight == (int)DRARIRARightAccessType.Administrator);

            return Task.CompletedTask;
        }

        /// <summary>
        /// A hand-written render tree with fixed sequence numbers 0 to 79, which the renderer uses
        /// to diff frames between renders. Each field is a label followed by a combo box. Each
        /// MyValueChanged lambda writes the chosen id back into the working copy.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (DeviceMDLogGroupInfo == null)
            {
                DeviceMDLogGroupInfo = new DeviceMDLogGroupIOModel();
            }

            // employee
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", "asset-employee");
            builder.AddContent(3, Resources.LocalizationDetailRESX.Employee);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n");
            // Only this combo follows IsReadOnly directly. All the combos after it follow
            // IsReadOnlySubLists.
            builder.OpenComponent<DRARIRAComboBoxEmployee>(6);
            builder.AddComponentParameter(7, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(8, "MySelectedItemChanged", EventCallback.Factory.Create<EmployeeSelectListItem>(this, OnSelectedItemChangedHandler_Employee));
            builder.AddComponentParameter(9, "MyValue", DeviceMDLogGroupInfo.EmployeeID);
            builder.AddComponentParameter(10, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => DeviceMDLogGroupInfo.EmployeeID = value));
            builder.CloseComponent();
            builder.AddMarkupContent(11, "\r\n\r\n");

            // location
            builder.OpenElement(12, "label");
            builder.AddAttribute(13, "class", "font-medium my-auto");
            builder.AddAttribute(14, "for", "asset-location");
            builder.AddContent(15, Resources.LocalizationDetailRESX.Location);
            builder.AddContent(16, ":");
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n");
            builder.OpenComponent<DRARIRAComboBoxLocation>(18);
            builder.AddComponentParameter(19, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(20, "MySelectedItemChanged", EventCallback.Factory.Create<LocationSelectListItem>(this, OnSelectedItemChangedHandler_Location));
            builder.AddComponentParameter(21, "MyValue", DeviceMDLogGroupInfo.LocationID);
            builder.AddComponentParameter(22, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => DeviceMDLogGroupInfo.LocationID = value));
            builder.CloseComponent();
            builder.AddMarkupContent(23, "\r\n\r\n");

            // building
            builder.OpenElement(24, "label");
            builder.AddAttribute(25, "class", "font-medium my-auto");
            builder.AddAttribute(26, "for", "asset-building");
            builder.AddContent(27, Resources.LocalizationDetailRESX.Building);
            builder.AddContent(28, ":");
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n");
            builder.OpenComponent<DRARIRAComboBoxBuilding>(30);
            // Building, floor and room combos receive the currently selected higher-level ids
            // along with their own value.
            builder.AddComponentParameter(31, "LocationID", DeviceMDLogGroupInfo.LocationID);
            builder.AddComponentParameter(32, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(33, "MySelectedItemChanged", EventCallback.Factory.Create<BuildingSelectListItem>(this, OnSelectedItemChangedHandler_Building));
            builder.AddComponentParameter(34, "MyValue", DeviceMDLogGroupInfo.BuildingID);
            builder.AddComponentParameter(35, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => DeviceMDLogGroupInfo.BuildingID = value));
            builder.CloseComponent();
            builder.AddMarkupContent(36, "\r\n\r\n");

            // floor
            builder.OpenElement(37, "label");
            builder.AddAttribute(38, "class", "font-medium my-auto");
            builder.AddAttribute(39, "for", "asset-floor");
            builder.AddContent(40, Resources.LocalizationDetailRESX.Floor);
            builder.AddContent(41, ":");
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n");
            builder.OpenComponent<DRARIRAComboBoxFloor>(43);
            builder.AddComponentParameter(44, "LocationID", DeviceMDLogGroupInfo.LocationID);
            builder.AddComponentParameter(45, "BuildingID", DeviceMDLogGroupInfo.BuildingID);
            builder.AddComponentParameter(46, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(47, "MySelectedItemChanged", EventCallback.Factory.Create<FloorSelectListItem>(this, OnSelectedItemChangedHandler_Floor));
            builder.AddComponentParameter(48, "MyValue", DeviceMDLogGroupInfo.FloorID);
            builder.AddComponentParameter(49, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => DeviceMDLogGroupInfo.FloorID = value));
            builder.CloseComponent();
            builder.AddMarkupContent(50, "\r\n\r\n");

            // room
            builder.OpenElement(51, "label");
            builder.AddAttribute(52, "class", "font-medium my-auto");
            builder.AddAttribute(53, "for", "asset-room");
            builder.AddContent(54, Resources.LocalizationDetailRESX.Room);
            builder.AddContent(55, ":");
            builder.CloseElement();
            builder.AddMarkupContent(56, "\r\n");
            builder.OpenComponent<DRARIRAComboBoxRoom>(57);
            builder.AddComponentParameter(58, "LocationID", DeviceMDLogGroupInfo.LocationID);
            builder.AddComponentParameter(59, "BuildingID", DeviceMDLogGroupInfo.BuildingID);
            builder.AddComponentParameter(60, "FloorID", DeviceMDLogGroupInfo.FloorID);
            builder.AddComponentParameter(61, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(62, "MySelectedItemChanged", EventCallback.Factory.Create<RoomSelectListItem>(this, OnSelectedItemChangedHandler_Room));
            builder.AddComponentParameter(63, "MyValue", DeviceMDLogGroupInfo.RoomID);
            builder.AddComponentParameter(64, "MyValueChanged", EventCallback.Factory.Create<int?>(this, value => DeviceMDLogGroupInfo.RoomID = value));
            builder.CloseComponent();
            builder.AddMarkupContent(65, "\r\n\r\n");

            // department
            builder.OpenElement(66, "label");
            builder.AddAttribute(67, "class", "font-medium my-auto");
            builder.AddAttribute(68, "for", "asset-department");
            builder.AddContent(69, Resources.LocalizationDetailRESX.Department);
            builder.AddContent(70, ":");
            builder.CloseElement();
            builder.AddMarkupContent(71, "\r\n");
            // Unlike the other combos, the department combo uses the Value, ValueChanged and
            // ValueExpression triple, the same shape that @bind-Value produces.
            builder.OpenComponent<DRARIRAComboBoxDepartment>(72);
            builder.AddComponentParameter(73, "ReadOnly", IsReadOnlySubLists);
            builder.AddComponentParameter(74, "Value", DeviceMDLogGroupInfo.DepartmentID);
            builder.AddComponentParameter(75, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => DeviceMDLogGroupInfo.DepartmentID = value));
            // ValueExpression identifies the bound property for components that need an expression
            // for the field.
            builder.AddComponentParameter(76, "ValueExpression", (Expression<Func<int?>>)(() => DeviceMDLogGroupInfo.DepartmentID));
            builder.CloseComponent();
            builder.AddMarkupContent(77, "\r\n\r\n");

            // movement reason
            builder.OpenComponent<TreeMovementReasonPopup>(78);
            // Stores the rendered popup instance so that Store can call ShowPopup on it later.
            builder.AddComponentReferenceCapture(79, value => treeMovementReasonPopup = (TreeMovementReasonPopup)value);
            builder.CloseComponent();
        }
    }
}
