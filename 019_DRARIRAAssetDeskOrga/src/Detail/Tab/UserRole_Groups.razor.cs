/*
 * Shows the log-group tree of a user role with tri-state checkboxes, loads the role's current
 * log-group links, and saves the checked set back to the server. OnParametersSetAsync builds the
 * flat node list through GenerateData, fetches the role-to-log-group links, checks the matching
 * nodes and recomputes their ancestors, then snapshots the tree as the baseline for change checks.
 * User clicks go through OnCheckedChanged, which pushes the new state down to all descendants and
 * recomputes every ancestor. Store walks the tree from its root and sends fully checked and
 * partially checked nodes as two separate lists, while Cancel compares the tree against the
 * baseline. Every unauthorized response removes the stored access token and forces a full reload
 * to the login redirect.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public partial class UserRole_Groups : ComponentBase, IFormDetail
    {
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;
        [Inject] private NavigationManager Navigation { get; set; } = null!;
        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
        [Inject] private HttpClient httpClient { get; set; } = null!;
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        [Parameter] public FormDetailBaseData? DetailDataInfo { get; set; }
        /// <summary>
        /// When true, Store sends only the root node with child rights, whatever is checked; when
        /// false and the tree is unchanged, Store returns HasNoRight without calling the server.
        /// </summary>
        [Parameter] public bool HasRightOnAllLogGroups { get; set; }

        [CascadingParameter] private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }
        /// <summary>
        /// In user-admin mode (PKName "UserAdminID") these are the roles whose links are loaded; a
        /// new collection reference triggers a reload.
        /// </summary>
        [Parameter] public IEnumerable<UserRoleIOModel>? UserRoles { get; set; } = null;

        /// <summary>
        /// Last UserRoles reference seen; it is compared by reference, so changing the contents of
        /// the same collection does not trigger a reload.
        /// </summary>
        private IEnumerable<UserRoleIOModel>? UserRolesBefore { get; set; } = null;

        protected string? errorMessage;
        public string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;

        /// <summary>
        /// Role-to-log-group links from the server; they are replaced only when PKID is set and the
        /// request succeeds.
        /// </summary>
        private List<UserRoleToLogGroupIOModel> roleLogGroups = new List<UserRoleToLogGroupIOModel>();

        /// <summary>
        /// Flat tree: nodes are linked through NodeID and ParentNodeID, and a null IsChecked means
        /// partially checked.
        /// </summary>
        private List<UserRoleToLogGroupTreeData>? TreeListData { get; set; }
        /// <summary>
        /// Snapshot taken after loading, so the loaded check states count as unchanged in Cancel
        /// and in Store's change test.
        /// </summary>
        private List<UserRoleToLogGroupTreeData>? TreeListDataOriginal { get; set; }
        [Parameter]
        public bool IsSystemRole { get; set; } = false;
        [CascadingParameter] List<int> IFormDetail.RightsList { get; set; } = null!;
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        protected override Task OnInitializedAsync()
        {
            // Removing the type name forces the first OnParametersSetAsync to load, even if an
            // earlier instance left the name in LstNotReload.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            try
            {
                // Loads when the roles reference changed or when this type's name is not yet in
                // LstNotReload; the name is added below, so later parameter sets skip the reload
                // until one of these changes.
                if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && (UserRoles != UserRolesBefore || !DetailDataInfo.LstNotReload.Contains(this.GetType().Name)))
                {
                    if (!DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                        DetailDataInfo.LstNotReload.Add(this.GetType().Name);

                    if (UserRoles != UserRolesBefore)
                    {
                        UserRolesBefore = UserRoles;
                    }

                    await CheckRights();

                    // GenerateData returns an empty list on failure, so the steps below still get
                    // a list.
                    TreeListData = await GenerateData() ?? new List<UserRoleToLogGroupTreeData>();

                    if (DetailDataInfo.PKID != null)
                    {

                        var client = await apiHttpClient.GetAuthenticatedClient();
                        var roleIds = new List<long>();
                        Task<HttpResponseMessage>? result = null;
                        // In user-admin mode the links of all assigned roles are merged; otherwise
                        // the record's PKID is itself the role ID.
                        if (DetailDataInfo.PKName == "UserAdminID")
                        {
                            roleIds = UserRoles!=null? UserRoles.Select(x => (long)x.UserRoleID).ToList():new List<long>();
                            // The request is started here and awaited through GetFromJsonAsync
                            // below; the same Task is also passed to ShowError.
                            result = client.PutAsJsonAsync("UserRoleToLogGroup/GetRoleToLogGroupsByRoleIds", roleIds);
                        }
                        else
                        {
                            
                            roleIds = new List<long>(1) { DetailDataInfo.PKID.Value };
                            result = client.PutAsJsonAsync("UserRoleToLogGroup/GetRoleToLogGroupsByRoleIds", roleIds);

                        }


                        var roleLogGroupsData = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserRoleToLogGroupIOModel>>>(result);
                        if (roleLogGroupsData?.IsSuccess == true && roleLogGroupsData?.Data != null)
                        {
                            roleLogGroups = roleLogGroupsData.Data ?? new List<UserRoleToLogGroupIOModel>();
                        }
                        else
                        {
                            // Clears the token and forces a full page load to the login redirect;
                            // the return skips building the baseline.
                            if (roleLogGroupsData?.ErrorCode == ErrorCodes.Unauthorized)
                            {
                                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                                Navigation.NavigateTo("/redirectToLogin", true);
                                return;
                            }
                            else
                            {
                                // Returns after the error popup, before check states and the
                                // baseline below are set.
                                await PopupMessageBox!.ShowError(result, roleLogGroupsData?.Message);
                                return;
                            }
                        }
                    }

                    if (TreeListData != null && TreeListData.Count > 0)
                    {
                        SetCurrentRoleLogGroups(TreeListData);
                    }
                    // Taken only after SetCurrentRoleLogGroups, so the restored checks are part of
                    // the baseline.
                    TreeListDataOriginal = TreeListData?.DeepClone() ?? new List<UserRoleToLogGroupTreeData>();
                    
                }
            }
            catch (Exception ex ) { LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex); }

                // Runs after a caught exception, but not after the early returns above.
                await base.OnParametersSetAsync();
        }

        /// <summary>
        /// Fetches the flat node list and maps each node in server order. On an unsuccessful
        /// response it redirects or shows an error and still returns the empty list; on an
        /// exception it logs and returns an empty list, never null.
        /// </summary>
        private async Task<List<UserRoleToLogGroupTreeData>?> GenerateData()
        {
            try
            {

                var client = await apiHttpClient.GetAuthenticatedClient();
                var result = client.GetAsync("LogGroup/GetRoleGroupsTreeData");
                var logGroupsData = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<TreeNodeIOModel>>>(result);


                var data = new List<UserRoleToLogGroupTreeData>();
                if (logGroupsData?.IsSuccess == true && logGroupsData.Data != null)
                {
                    foreach (var node in logGroupsData.Data)
                    {
                        // TreeNodeID serves as both NodeID and LogGroupID; a null ParentNodeID
                        // marks a root node.
                        AddNodeTreeData(data, node.DisplayName ?? "", (int)node.TreeNodeID, node.ConnectedNodeType, (int?)node.ParentNodeID);
                    }
                }
                else
                {
                    if (logGroupsData?.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox!.ShowError(result, logGroupsData?.Message);
                    }

                }


                return data;

            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
                return new List<UserRoleToLogGroupTreeData>();

            }
        }

        /// <summary>
        /// For each linked log group, checks every node with that LogGroupID and recomputes its
        /// ancestors. Example: parent P with children A and B, and only A linked: A becomes true
        /// and P becomes null (partial); if B is linked too, P becomes true.
        /// </summary>
        private void SetCurrentRoleLogGroups(List<UserRoleToLogGroupTreeData>? logGroups)
        {
            try
            {
                foreach (var logGroup in roleLogGroups)
                {
                    var item = logGroups?.Where(x => x.LogGroupID == logGroup.LogGroupID);
                    if (item != null)
                    {
                        foreach (var it in item)
                        {
                            it.IsChecked = true;
                            SetParentCheckState(logGroups, it);
                        }
                    }
                }
            }
            catch (Exception ex) { LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex); }
        }

        /// <summary>
        /// Builds one node whose NodeID and LogGroupID are both LogGroupId; the icon path comes
        /// from the node type number, so type 3 gives "./Images/Icons/Tree/3.png".
        /// </summary>
        private int AddNodeTreeData(List<UserRoleToLogGroupTreeData> data, string caption, int LogGroupId, int ConnectedNodeType, int? parentNodeID = null)
        {
            var nodeIconName = $"{ConnectedNodeType}.png";
            var newdata = new UserRoleToLogGroupTreeData
            {
                NodeID = LogGroupId,
                ParentNodeID = parentNodeID,
                NodeText = GetDisplayNameByLocalization(ConnectedNodeType, caption),
                LogGroupID = LogGroupId,
                Icon = $"./Images/Icons/Tree/{nodeIconName}"
            };

            data.Add(newdata);
            return newdata.NodeID;
        }

        /// <summary>
        /// Returns Yes without saving in user-admin mode, Nothing when the tree has no root, Yes on
        /// a successful save, and Error on any failed response or exception.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            try
            {
                if (DetailDataInfo?.PKName == "UserAdminID")
                    return TypeOfStoreResult.Yes;

                if (HasRightOnAllLogGroups == false && !DataIsChangedHelper.HasPropItemChanged(TreeListData, TreeListDataOriginal))
                    return TypeOfStoreResult.HasNoRight;

                errorMessage = string.Empty;
                
                var saveModel = new UserRoleToLogGroupUpdateModel {  UserRoleID = DetailDataInfo?.PKID ?? 0 };

                // The root is the first node without a parent; an ID of 0 means the tree is empty
                // or not loaded.
                var rootNodeid = TreeListData?.Where(x => x.ParentNodeID == null)?.FirstOrDefault()?.NodeID ?? 0;
                if (rootNodeid==0)
                    return TypeOfStoreResult.Nothing;

                // With the right on all log groups, the root alone is sent with child rights, so
                // the whole tree is granted.
                if (HasRightOnAllLogGroups == true)
                {
                    saveModel.LstTreeNodeIDWithChildRight.Add(rootNodeid);

                }
                else
                {
                    // Collects rights from the check states of the root's descendants. The root is
                    // then added as a direct right, so it is always present in this branch.
                    GetAllNodesGroupRights(rootNodeid, saveModel);

                    if (rootNodeid != 0 && !saveModel.LstTreeNodeIDDirectRight.Contains(rootNodeid))
                    {
                        saveModel.LstTreeNodeIDDirectRight.Add(rootNodeid);
                    }
                }



                if (saveModel.LstTreeNodeIDDirectRight.Count > 0 || saveModel.LstTreeNodeIDWithChildRight.Count > 0)
                {
                    var client = await apiHttpClient.GetAuthenticatedClient();

                    var putResponse = client.PutAsJsonAsync("UserRoleToLogGroup/UpdateUserRoleToLogGroupByRoleID", saveModel);
                    var searchResult = await apiHttpClient.GetFromJsonAsync<JsonResponse>(putResponse);
                    // Success returns Yes; the unauthorized and error branches fall through to the
                    // Error return at the end.
                    if (searchResult?.IsSuccess == true)
                    {
                        return TypeOfStoreResult.Yes;
                    }
                    else
                    {
                        if (searchResult?.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox!.ShowError(putResponse, searchResult?.Message);
                        }
                    }
                }
                else
                {
                    return TypeOfStoreResult.Yes;
                }


            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex.ToString());
            }
            return TypeOfStoreResult.Error;
        }

        /// <summary>
        /// Walks the children of treeNodeID recursively. A fully checked child goes into
        /// LstTreeNodeIDWithChildRight and is not descended, because its subtree is covered. A
        /// partially checked (null) child goes into LstTreeNodeIDDirectRight and is descended. An
        /// unchecked child is skipped together with its subtree. Example: root R has child A
        /// (partial), and A has A1 (checked) and A2 (unchecked); the result is WithChild=[A1] and
        /// Direct=[A], and Store then adds R.
        /// </summary>
        private void GetAllNodesGroupRights(int treeNodeID, UserRoleToLogGroupUpdateModel updateModel)
        {
            try
            {
                var treelistdataitems = TreeListData?.Where(x => x.ParentNodeID == treeNodeID)?.ToList();
                if (treelistdataitems != null)
                {
                    foreach (var treelistdataitem in treelistdataitems)
                    {
                        if ((TreeListData != null) && (treelistdataitem.IsChecked != false))
                        {
                            if (treelistdataitem.IsChecked == true)
                            {
                                updateModel.LstTreeNodeIDWithChildRight.Add(treelistdataitem.NodeID);
                            }
                            else
                            {
                                updateModel.LstTreeNodeIDDirectRight.Add(treelistdataitem.NodeID);
                                GetAllNodesGroupRights(treelistdataitem.NodeID, updateModel);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex); }
        }

        [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; } = null!;
        public async Task<TypeOfCancelResult> Cancel()
        {
            // Delegates the comparison of the current tree with the baseline, which decides
            // whether the user is warned about changes.
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(TreeListData, TreeListDataOriginal);
        }

        /// <summary>
        /// Both flags depend only on the UserAdmin right; nothing changes while RightsList is null.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);
            return Task.CompletedTask;
        }


        /// <summary>
        /// The clicked value is copied to every descendant, then each ancestor is recomputed from
        /// its children.
        /// </summary>
        private void SetTreeControlItemCheckStatetoTreeListData(UserRoleToLogGroupTreeData? treelistdataitem, bool newIsChecked)
        {
            if (treelistdataitem != null)
            {
                treelistdataitem.IsChecked = newIsChecked;
                SetChildCheckState(TreeListData, treelistdataitem);
                SetParentCheckState(TreeListData, treelistdataitem);
            }
        }

        /// <summary>
        /// Returns null if any child is partial or if checked and unchecked children are mixed,
        /// true if all children are checked, and false if all are unchecked or there are no
        /// children. Example: children true, false gives null as soon as the second child is
        /// counted.
        /// </summary>
        private bool? GetCheckStateOfChilds(UserRoleToLogGroupTreeData itemParent, List<UserRoleToLogGroupTreeData>? loggroupList)
        {
            //have childrens
            int childsChecked = 0, childsNotChecked = 0;
            var logGroups = loggroupList?.Where(x => x.ParentNodeID == itemParent.NodeID);
            if (logGroups != null)
            {
                foreach (var logGroup in logGroups)
                {
                    if (logGroup.IsChecked == null)
                        return null;

                    if (logGroup.IsChecked!.Value)
                        childsChecked++;
                    else
                        childsNotChecked++;

                    if (childsChecked > 0 && childsNotChecked > 0)
                        return null;
                }
                if (childsChecked > 0)
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Walks upward, recomputing each ancestor from its children. The loop stops when no node
        /// has the current parent's ParentNodeID as its NodeID, as happens at the root.
        /// </summary>
        private void SetParentCheckState(List<UserRoleToLogGroupTreeData>? logGroupTreeDataList, UserRoleToLogGroupTreeData? currentitem)
        {
            if (currentitem == null)
                return;

            var parent = logGroupTreeDataList?.Where(x => x.NodeID == currentitem.ParentNodeID)
                                                .FirstOrDefault();
            while (parent != null)
            {
                parent.IsChecked = GetCheckStateOfChilds(parent, logGroupTreeDataList);
                parent = logGroupTreeDataList?.Where(x => x.NodeID == parent.ParentNodeID)
                                                .FirstOrDefault();
            }
        }

        /// <summary>
        /// Recursively gives every descendant the same IsChecked value as currentitem.
        /// </summary>
        private void SetChildCheckState(List<UserRoleToLogGroupTreeData>? logGroupTreeDataList, UserRoleToLogGroupTreeData? currentitem)
        {
            if (currentitem == null)
                return;

            var child = logGroupTreeDataList?.Where(x => x.ParentNodeID == currentitem.NodeID);
            if (child != null)
            {
                foreach (var item in child)
                {
                    item.IsChecked = currentitem.IsChecked;
                    SetChildCheckState(logGroupTreeDataList, item);
                }
            }

        }

        /// <summary>
        /// A null value is ignored, so the user can only set checked or unchecked; partial states
        /// come only from recomputing parents.
        /// </summary>
        private void OnCheckedChanged(TreeListDataColumnCellDisplayTemplateContext context, bool? value)   
        {
            if (context.DataItem != null)
            {
                var treelistdataitem = (UserRoleToLogGroupTreeData)context.DataItem;
                if (treelistdataitem != null)
                {
                    if (value != null)
                    {
                        // Applies the change to every node with the same LogGroupID, so a group
                        // that appears in several places stays checked the same way everywhere.
                        if (treelistdataitem.LogGroupID != null)
                        {
                            var TreeList = TreeListData?.Where(x => x.LogGroupID == treelistdataitem.LogGroupID);
                            if (TreeList != null)
                            {
                                foreach (var treelistdataitem2 in TreeList)
                                {
                                    SetTreeControlItemCheckStatetoTreeListData(treelistdataitem2, (bool)value);
                                }
                            }
                        }
                        else
                        {
                            SetTreeControlItemCheckStatetoTreeListData(treelistdataitem, (bool)value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the server caption with a localized text for certain node types. VL_Group is
        /// replaced only for the two global-network captions, and other types keep their caption.
        /// Any exception is swallowed and the caption is returned.
        /// </summary>
        private string GetDisplayNameByLocalization(int connectedNodeType, string displayName)
        {
            var result = displayName ?? string.Empty;
            try
            {
                // Checked before the switch, so an empty caption is never replaced, even for types
                // that would otherwise get a localized text.
                if (displayName == string.Empty)
                    return result;

                switch ((ConnectedNodeType)connectedNodeType)
                {
                    case ConnectedNodeType.VL_Group:
                        {
                            if (displayName == "Globales Netzwerk" || displayName == "Global Network")
                            {
                                result = RightRESX.TreeNode_GlobalNetwork;
                            }
                            break;
                        }
                    case ConnectedNodeType.VL_ClientName:
                        {
                            result = RightRESX.TreeNode_Forerun;
                            break;
                        }
                    case ConnectedNodeType.VL_Type:
                        {
                            result = RightRESX.TreeNode_NotAssigned;
                            break;
                        }
                    case ConnectedNodeType.AssetFlowHall:
                        {
                            result = RightRESX.TreeNode_IncomingGoods;
                            break;
                        }

                    case ConnectedNodeType.VL_NewADEmployee:
                        {
                            result = RightRESX.TreeNode_NewADEmployees;
                            break;
                        }

                }

            }
            catch { }

            return result;
        }
    }
}
