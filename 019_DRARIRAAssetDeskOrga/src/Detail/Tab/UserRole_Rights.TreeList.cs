using System.Linq.Expressions;
using System.Net.Http.Json;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using DRARIRA.Controls.Classes;

namespace DRARIRA.AssetDesk.Orga.Detail.Tab
{
    public partial class UserRole_Rights : ComponentBase
    {
        public string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;

        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        IJSRuntime JsRuntime { get; set; }

        [Inject]
        HttpClient httpClient { get; set; }

        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        private bool IsReadOnly { get; set; } = true;

        private List<RightsToUserRoleIOModel> RoleRightsList { get; set; } = new List<RightsToUserRoleIOModel>();



        /// <summary>
        /// Appends one node and returns its NodeID so it can be passed as parentNodeID for later
        /// children. NodeID equals the list count before the add, so IDs follow insertion order (0,
        /// 1, 2, ...) and a parent must be added before its children. A null userright makes the
        /// node a category; otherwise it is a right.
        /// </summary>
        private int AddRightsTreeData(List<RightsToUserRoleTreeData> data, string caption, TypeOfUserRightsClassic? userright = null, int? parentNodeID = null)
        {
            var tmpNode = new RightsToUserRoleTreeData { NodeID = data.Count, ParentNodeID = parentNodeID, NodeName = caption };

            tmpNode.RightNodeType = userright != null ? RightRESX.NodeType_Right : RightRESX.NodeType_Category;
            tmpNode.UserRight = (int?)userright;

            data.Add(tmpNode);

            return tmpNode.NodeID;
        }

        /// <summary>
        /// Checks every node whose right is held by the role, including repeated occurrences, so a
        /// repeated right raises OnRightCheckChanged once per occurrence. Ancestors are recomputed
        /// after each node. An exception is logged and leaves the tree partly updated.
        /// </summary>
        private void SetCurrentRoleRights(List<RightsToUserRoleTreeData> rightTreeDataList)
        {
            try
            {
                foreach (var userright in RoleRightsList)
                {
                    var recs = rightTreeDataList?.Where(x => x.UserRight == userright.RightAssetDeskID);

                    if (recs != null)
                    {
                        foreach (var item in recs)
                        {
                            item.IsChecked = true;

                            _ = OnRightCheckChanged.InvokeAsync(new KeyValuePair<int?, bool?>(item.UserRight, item.IsChecked));

                            SetParentCheckState(rightTreeDataList, item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
            }
        }
        /// <summary>
        /// Walks from the item's parent up to the root and recomputes each ancestor from its
        /// children. The loop ends when a ParentNodeID matches no NodeID.
        /// </summary>
        private void SetParentCheckState(List<RightsToUserRoleTreeData> rightTreeDataList, RightsToUserRoleTreeData currentitem)
        {
            if (currentitem == null)
            {
                return;
            }

            var parent = rightTreeDataList?.Where(x => x.NodeID == currentitem.ParentNodeID)?.FirstOrDefault();

            while (parent != null)
            {
                parent.IsChecked = GetCheckStateOfChilds(parent, rightTreeDataList);

                parent = rightTreeDataList?.Where(x => x.NodeID == parent.ParentNodeID)?.FirstOrDefault();
            }
        }

        /// <summary>
        /// Derives a parent's tri-state value from its direct children only. Any indeterminate
        /// child, or a mix of checked and unchecked children, gives null. All checked gives true.
        /// All unchecked, or no children at all, gives false. Example: children true, true gives
        /// true; true, false gives null.
        /// </summary>
        private bool? GetCheckStateOfChilds(RightsToUserRoleTreeData itemParent, List<RightsToUserRoleTreeData> rightList)
        {
            int itemCheckedCount = 0;
            int itemNotCheckedCount = 0;

            var rows = rightList?.Where(x => x.ParentNodeID == itemParent.NodeID);

            if (rows != null)
            {
                
                foreach (var item in rows)
                {
                    if (item.IsChecked is null)
                    {
                        return null;
                    }
                    else
                    {
                        if (item.IsChecked.Value)
                        {
                            itemCheckedCount++;
                        }
                        else
                        {
                            itemNotCheckedCount++;
                        }

                        if (itemCheckedCount > 0 && itemNotCheckedCount > 0)
                        {
                            return null;
                        }
                    }
                }

                if (itemCheckedCount > 0)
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
                return false;
            }
        }

        /// <summary>
        /// Pushes currentitem's state down to every descendant, recursively. When a right child
        /// also appears elsewhere in the tree, those other nodes get the same state and are
        /// collected in the ref list, so the caller can recompute their ancestors. Their own
        /// ancestors are not touched here.
        /// </summary>
        private void SetChildCheckState(List<RightsToUserRoleTreeData> rightTreeDataList,
            RightsToUserRoleTreeData currentitem, ref List<RightsToUserRoleTreeData> rightTreeDataListChecktParentCheckState)
        {
            if (currentitem == null)
            {
                return;
            }

            IEnumerable<RightsToUserRoleTreeData> recs = rightTreeDataList?.Where(x => x.ParentNodeID == currentitem.NodeID);

            if (recs != null)
            {
                foreach (var item in recs)
                {
                    if (item.UserRight != null)
                    {
                        var tmps = rightTreeDataList?.Where(x => x.UserRight == item.UserRight);

                        if (tmps != null)
                        {
                            // The match always includes item itself, so a count above one means
                            // the right is repeated in another place.
                            if (tmps.Count() > 1)
                            {
                                foreach (var dublicate in tmps)
                                {
                                    if(dublicate != item)
                                    {
                                        dublicate.IsChecked = currentitem.IsChecked;
                                        rightTreeDataListChecktParentCheckState.Add(dublicate);
                                    }
                                }
                            }
                        }

                        // Raised once for each right child reached, with the state taken from
                        // currentitem. The returned task is discarded, so handler failures are not
                        // observed here.
                        _ = OnRightCheckChanged.InvokeAsync(new KeyValuePair<int?, bool?>(item.UserRight, currentitem.IsChecked));
                    }

                    // This is set before recursing, because the recursion copies this node's state
                    // to its own children.
                    item.IsChecked = currentitem.IsChecked;

                    SetChildCheckState(rightTreeDataList, item, ref rightTreeDataListChecktParentCheckState);
                }
            }
        }

#if OTHER_COPY // An older store over a list address and reply that the API lacks; UserRole_Rights.cs stores through RightsToUserRole.
        /// <summary>
        /// save rights to role
        /// </summary>
        /// <returns></returns>
        public async Task<TypeOfStoreResult> Store()
        {
            try
            {
                // This is the same list instance as RoleRightsList, so the edits below change
                // RoleRightsList in place.
                List<RightsToUserRoleIOModel> rightsIList = RoleRightsList;

                rightsIList.RemoveAll(x => x.RightAssetDeskID == (int)TypeOfUserRightsClassic.UserAdmin); // Remove UserAdmin because this is not needed here in this table

                if (TreeListData != null)
                {
                    // Add selected
                    var rightselected = TreeListData.Where(x => x.IsChecked == true && x.UserRight != null);
                    if (rightselected != null)
                    {
                        TypeOfUserRightsClassic? tmpright;

                        foreach (var item in rightselected)
                        {
                            tmpright = (TypeOfUserRightsClassic?)item.UserRight;

                            if (tmpright != null)
                            {
                                // The cast throws when DataInfo is not a UserRoleIOModel. The
                                // catch below then turns that into Error.
                                var tmpitem = new RightsToUserRoleIOModel
                                {
                                    UserRoleID = ((UserRoleIOModel)DetailDataInfo.DataInfo).UserRoleID,
                                    RightAssetDeskID = (int)tmpright
                                };

                                // Rights repeated in the tree are added only once.
                                if (rightsIList.Find(x => x.RightAssetDeskID == tmpitem.RightAssetDeskID) == null)
                                {
                                    rightsIList.Add(tmpitem);
                                }
                            }
                        }
                    }

                    // Remove unselected
                    List<int?> uncheckedrights = TreeListData.Where(x => x.IsChecked == false || x.IsChecked == null).Select(x => x.UserRight).ToList();

                    if (uncheckedrights.Any())
                    {
                        foreach (var item in uncheckedrights)
                        {
                            var tmpitem = rightsIList.FirstOrDefault(x => x.RightAssetDeskID == item);

                            if (tmpitem != null)
                            {
                                rightsIList.Remove(tmpitem);
                            }
                        }
                    }
                }

                // An empty list is not posted and the result is Error, so a role cannot be saved
                // with no rights at all.
                if (rightsIList.Any())
                {
                    var resp = await httpClient.PostAsJsonAsync(DetailDataInfo.URLStore, rightsIList, CancellationToken.None);

                    if (resp.IsSuccessStatusCode)
                    {
                        JsonResponse<List<RightsToUserRoleIOModel>> value = await resp.Content.ReadFromJsonAsync<JsonResponse<List<RightsToUserRoleIOModel>>>();

                        // The server's list replaces the local one. It is null when the response
                        // has no body.
                        RoleRightsList = value?.Body;

                        return TypeOfStoreResult.OK;
                    }
                    else
                    {
                        return TypeOfStoreResult.Error;
                    }
                }
                else
                {
                    return TypeOfStoreResult.Error;
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
                return TypeOfStoreResult.Error;
            }
        }

#endif
        [CascadingParameter]
        private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        public async Task<TypeOfCancelResult> Cancel()
        {
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(TreeListData, TreeListDataOriginal);
        }
        /// <summary>
        /// Both flags depend only on the UserAdmin right. A null RightsList leaves them unchanged.
        /// </summary>
        public Task CheckRights()
        {
            if (RightsList == null)
            {
                return Task.CompletedTask;
            }

            Right_Editable = RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);
            Right_Readable = RightsList.Contains((int)TypeOfUserRightsClassic.UserAdmin);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Order matters: the item and its subtree are set first, because ancestor states are
        /// derived from children. Then the ancestors of every repeated right touched in the subtree
        /// are recomputed, and finally the item's own ancestors.
        /// </summary>
        private void SetTreeControlItemCheckStatetoTreeListData(RightsToUserRoleTreeData treelistdataitem, bool newIsChecked)
        {
            if (treelistdataitem != null)
            {
                treelistdataitem.IsChecked = newIsChecked;

                List<RightsToUserRoleTreeData> rightTreeDataListChecktParentCheckState = new List<RightsToUserRoleTreeData>();

                SetChildCheckState(TreeListData, treelistdataitem, ref rightTreeDataListChecktParentCheckState);

                List<RightsToUserRoleTreeData> inChecktabeltoTestParentCheckState = rightTreeDataListChecktParentCheckState;

                foreach(var item in inChecktabeltoTestParentCheckState) {
                    SetParentCheckState(TreeListData, item);
                }

                SetParentCheckState(TreeListData, treelistdataitem);
            }
        }

        /// <summary>
        /// A null value (indeterminate) is ignored. For a right, the change event is raised once
        /// here, and then every node carrying the same right, including this one, is set and
        /// propagated so repeated rights stay in step. For a category, events come only from
        /// SetChildCheckState, once for each right beneath it.
        /// </summary>
        private void OnCheckedChanged (TreeListDataColumnCellDisplayTemplateContext context, bool? value)
        {
            if (context?.DataItem != null) {
                RightsToUserRoleTreeData treelistdataitem = (RightsToUserRoleTreeData)context.DataItem;

                if(treelistdataitem != null  && value != null)
                {
                    if (treelistdataitem.UserRight != null)
                    {
                        _ = OnRightCheckChanged.InvokeAsync(new KeyValuePair<int?, bool?>(treelistdataitem.UserRight, value));

                        var tmps = TreeListData?.Where(x => x.UserRight == treelistdataitem.UserRight);

                        if (tmps != null)
                        {
                            foreach (var dublicate in tmps)
                            {
                                SetTreeControlItemCheckStatetoTreeListData(dublicate, value.Value);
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
        /// <summary>
        /// Rows that carry a right are shown bold in the caption and type columns, and category
        /// rows are not. Any exception is swallowed so styling cannot break rendering.
        /// </summary>
        public void TreeList_CustomizeElement(TreeListCustomizeElementEventArgs e)
        {
            try
            {
                if (e.ElementType == TreeListElementType.DataCell)
                {
                    var column = e.Column as ITreeListDataColumn;

                    if (column is null) return;

                    var x = column.FieldName;
                    {
                        if (x == "NodeName" || x == "RightNodeType")
                        {
                            if (e.TreeList.GetRowValue(e.VisibleIndex, "UserRight") != null) {
                                e.Style = "font-weight: 800;";
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hand-written render tree. The sequence numbers must stay constant for each call site so
        /// that Blazor's diffing matches elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: calc(100vh - 40rem) !important; overflow:auto");
            builder.OpenComponent<DxTreeList>(2);
            builder.AddComponentParameter(3, "Data", TreeListData);
            builder.AddComponentParameter(4, "KeyFieldName", "NodeID");
            builder.AddComponentParameter(5, "ParentKeyFieldName", "ParentNodeID");
            builder.AddComponentParameter(6, "FilterMenuButtonDisplayMode", TreeListFilterMenuButtonDisplayMode.Always);
            builder.AddComponentParameter(7, "VirtualScrollingEnabled", true);
            builder.AddComponentParameter(8, "ShowFilterRow", false);
            builder.AddComponentParameter(9, "HighlightRowOnHover", true);
            builder.AddComponentParameter(10, "ColumnResizeMode", TreeListColumnResizeMode.NextColumn);
            builder.AddComponentParameter(11, "CustomizeElement", new Action<TreeListCustomizeElementEventArgs>(TreeList_CustomizeElement));
            builder.AddComponentParameter(12, "TextWrapEnabled", false);
            builder.AddComponentParameter(13, "CssClass", "max-h-480");
            builder.AddAttribute(14, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<DxTreeListDataColumn>(15);
                columns.AddComponentParameter(16, "FieldName", "NodeName");
                columns.AddComponentParameter(17, "Caption", ADOrgaRESX.Caption);
                columns.AddComponentParameter(18, "ReadOnly", true);
                columns.AddAttribute(19, "CellDisplayTemplate", (RenderFragment<TreeListDataColumnCellDisplayTemplateContext>)(context => cell =>
                {
                    cell.OpenElement(20, "div");
                    cell.AddAttribute(21, "class", "grid pl-4 checkTemplate gap-x-5");
                    if (context.DataItem != null)
                    {
                        var rowItem = context.DataItem as RightsToUserRoleTreeData;
                        if (rowItem != null)
                        {
                            bool? value = rowItem.IsChecked;
                            cell.OpenElement(22, "div");
                            cell.AddAttribute(23, "class", "checkTemplateBox");
                            cell.OpenComponent<DxCheckBox<bool?>>(24);
                            // Lets a category show null when only some of its children are
                            // checked.
                            cell.AddComponentParameter(25, "AllowIndeterminateState", true);
                            cell.AddComponentParameter(26, "Checked", value);
                            // This binds to a captured copy of the row's state. The box never
                            // writes back itself; changes reach the data only through
                            // OnCheckedChanged.
                            cell.AddComponentParameter(27, "CheckedExpression", (Expression<Func<bool?>>)(() => value));
                            cell.AddComponentParameter(28, "CheckedChanged", EventCallback.Factory.Create<bool?>(this, e => OnCheckedChanged(context, e)));
                            // The boxes are read-only for system roles, and when the detail is
                            // keyed by UserAdminID.
                            cell.AddComponentParameter(29, "ReadOnly", IsSystemRole || DetailDataInfo?.PKName == "UserAdminID");
                            cell.CloseComponent();
                            cell.CloseElement();
                            cell.OpenElement(31, "div");
                            cell.AddAttribute(32, "class", "checkTemplateText");
                            cell.AddContent(33, rowItem.NodeName);
                            cell.CloseElement();
                        }
                    }
                    cell.CloseElement();
                }));
                columns.CloseComponent();
                columns.OpenComponent<DxTreeListDataColumn>(35);
                columns.AddComponentParameter(36, "FieldName", "RightNodeType");
                columns.AddComponentParameter(37, "Caption", ADOrgaRESX.Type);
                columns.AddComponentParameter(38, "ReadOnly", true);
                columns.AddComponentParameter(39, "FilterMenuButtonDisplayMode", TreeListFilterMenuButtonDisplayMode.Never);
                columns.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(41, "<style>\r\n    .dxbl-grid-header, .dxbl-grid-action {\r\n        width: 7rem !important\r\n    }\r\n\r\n    .checkTemplate {\r\n        grid-template-columns: 15% 85%;\r\n    }\r\n\r\n    .checkTemplateText {\r\n        align-self: center;\r\n    }\r\n\r\n    .checkTemplateBox{\r\n        margin-bottom: 3px;\r\n        justify-self: center;\r\n    }\r\n</style>");
        }
    }
}
