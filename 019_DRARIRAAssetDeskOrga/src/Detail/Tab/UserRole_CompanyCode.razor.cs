/*
 * Shows a tree of company codes with tri-state checkboxes for one user role, or for all roles of a
 * user admin record, and saves the changed assignments. OnParametersSetAsync builds the tree
 * through GenerateData and AddNodeTreeData, then loads the current assignments and the special
 * right behind the "Without" node. SetCurrentRoleCompanyCodes checks the matching nodes, and a
 * deep clone of the tree is kept as the snapshot for change detection. Checkbox clicks cascade
 * down through SetChildCheckState and up through SetParentCheckState. Store compares the checked
 * nodes with the loaded lists and sends separate updates for the special right and the company
 * code assignments, while Cancel compares the tree with the snapshot.
 */
#nullable disable
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public class UserRole_CompanyCode : ComponentBase, IFormDetail
    {
        public string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;
        protected string errorMessage;

        #region Inject
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        #endregion

        #region Data
        /// <summary>
        /// Holds the assignments as loaded. Store removes the entries that are still checked from a
        /// copy of it, so whatever is left in the copy becomes the delete list.
        /// </summary>
        private List<UserRoleToCompanyCodeIOModel> RoleCompanyCodesList = new List<UserRoleToCompanyCodeIOModel>();

        /// <summary>
        /// True when the special-right lookup returned at least one entry for the loaded roles; it
        /// checks the "Without" node on load and decides in Store whether that right is added or
        /// deleted.
        /// </summary>
        private bool SPECIALCompanyCodeWithout = false;

        /// <summary>
        /// Entries from the special-right lookup; Store takes their RightsToUserRoleID values from
        /// here to build the delete requests, matched per role.
        /// </summary>
        private List<RightsToUserRoleIOModel> specialRightToUserRoles = new List<RightsToUserRoleIOModel>();
        #endregion

        #region Param
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [Parameter]
        public bool HasRightOnAllCompanyCodes { get; set; }

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Parameter]
        public IEnumerable<UserRoleIOModel>? UserRoles { get; set; }

        /// <summary>
        /// Last UserRoles reference seen by OnParametersSetAsync; a different reference forces a
        /// reload even when this component is already marked as loaded.
        /// </summary>
        private IEnumerable<UserRoleIOModel>? UserRolesBefore { get; set; }
        private List<CompanyCodeTreeData>? TreeListData { get; set; }
        /// <summary>
        /// Deep-cloned snapshot of the tree taken after the assignments are applied; Store and
        /// Cancel compare TreeListData against it to detect edits.
        /// </summary>
        private List<CompanyCodeTreeData>? TreeListDataOriginal { get; set; }

        #endregion

        #region IFormDetail
        [CascadingParameter]
        List<int>? IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }
        #endregion IFormDetail

        #region Parameter

        /// <summary>
        /// IsSystemRole: true if are the role as special system roles for manage the DRARIRA.AssetDesk etc
        /// </summary>
        [Parameter]
        public bool IsSystemRole { get; set; }

        #endregion

        #region Layout
        /// <summary>
        /// Renders one read-only text column whose cell template draws a checkbox next to the node
        /// text; the tree is linked through NodeID and ParentNodeID as built by AddNodeTreeData,
        /// and all nodes start expanded.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: calc(100vh - 40rem) !important; overflow: auto");
            builder.OpenComponent<DxTreeList>(2);
            builder.AddComponentParameter(3, "Data", TreeListData);
            builder.AddComponentParameter(4, "KeyFieldName", "NodeID");
            builder.AddComponentParameter(5, "ParentKeyFieldName", "ParentNodeID");
            builder.AddComponentParameter(6, "AutoExpandAllNodes", true);
            builder.AddComponentParameter(7, "FilterMenuButtonDisplayMode", TreeListFilterMenuButtonDisplayMode.Never);
            builder.AddComponentParameter(8, "VirtualScrollingEnabled", true);
            builder.AddComponentParameter(9, "ShowFilterRow", false);
            builder.AddComponentParameter(10, "HighlightRowOnHover", true);
            builder.AddComponentParameter(11, "ColumnResizeMode", TreeListColumnResizeMode.NextColumn);
            builder.AddComponentParameter(12, "TextWrapEnabled", false);
            builder.AddComponentParameter(13, "CssClass", "max-h-480");
            builder.AddAttribute(14, "Columns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<DxTreeListDataColumn>(15);
                columnsBuilder.AddComponentParameter(16, "FieldName", "NodeText");
                columnsBuilder.AddComponentParameter(17, "Caption", RightRESX.CompanyCode);
                columnsBuilder.AddComponentParameter(18, "ReadOnly", true);
                columnsBuilder.AddAttribute(19, "CellDisplayTemplate", (RenderFragment<TreeListDataColumnCellDisplayTemplateContext>)(context => cellBuilder =>
                {
                    cellBuilder.OpenElement(20, "div");
                    cellBuilder.AddAttribute(21, "class", "grid checkTemplate gap-x-3");
                    if (context.DataItem is CompanyCodeTreeData item)
                    {
                        bool? value = item.IsChecked;
                        cellBuilder.OpenElement(22, "div");
                        cellBuilder.AddAttribute(23, "class", "checkTemplateBox");
                        // The checkbox is bound to a local copy of IsChecked, so the model changes
                        // only through OnCheckedChanged, which writes the new state and cascades
                        // it to related nodes.
                        cellBuilder.OpenComponent<DxCheckBox<bool?>>(24);
                        // Clicks may yield the indeterminate state (null), but OnCheckedChanged
                        // ignores null values, so such a click does not change the model.
                        cellBuilder.AddComponentParameter(25, "AllowIndeterminateStateByClick", true);
                        cellBuilder.AddComponentParameter(26, "Checked", value);
                        cellBuilder.AddComponentParameter(27, "CheckedExpression", (Expression<Func<bool?>>)(() => value));
                        cellBuilder.AddComponentParameter(28, "CheckedChanged", EventCallback.Factory.Create<bool?>(this, (bool? e) => OnCheckedChanged(context, e)));
                        // System roles and user admin records show the assignments without
                        // allowing edits.
                        cellBuilder.AddComponentParameter(29, "ReadOnly", IsSystemRole || DetailDataInfo?.PKName == "UserAdminID");
                        cellBuilder.CloseComponent();
                        cellBuilder.CloseElement();
                        cellBuilder.OpenElement(31, "div");
                        cellBuilder.AddAttribute(32, "class", "checkTemplateText");
                        cellBuilder.AddContent(33, item.NodeText);
                        cellBuilder.CloseElement();
                    }
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            // Fixed style block emitted after the tree to set the header and action column widths.
            builder.AddMarkupContent(35, "<style>\r\n    .dxbl-grid-header, .dxbl-grid-action {\r\n        width: 7rem !important\r\n    }\r\n</style>");
        }
        #endregion

        #region Tree
        /// <summary>
        /// Removes this component's type name from the shared LstNotReload list so that the first
        /// OnParametersSetAsync is not skipped as "already loaded".
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            //Entferne 'this.GetType().Name' aus der Lst, damit das Control beim ersten OnParameterSetAsync geladen wird
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Loads the tree and the assignments, but only when DetailDataInfo and RightsList are both
        /// set. A reload happens if the UserRoles reference changed or the type name is not yet in
        /// LstNotReload; the name is then added so later parameter sets skip the work until
        /// UserRoles changes again. Any exception is logged to file and the component keeps its
        /// current state.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            try
            {
                //Das 'OnParametersSetAsync' wurde 2 mal aufgerufen. Das erste mal nach UserRoles geändert, das zweite mal nach DetailDataInfo geändert.
                //Es muss auf 'DetailDataInfo.LstNotReload' geprüft werden, ob es noch nicht geladen ist. 
                if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null)
                {
                    if (UserRoles != UserRolesBefore)
                    {
                        UserRolesBefore = UserRoles;
                    }
                    else if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                    {
                        return;
                    }

                    if (!DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                    {
                        DetailDataInfo.LstNotReload.Add(this.GetType().Name);
                    }

                    await CheckRights();

                    List<CompanyCodeTreeData>? treeListData = await GenerateData();

                    // An empty list instead of null keeps the render and the later steps free of
                    // null checks on the tree itself.
                    TreeListData = treeListData ?? new List<CompanyCodeTreeData>();

                    // A record without a primary key (for example a new one) gets only the
                    // unchecked tree; the method returns before the snapshot at the end is taken.
                    if (DetailDataInfo.PKID == null)
                    {
                        return;
                    }

                    var client = await apiHttpClient.GetAuthenticatedClient();

                    Task<HttpResponseMessage>? message = null;

                    List<long> RoleIDs = new List<long>();

                    // On a user admin record the IDs of all its roles are queried together;
                    // otherwise the record key itself is the single role ID.
                    if (DetailDataInfo.PKName == "UserAdminID")
                    {
                        RoleIDs = UserRoles?.Select(x => (long)x.UserRoleID).ToList() ?? new List<long>();
                    }
                    else
                    {
                        RoleIDs = new List<long>(1);
                        RoleIDs.Add(DetailDataInfo.PKID.GetValueOrDefault());
                    }

                    message = client.PutAsJsonAsync("UserRoleToCompanyCode/GetCompanyCodesListByRoleID", RoleIDs);
                    JsonResponse<List<UserRoleToCompanyCodeIOModel>>? res = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserRoleToCompanyCodeIOModel>>>(message);

                    // The special-right lookup is made only when the assignment list loaded
                    // successfully, so on failure SPECIALCompanyCodeWithout and
                    // specialRightToUserRoles keep their previous values.
                    if (res?.IsSuccess == true && res.Data != null)
                    {
                        RoleCompanyCodesList = res.Data ?? new List<UserRoleToCompanyCodeIOModel>();

                        message = client.PutAsJsonAsync("RightsToUserRole/CheckSpecialRightByRoleIds", RoleIDs);

                        JsonResponse<List<RightsToUserRoleIOModel>>? RightsToUserroleRes = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<RightsToUserRoleIOModel>>>(message);

                        if (RightsToUserroleRes?.IsSuccess == true)
                        {
                            // Example: one entry returned gives Count 1, so the flag is true; an
                            // empty list or null Data gives false.
                            SPECIALCompanyCodeWithout = RightsToUserroleRes.Data != null && RightsToUserroleRes?.Data?.Count > 0;

                            specialRightToUserRoles = RightsToUserroleRes?.Data ?? new List<RightsToUserRoleIOModel>();
                        }
                        else if (RightsToUserroleRes != null && RightsToUserroleRes.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            // On an Unauthorized answer the stored access token is removed and a
                            // forced navigation goes to the login redirect, the same handling used
                            // after every request in this class.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox.ShowError(message, RightsToUserroleRes?.Message);
                        }
                    }
                    else if (res != null && res.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(message, res?.Message);
                    }

                    // Marks the loaded assignments in the tree; this runs even after a failed
                    // lookup, in which case the previously held RoleCompanyCodesList is applied.
                    if (TreeListData != null && TreeListData.Count > 0)
                    {
                        SetCurrentRoleCompanyCodes(TreeListData);
                    }

                    // Taken after the checks are applied, so the snapshot holds the loaded state
                    // and only user edits count as changes.
                    TreeListDataOriginal = TreeListData.DeepClone<List<CompanyCodeTreeData>>() ?? new List<CompanyCodeTreeData>();
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Fetches all company codes and builds a flat tree: a root node, a "Without" node, then
        /// one child node per company code. On a failed request or an exception the result is an
        /// empty list, so the tab then shows no nodes.
        /// </summary>
        private async Task<List<CompanyCodeTreeData>> GenerateData()
        {
            try
            {
                var client = await apiHttpClient.GetAuthenticatedClient();

                List<CompanyCodeTreeData> TreeListData = new List<CompanyCodeTreeData>();

                Task<HttpResponseMessage>? message = client.GetAsync("CompanyCode/GetCompanyCodesList");

                JsonResponse<List<CompanyCodeListIOModel>>? res = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<CompanyCodeListIOModel>>>(message);

                if (res?.IsSuccess == true && res.Data != null)
                {
                    // Node IDs come from the list count, so the root gets NodeID 0 and the
                    // "Without" node NodeID 1 with CompanyCodeID 0; SetCurrentRoleCompanyCodes and
                    // Store find that node by exactly these values.
                    var rootNodeId = AddNodeTreeData(TreeListData, RightRESX.CompanyCodes);
                    AddNodeTreeData(TreeListData, RightRESX.Without, (0), rootNodeId);

                    foreach (var cp in res.Data)
                    {
                        // Company code nodes follow from NodeID 2 on, each with its CompanyCodeID
                        // and the text "code name"; the root has a null CompanyCodeID.
                        AddNodeTreeData(TreeListData, cp.CompanyCodeCode + " " + cp.CompanyCodeName, cp.CompanyCodeID, rootNodeId);
                    }
                }
                else if (res != null && res.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(message, res?.Message);
                }

                return TreeListData;
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
            return new List<CompanyCodeTreeData>();
        }

        /// <summary>
        /// Checks every node whose CompanyCodeID matches a loaded assignment, then the "Without"
        /// node if the special right is present, and updates the ancestors after each check.
        /// Example: with codes A and B under the root and only A assigned, A becomes true and the
        /// root becomes null (indeterminate), because the "Without" node and B are false.
        /// </summary>
        private void SetCurrentRoleCompanyCodes(List<CompanyCodeTreeData>? companyCodes)
        {
            try
            {
                foreach (var companyCode in RoleCompanyCodesList)
                {
                    var selectedItems = companyCodes?.Where(x => x.CompanyCodeID == companyCode.CompanyCodeID);
                    if (selectedItems != null)
                    {
                        foreach (var item in selectedItems)
                        {
                            item.IsChecked = true;
                            SetParentCheckState(companyCodes, item);
                        }
                    }
                }

                if (SPECIALCompanyCodeWithout)
                {
                    var SpecialItem = companyCodes?.Where(x => x.NodeID == 1).FirstOrDefault();
                    if (SpecialItem != null)
                    {
                        SpecialItem.IsChecked = true;
                        SetParentCheckState(companyCodes, SpecialItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Appends one node whose NodeID equals the list count before the insert, so IDs are unique
        /// and sequential only while nodes are added solely through this method and none are
        /// removed.
        /// </summary>
        private int AddNodeTreeData(List<CompanyCodeTreeData> data,
                                            string caption,
                                            int? companyCodeId = null,
                                            int? parentNodeID = null
                                            )
        {
            CompanyCodeTreeData newTreeData = new CompanyCodeTreeData
            {
                NodeID = data.Count,
                ParentNodeID = parentNodeID,
                NodeText = caption,
                CompanyCodeID = companyCodeId,
            };
            data.Add(newTreeData);
            return newTreeData.NodeID;
        }
        #endregion

        #region store & cancel
        /// <summary>
        /// Saves the assignments in two steps: first the special right behind the "Without" node,
        /// then the company code assignments. If the first request fails, the method returns
        /// MsgBoxCancel before the second is sent. With HasRightOnAllCompanyCodes every node that
        /// has a company code counts as checked and the unchanged check is skipped; otherwise an
        /// unchanged tree returns NothingToSave.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (!HasRightOnAllCompanyCodes && !DataIsChangedHelper.HasPropItemChanged(TreeListData, TreeListDataOriginal))
            {
                return TypeOfStoreResult.NothingToSave;
            }

            errorMessage = string.Empty;

            UserRoleToCompanyCodeUpdateModel userRoleToCompanyCode = new UserRoleToCompanyCodeUpdateModel();

            userRoleToCompanyCode.AddedCompanyCodes = new List<UserRoleToCompanyCodeIOModel>();

            userRoleToCompanyCode.DeletedCompanyCodes = new List<UserRoleToCompanyCodeIOModel>();

            List<long> RoleIDs = new List<long>();

            // Same role selection as on load: all roles of a user admin record, or the record key
            // as the single role (0 when the key is missing).
            if (DetailDataInfo?.PKName == "UserAdminID")
            {
                RoleIDs = UserRoles?.Select(x => (long)x.UserRoleID).ToList() ?? new List<long>();
            }
            else
            {
                RoleIDs = new List<long>(1);
                RoleIDs.Add(DetailDataInfo?.PKID.GetValueOrDefault() ?? 0);
            }

            // Distinct compares the node objects, so the same node is never listed twice; the root
            // is excluded in the first branch because its CompanyCodeID is null.
            List<CompanyCodeTreeData>? TreeListDataItemsChecked = HasRightOnAllCompanyCodes
                                                              ? TreeListData?.Where(x => x.CompanyCodeID != null).Distinct().ToList()
                                                              : TreeListData?.Where(x => x.IsChecked == true).Distinct().ToList();

            var client = await apiHttpClient.GetAuthenticatedClient();

            // The "Without" node is recognised by NodeID 1, CompanyCodeID 0 and its caption
            // together; if any of these differ it counts as unchecked.
            CompanyCodeTreeData? TreeListDataItemWithout = TreeListDataItemsChecked?.Where(x => x.NodeID == 1 && x.CompanyCodeID == 0 && x.NodeText == RightRESX.Without).FirstOrDefault();

            RightsToUserRoleUpdateModel UpdateRightsToUserRole = new RightsToUserRoleUpdateModel()
            {
                NewRights = new List<RightsToUserRoleIOModel>(),
                DeletedRights = new List<RightsToUserRoleIOModel>()
            };

            // The right was present on load and the node is now unchecked, so one delete entry is
            // built per role. The ID is looked up per role in specialRightToUserRoles and is 0
            // when no entry exists for that role.
            if (SPECIALCompanyCodeWithout && TreeListDataItemWithout == null)
            {
                foreach (var role in RoleIDs)
                {
                    UpdateRightsToUserRole.DeletedRights.Add(
                                new RightsToUserRoleIOModel()
                                {
                                    RightAssetDeskID = 148,
                                    UserRoleID = (int)role,
                                    RightsToUserRoleID = specialRightToUserRoles.Where(x => x.UserRoleID == role).Select(x => x.RightsToUserRoleID).FirstOrDefault()
                                });
                }
            }

            // The right was absent on load and the node is now checked, so one new entry with ID 0
            // is built per role.
            if (!SPECIALCompanyCodeWithout && TreeListDataItemWithout != null)
            {
                foreach (var role in RoleIDs)
                {
                    UpdateRightsToUserRole.NewRights.Add(
                                new RightsToUserRoleIOModel()
                                {
                                    RightAssetDeskID = 148,
                                    UserRoleID = (int)role,
                                    RightsToUserRoleID = 0
                                });
                }

                TreeListDataItemsChecked?.Remove(TreeListDataItemWithout);
            }

            // The special-right request is sent only when there is something to add or delete.
            if (UpdateRightsToUserRole.DeletedRights.Count > 0 || UpdateRightsToUserRole.NewRights.Count > 0)
            {
                var message = client.PutAsJsonAsync("RightsToUserRole", UpdateRightsToUserRole);

                JsonResponse res = await apiHttpClient.GetFromJsonAsync<JsonResponse>(message);

                if (res?.IsSuccess != true)
                {
                    if (res != null && res.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                        return TypeOfStoreResult.MsgBoxCancel;
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(message, res?.Message);
                        return TypeOfStoreResult.MsgBoxCancel;
                    }
                }
            }

            // Keeps only real company codes: the root (null) and the "Without" node (0) are
            // dropped here in every case.
            TreeListDataItemsChecked = TreeListDataItemsChecked?.Where(x => x.CompanyCodeID != null && x.CompanyCodeID != 0).ToList();

            // Starts from a copy of the loaded assignments; whatever is still in it after the loop
            // below was unchecked and is deleted. Example: loaded A and B, checked B and C: B is
            // removed from the copy, C is added once per role, and A remains and is deleted.
            List<UserRoleToCompanyCodeIOModel> remainingCompanyCodes = new List<UserRoleToCompanyCodeIOModel>(RoleCompanyCodesList);

            if (TreeListDataItemsChecked != null && TreeListDataItemsChecked.Count > 0)
            {
                foreach (var item in TreeListDataItemsChecked)
                {
                    // A code that is already assigned is taken out of remainingCompanyCodes; a new
                    // one is added once per role. Only the first matching loaded entry is removed
                    // per code.
                    var companyCode = remainingCompanyCodes.Where(x => x.CompanyCodeID == item.CompanyCodeID).FirstOrDefault() ?? new UserRoleToCompanyCodeIOModel();
                    // An empty model from the fallback has no CompanyCodeID, so it falls to the
                    // else branch and the code is treated as new.
                    if (companyCode.CompanyCodeID.HasValue() && companyCode.CompanyCodeID != 0)
                    {
                        remainingCompanyCodes.Remove(companyCode);
                    }
                    else
                    {
                        foreach (var roleId in RoleIDs)
                        {
                            userRoleToCompanyCode.AddedCompanyCodes.Add(new UserRoleToCompanyCodeIOModel()
                            {
                                CompanyCodeID = item.CompanyCodeID ?? 0,
                                IsReadOnly = false,
                                UserRoleID = (int)roleId,
                                UserRoleToCompanyCodeID = 0
                            });
                        }
                    }

                }
            }

            if (remainingCompanyCodes.Count > 0)
            {
                userRoleToCompanyCode.DeletedCompanyCodes = remainingCompanyCodes;
            }

            // When there are neither additions nor deletions, no request is sent and the result is
            // still SaveDone.
            if (userRoleToCompanyCode.AddedCompanyCodes.Count > 0 || userRoleToCompanyCode.DeletedCompanyCodes.Count > 0)
            {
                var message = client.PutAsJsonAsync("UserRoleToCompanyCode/UpdateCompanyCodesListByRoleID", userRoleToCompanyCode);

                JsonResponse res = await apiHttpClient.GetFromJsonAsync<JsonResponse>(message);

                if (res?.IsSuccess != true)
                {
                    if (res != null && res.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                        return TypeOfStoreResult.MsgBoxCancel;
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(message, res?.Message);
                        return TypeOfStoreResult.MsgBoxCancel;
                    }
                }
            }
            else
            {
                return TypeOfStoreResult.SaveDone;
            }

            return TypeOfStoreResult.SaveDone;
        }

        [CascadingParameter]
        private DRARIRAEditFormWarningDataChanged? EditFormWarningDataChanged { get; set; }

        /// <summary>
        /// Delegates to the cascading change warning, which compares the current tree with the
        /// snapshot taken on load.
        /// </summary>
        public async Task<TypeOfCancelResult> Cancel()
        {
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(TreeListData, TreeListDataOriginal);
        }
        #endregion store & cancel

        #region Private Helpers

        #region CheckRights
        /// <summary>
        /// Sets both the read and the edit flag from whether RightsList contains 13; it does
        /// nothing when RightsList is null and completes synchronously.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
            {
                return Task.CompletedTask;
            }

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(13);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(13);
            return Task.CompletedTask;
        }
        #endregion CheckRights

        #region CheckBox

        /// <summary>
        /// Applies a new state to one node, copies it to all its descendants and then recalculates
        /// its ancestors; the order matters, because the parents are computed from the children
        /// already updated.
        /// </summary>
        private void SetTreeControlItemCheckStatetoTreeListData(CompanyCodeTreeData treelistdataitem, bool newIsChecked)
        {
            if ((treelistdataitem != null))
            {
                treelistdataitem.IsChecked = newIsChecked;

                SetChildCheckState(TreeListData, treelistdataitem);

                SetParentCheckState(TreeListData, treelistdataitem);
            }
        }

        /// <summary>
        /// Method to get a CheckState after chached for all children items
        /// </summary>
        /// <param name="itemParent"></param>
        /// <param name="rightList"></param>
        /// <returns></returns>
        private bool? GetCheckStateOfChilds(CompanyCodeTreeData itemParent, List<CompanyCodeTreeData>? rightList)
        {
            // Returns true when every child is checked, false when every child is unchecked or
            // there are no children, and null as soon as one child is indeterminate or checked and
            // unchecked children are mixed. Example: children true, true, false give two true and
            // one false after the third, so null is returned.
            int iCountTrue = 0;
            int iCountFalse = 0;
            var childs = rightList?.Where(x => x.ParentNodeID == itemParent.NodeID);

            if (childs != null)
            {
                foreach (var child in childs)
                {
                    if (child.IsChecked == null)
                    {
                        return null;
                    }

                    if (child.IsChecked ?? false)
                    {
                        iCountTrue++;
                    }
                    else
                    {
                        iCountFalse++;
                    }

                    if ((iCountTrue > 0) && (iCountFalse > 0))
                    {
                        return null;
                    }
                }

                if (iCountTrue > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A null list gives no children and therefore counts as unchecked.
                return false;
            }
        }

        /// <summary>
        /// Method to set parent items and their parents after a change to a child lines
        /// </summary>
        /// <param name="rightTreeDataList"></param>
        /// <param name="currentitem"></param>
        private void SetParentCheckState(List<CompanyCodeTreeData>? rightTreeDataList, CompanyCodeTreeData currentitem)
        {
            if (currentitem == null)
            {
                return;
            }

            // Walks up from the direct parent and recomputes each ancestor from its children,
            // stopping at the root, whose null ParentNodeID matches no NodeID.
            CompanyCodeTreeData? parent = rightTreeDataList?.Where(x => x.NodeID == currentitem.ParentNodeID).FirstOrDefault();

            while (parent != null)
            {
                parent.IsChecked = GetCheckStateOfChilds(parent, rightTreeDataList);

                parent = rightTreeDataList?.Where(x => x.NodeID == parent.ParentNodeID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Method to set all childs of an parent to the same value als parent of the parent change
        /// </summary>
        /// <param name="rightTreeDataList"></param>
        /// <param name="currentitem"></param>
        private void SetChildCheckState(List<CompanyCodeTreeData>? rightTreeDataList, CompanyCodeTreeData currentitem)
        {
            if (currentitem == null)
            {
                return;
            }

            // Recursively sets every descendant to the parent's state; a null parent state would
            // also be copied down, although OnCheckedChanged passes only true or false.
            var childs = rightTreeDataList?.Where(x => x.ParentNodeID == currentitem.NodeID);

            if (childs != null)
            {
                foreach (var child in childs)
                {
                    child.IsChecked = currentitem.IsChecked;
                    SetChildCheckState(rightTreeDataList, child);
                }
            }
        }

        /// <summary>
        /// Ignores null values, so an indeterminate click changes nothing. A node with a company
        /// code updates every node sharing that CompanyCodeID, each with its own child and parent
        /// cascade; the root, with a null CompanyCodeID, updates only itself and cascades to the
        /// whole tree, including the "Without" node.
        /// </summary>
        private void OnCheckedChanged(TreeListDataColumnCellDisplayTemplateContext context, bool? value)
        {
            if (context.DataItem != null)
            {
                CompanyCodeTreeData? treelistdataitem = (CompanyCodeTreeData)context.DataItem;
                if ((treelistdataitem != null) && (value != null))
                {
                    if (treelistdataitem.CompanyCodeID != null)
                    {
                        var TreelistitemstoIterate = TreeListData?.Where(x => x.CompanyCodeID == treelistdataitem.CompanyCodeID);
                        if (TreelistitemstoIterate != null)
                        {
                            foreach (var tlitems in TreelistitemstoIterate)
                            {
                                SetTreeControlItemCheckStatetoTreeListData(tlitems, value.Value);
                            }
                        }
                    }
                    else
                    {
                        SetTreeControlItemCheckStatetoTreeListData(treelistdataitem, value.Value);
                    }
                }
            }
        }

        #endregion CheckBox

        #endregion Private Helpers
    }
}
