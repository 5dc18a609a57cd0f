using System.Data;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Authentication;
using Microsoft.Data.SqlClient;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// The asset tree (table LogGroup): its nodes, the branch that leads to a node, and the nodes'
/// store, move and delete. A device's node has RefType TreeNodeRef.Device, RefID its DeviceID and
/// RefSubtype its device type; every other node is a group.
/// </summary>
public class LogGroupService : ILogGroupService, IScopedDependency
{
    #region FIELDS
    private readonly IRepository<LogGroup> _logGroupRepository;
    private readonly IRepository<DeviceMDLogGroup> _deviceMDLogGroupRepository;
    private readonly IRepository<LogGroupHistory> _logGroupHistoryRepository;
    private readonly IRepository<UserRoleToDeviceGroup> _userRoleToDeviceGroupRepository;
    private readonly IUserAdminService _userAdminService;
    private readonly ICurrentContextService _currentContextService;
    #endregion

    #region CTOR
    public LogGroupService(
        IRepository<LogGroup> logGroupRepository,
        IRepository<DeviceMDLogGroup> deviceMDLogGroupRepository,
        IRepository<LogGroupHistory> logGroupHistoryRepository,
        IRepository<UserRoleToDeviceGroup> userRoleToDeviceGroupRepository,
        IUserAdminService userAdminService,
        ICurrentContextService currentContextService)
    {
        _logGroupRepository = logGroupRepository;
        _deviceMDLogGroupRepository = deviceMDLogGroupRepository;
        _logGroupHistoryRepository = logGroupHistoryRepository;
        _userRoleToDeviceGroupRepository = userRoleToDeviceGroupRepository;
        _userAdminService = userAdminService;
        _currentContextService = currentContextService;
    }
    #endregion

    #region METHODS
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _logGroupRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync(cancellationToken)).ToLogGroupIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var list = await query.OrderBy(x => x.LogGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToLogGroupIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var logGroup = await _logGroupRepository.GetAsync(x => x.LogGroupID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = logGroup?.ToLogGroupIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// A node marked CanDelete false is kept (LogGroupCanNotDeleted); any other goes, with what
    /// lies under it, through the tree's delete procedure.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        if (await _logGroupRepository.GetAsync(x => x.LogGroupID == id && x.CanDelete == false, cancellationToken).AnyAsync(cancellationToken))
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.LogGroupCanNotDeleted
            };
        }
        var parameters = new List<SqlParameter>
        {
            new SqlParameter("@LogGroupIDs", new[] { id }.GetFilterStringByList()),
            new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
            new SqlParameter("@SelectSuccessOnFinished", true)
        };
        return ToResponse(await _logGroupRepository.ExecuteFromStoredProcedure("PA_TREE_DELETE_NODE_MULTI", parameters.ToArray()));
    }

    public async Task<JsonResponse> GetChildrenByParentIdAsync(int pId, CancellationToken cancellationToken)
    {
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = await GetNodesAsync(x => x.ParentLogGroupID == pId, cancellationToken)
        };
    }

    /// <summary>
    /// The branch from the root down to the node: each level holds all children of the node above,
    /// the ancestors are the nodes to expand, and the node itself is the one to select.
    /// </summary>
    public async Task<JsonResponse> BuildRelatedTreeAsync(long nodeId, CancellationToken cancellationToken)
    {
        var selected = await _logGroupRepository.GetAsync(x => x.LogGroupID == nodeId, cancellationToken).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
        if (selected == null)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.TreeNodeNotFound
            };
        }
        var path = new List<LogGroup> { selected };
        while (path[0].ParentLogGroupID is int parentId && path.All(x => x.LogGroupID != parentId))
        {
            var parent = await _logGroupRepository.GetAsync(x => x.LogGroupID == parentId, cancellationToken).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
            if (parent == null) break;
            path.Insert(0, parent);
        }
        // A node on the branch that the user's roles don't show is not found for him.
        var rootNodes = await GetNodesAsync(x => x.LogGroupID == path[0].LogGroupID, cancellationToken);
        var root = rootNodes.Count == 0 ? null : ToTreeNodeData(rootNodes[0]);
        var current = root;
        foreach (var step in path.Skip(1).TakeWhile(_ => current != null))
        {
            current.Children.AddRange((await GetNodesAsync(x => x.ParentLogGroupID == current.TreeNodeID, cancellationToken)).Select(ToTreeNodeData));
            current = current.Children.FirstOrDefault(x => x.TreeNodeID == step.LogGroupID);
        }
        if (current == null)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.TreeNodeNotFound
            };
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = new SearchTreeResponseModel
            {
                ExpandedNodes = path.SkipLast(1).Select(x => x.LogGroupID.ToString()).ToList(),
                SelectedNode = selected.ToLogGroupIOModel(),
                IconURL = current.IconUrl,
                DoExpandNode = true,
                NodesData = root
            }
        };
    }

    public async Task<JsonResponse> BuildRelatedTreeAsync(int connectedNodeType, long connectedNodeID, CancellationToken cancellationToken)
    {
        var nodeId = await _logGroupRepository.GetAsync(x => x.RefType == connectedNodeType && x.RefID == connectedNodeID, x => (int?)x.LogGroupID, cancellationToken).FirstOrDefaultAsync(cancellationToken);
        if (nodeId == null)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.TreeNodeNotFound
            };
        }
        return await BuildRelatedTreeAsync(nodeId.Value, cancellationToken);
    }

    /// <summary>
    /// The user's tree setting, the root nodes that his roles grant (ADW_TREE), and for every node
    /// that the setting keeps expanded (and whose parents are expanded) its children, parents
    /// before children.
    /// </summary>
    public async Task<JsonResponse> GetRootAsync(CancellationToken cancellation)
    {
        var treeSetting = (await _userAdminService.GetUserAdminTreeStateAsync(cancellation)).Data as UserAdminTreeSettingIOModel;
        var expandedKeys = treeSetting?.TREEExpandedNodeWeb_StringList ?? [];
        var roots = await _logGroupRepository.ExecuteFromStoredProcedure("ADW_TREE", new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()));
        var data = new TreeViewDataWithTreeSettingIOModel
        {
            TreeSetting = treeSetting,
            RootNodes = roots.ToList<TreeNodeIOModel>(),
            ExpandedData = []
        };
        var open = new Queue<TreeNodeIOModel>(data.RootNodes);
        while (open.TryDequeue(out var node))
        {
            if (!expandedKeys.Contains(node.TreeNodeID.ToString())) continue;
            var children = await GetNodesAsync(x => x.ParentLogGroupID == node.TreeNodeID, cancellation);
            data.ExpandedData.Add(new ExpandedNodeDataIOModel { NodeData = node, ChildrenList = children });
            children.ForEach(open.Enqueue);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = data
        };
    }

    /// <summary>
    /// Puts existing devices under the given groups, one node each; Data holds the new nodes' ids.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(List<NewDeviceDialogDataModel> model, CancellationToken cancellationToken)
    {
        var ids = new List<int>();
        foreach (var item in model?.Where(x => x.DeviceID != null) ?? [])
        {
            var stored = await StoreAsync(new LogGroupIOModel
            {
                ParentLogGroupID = item.ParentLogGroupID,
                RefType = (int)TreeNodeRef.Device,
                RefID = item.DeviceID,
                RefSubtype = item.DeviceTypeID,
                RefSubGrouptype = item.DeviceGroupID,
                CanDelete = true,
                GroupName = item.ObjectName,
                RefStatus = (int)DeviceStatus.Active,
                DevicePercent = 100,
                CompanyCodeID = item.CompanyCodeID
            }, item.CostCenterID, cancellationToken);
            if (!stored.IsSuccess) return stored;
            ids.Add((int)stored.Data);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = ids
        };
    }

    /// <summary>
    /// Stores a node; Data is its id. A group named like another group under the same parent is
    /// refused (LogGroupIsDuplicated). A device's node without a DeviceMDLogGroup gets one, placed
    /// at the location, building, floor, room, department and employee nodes above it and charged
    /// to costCenterID.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(LogGroupIOModel model, int? costCenterID, CancellationToken cancellationToken)
    {
        bool isDevice = model.RefType == (int)TreeNodeRef.Device && model.RefSubtype != null;
        if (!isDevice && await _logGroupRepository.GetAsync(x => x.GroupName == model.GroupName && x.ParentLogGroupID == model.ParentLogGroupID
                && x.LogGroupID != model.LogGroupID && !(x.RefType == (int)TreeNodeRef.Device && x.RefSubtype != null), cancellationToken).AnyAsync(cancellationToken))
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.LogGroupIsDuplicated
            };
        }
        var userName = _currentContextService.GetCurrentUserName();
        var logGroup = model.ToLogGroup();
        var stored = await _logGroupRepository.GetAsync(x => x.LogGroupID == logGroup.LogGroupID, cancellationToken).FirstOrDefaultAsync(cancellationToken);
        if (stored != null)
        {
            // The caller's copy replaces the tracked one; what the model leaves empty is kept.
            _logGroupRepository.Detach(stored);
            logGroup.DeviceMDLogGroupID ??= stored.DeviceMDLogGroupID;
        }
        logGroup.CreateDate = stored?.CreateDate ?? DateTime.Now;
        logGroup.CreateBy = stored?.CreateBy ?? userName;
        logGroup.LastUpdate = DateTime.Now;
        if (isDevice && logGroup.DeviceMDLogGroupID == null && logGroup.RefID != null)
        {
            var deviceMDLogGroup = new DeviceMDLogGroup { DeviceID = logGroup.RefID.Value, CostCenterID = costCenterID, LastUpdate = DateTime.Now };
            var visited = new HashSet<int>();
            for (var parentId = logGroup.ParentLogGroupID; parentId != null && visited.Add(parentId.Value);)
            {
                var parent = await _logGroupRepository.GetAsync(x => x.LogGroupID == parentId, cancellationToken).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
                switch ((ConnectedNodeType?)parent?.RefType)
                {
                    case ConnectedNodeType.Location: deviceMDLogGroup.LocationID ??= parent.RefID; break;
                    case ConnectedNodeType.Building: deviceMDLogGroup.BuildingID ??= parent.RefID; break;
                    case ConnectedNodeType.Floor: deviceMDLogGroup.FloorID ??= parent.RefID; break;
                    case ConnectedNodeType.Room: deviceMDLogGroup.RoomID ??= parent.RefID; break;
                    case ConnectedNodeType.Department: deviceMDLogGroup.DepartmentID ??= parent.RefID; break;
                    case ConnectedNodeType.Employee: deviceMDLogGroup.EmployeeID ??= parent.RefID; break;
                }
                parentId = parent?.ParentLogGroupID;
            }
            await _deviceMDLogGroupRepository.AddAsync(deviceMDLogGroup, cancellationToken);
            logGroup.DeviceMDLogGroupID = deviceMDLogGroup.DeviceMDLogGroupID;
        }
        await _logGroupRepository.UpdateAsync(logGroup, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = logGroup.LogGroupID
        };
    }

    /// <summary>
    /// Rebuilds the tree from the master data, through the tree's generate procedure.
    /// </summary>
    public async Task<JsonResponse> GenerateTree(CancellationToken cancellation)
    {
        var parameters = new List<SqlParameter>
        {
            new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
            new SqlParameter("@SelectSuccessOnFinished", true)
        };
        return ToResponse(await _logGroupRepository.ExecuteFromStoredProcedure("PA_TREE_GENERATE", parameters.ToArray()));
    }

    /// <summary>
    /// Every node that is not a device, for granting roles their groups.
    /// </summary>
    public async Task<JsonResponse> GetRoleGroupsTreeDataAsync(CancellationToken cancellation)
    {
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = await GetNodesAsync(x => !(x.RefType == (int)TreeNodeRef.Device && x.RefSubtype != null), cancellation, false)
        };
    }

    /// <summary>
    /// Hangs the nodes under the target and records, for the devices among them, the move in
    /// their history with the given reason.
    /// </summary>
    public async Task<JsonResponse> MoveTreeNodeAsync(List<int> logGroupIDsSource, long logGroupIDTarget, string treeNodeHistoryDescription)
    {
        var target = await _logGroupRepository.GetAsync(x => x.LogGroupID == logGroupIDTarget, CancellationToken.None).AsNoTracking().FirstOrDefaultAsync();
        if (target == null)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.TreeNodeNotFound
            };
        }
        var now = DateTime.Now;
        var userName = _currentContextService.GetCurrentUserName();
        await _logGroupRepository.UpdateAsync(x => logGroupIDsSource.Contains(x.LogGroupID),
            x => new LogGroup { ParentLogGroupID = target.LogGroupID, LastMoveDate = now, MovedBy = userName, LastUpdate = now }, CancellationToken.None);
        var devices = await _logGroupRepository.GetAsync(x => logGroupIDsSource.Contains(x.LogGroupID) && x.RefType == (int)TreeNodeRef.Device && x.RefSubtype != null && x.RefID != null, CancellationToken.None)
            .AsNoTracking().ToListAsync();
        foreach (var device in devices)
        {
            await _logGroupHistoryRepository.UpdateAsync(x => x.LogGroupID == device.LogGroupID && x.ToDateTime == null, x => new LogGroupHistory { ToDateTime = now }, CancellationToken.None);
            await _logGroupHistoryRepository.AddAsync(new LogGroupHistory
            {
                LogGroupID = device.LogGroupID,
                DeviceMDLogGroupID = device.DeviceMDLogGroupID,
                DeviceID = device.RefID.Value,
                GroupName = target.GroupName,
                CompanyCodeID = device.CompanyCodeID,
                DevicePercent = device.DevicePercent,
                IsPhys = device.IsPhys,
                FromDateTime = now,
                Description = treeNodeHistoryDescription,
                UserName = userName
            }, CancellationToken.None);
        }
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }

    /// <summary>
    /// The nodes as the tree shows them, groups before devices and by name: whether they have
    /// children, a device's asset type and the current user's object right on its asset group.
    /// With visibleOnly, only the nodes that the user's roles show (ADW_Org_TreeNodes, as ADW_TREE
    /// shows the roots), and children count only if shown.
    /// </summary>
    private async Task<List<TreeNodeIOModel>> GetNodesAsync(Expression<Func<LogGroup, bool>> predicate, CancellationToken cancellationToken, bool visibleOnly = true)
    {
        var userAdminID = _currentContextService.GetCurrentUserId();
        var visible = visibleOnly ? (await _logGroupRepository.ExecuteFromStoredProcedure("ADW_Org_TreeNodes", new SqlParameter("@UserAdminID", userAdminID)))
            .AsEnumerable().Select(r => Convert.ToInt32(r["LogGroupID"])).ToList() : null;
        var allNodes = _logGroupRepository.GetQuery().Where(c => visible == null || visible.Contains(c.LogGroupID));
        var rights = _userRoleToDeviceGroupRepository.GetAsync(r => r.UserRole.UserAdminToUserRoles.Any(u => u.UserAdminID == userAdminID), cancellationToken);
        var rows = await _logGroupRepository.GetAsync(predicate, cancellationToken).AsNoTracking()
            .Where(x => visible == null || visible.Contains(x.LogGroupID))
            .OrderBy(x => x.RefType == (int)TreeNodeRef.Device && x.RefSubtype != null).ThenBy(x => x.GroupName)
            .Select(x => new
            {
                Node = x,
                HasChild = allNodes.Any(c => c.ParentLogGroupID == x.LogGroupID),
                ObjectRight = x.RefType == (int)TreeNodeRef.Device && x.RefSubtype != null ? rights.Where(r => r.DeviceGroupID == x.RefSubGrouptype).Max(r => (int?)r.ObjectRight) : null
            }).ToListAsync(cancellationToken);
        return rows.Select(x =>
        {
            var node = x.Node.ToTreeNodeIOModel();
            node.HasChild = x.HasChild;
            node.ObjectRight = x.ObjectRight;
            node.AssetTypeID = node.ConnectedNodeType == (int)TreeNodeRef.Device ? x.Node.RefSubtype : null;
            node.IconUrl = node.AssetTypeID == null ? $"{node.ConnectedNodeType}.png" : $"{node.ConnectedNodeType}-{node.AssetTypeID}.png";
            return node;
        }).ToList();
    }

    private static TreeNodeData ToTreeNodeData(TreeNodeIOModel node)
        => new(node.DisplayName, node.TreeNodeID, node.ParentNodeID, node.ConnectedNodeID, node.ConnectedNodeType, node.HasChild, node.IconUrl, node.AssetTypeID, node.ObjectRight);

    /// <summary>
    /// A tree procedure's answer: a Success column that is false fails with its ErrorMessage.
    /// </summary>
    private static JsonResponse ToResponse(DataTable result)
    {
        if (result.Columns.Contains("Success") && result.Rows.Count > 0 && !Convert.ToBoolean(result.Rows[0]["Success"]))
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                Message = result.Columns.Contains("ErrorMessage") ? result.Rows[0]["ErrorMessage"].ToString() : "Unknown"
            };
        }
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
    #endregion
}
