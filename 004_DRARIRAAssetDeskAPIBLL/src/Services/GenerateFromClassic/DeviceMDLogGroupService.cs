namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Where a device stands (location, building, floor, room, department, employee, cost center),
/// one DeviceMDLogGroup per device node of the tree, and the tree following it.
/// </summary>
public class DeviceMDLogGroupService : IDeviceMDLogGroupService, IScopedDependency
{
    #region FIELDS
    /// <summary>
    /// The error code that the UI reads as "the tree could not be updated".
    /// </summary>
    private const int TreeUpdateFailed = 620;

    private readonly IRepository<DeviceMDLogGroup> _deviceMDLogGroupRepository;
    private readonly IRepository<LogGroup> _logGroupRepository;
    private readonly ILogGroupService _logGroupService;
    #endregion

    #region CTOR
    public DeviceMDLogGroupService(IRepository<DeviceMDLogGroup> deviceMDLogGroupRepository, IRepository<LogGroup> logGroupRepository, ILogGroupService logGroupService)
    {
        _deviceMDLogGroupRepository = deviceMDLogGroupRepository;
        _logGroupRepository = logGroupRepository;
        _logGroupService = logGroupService;
    }
    #endregion

    #region METHODS
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0)
    {
        var query = _deviceMDLogGroupRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync(cancellationToken)).Select(x => x.ToDeviceMDLogGroupIOModel()).ToList(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var list = await query.OrderBy(x => x.DeviceMDLogGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.Select(x => x.ToDeviceMDLogGroupIOModel()).ToList(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var deviceMDLogGroup = await _deviceMDLogGroupRepository.GetAsync(x => x.DeviceMDLogGroupID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = deviceMDLogGroup?.ToDeviceMDLogGroupIOModel()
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
    /// Data holds the stored ids, in the order given.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(List<DeviceMDLogGroupIOModel> model, CancellationToken cancellationToken)
    {
        var ids = new List<int>();
        foreach (var item in model?.Where(x => x != null) ?? [])
        {
            var deviceMDLogGroup = item.ToDeviceMDLogGroup();
            deviceMDLogGroup.LastUpdate = DateTime.Now;
            await _deviceMDLogGroupRepository.UpdateAsync(deviceMDLogGroup, cancellationToken);
            ids.Add(deviceMDLogGroup.DeviceMDLogGroupID);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = ids
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _deviceMDLogGroupRepository.DeleteAsync(x => x.DeviceMDLogGroupID == id, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }

    /// <summary>
    /// Moves the device's node under the node of its new place; when that fails, the stored place
    /// is set back to the original that the caller sent.
    /// </summary>
    public async Task<JsonResponse> UpdateTreeAsync(DeviceMDLogGroupUpdateModel model, CancellationToken cancellationToken)
    {
        var result = await MoveToPlaceAsync(model.DeviceMDLogGroupID, model.TreeNodeHistoryDescription, cancellationToken);
        if (!result.IsSuccess && model.DeviceMDLogGroupOriginalInfoOnFailed?.DeviceMDLogGroupID == model.DeviceMDLogGroupID)
        {
            await StoreAsync([model.DeviceMDLogGroupOriginalInfoOnFailed], cancellationToken);
        }
        return result;
    }

    public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        var list = await _deviceMDLogGroupRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.Select(x => x.ToDeviceMDLogGroupIOModel()).ToList()
        };
    }

    /// <summary>
    /// The DeviceMDLogGroups that the tree nodes point to.
    /// </summary>
    public async Task<JsonResponse> GetEnBlocByTreeNodeIdAsync(List<long> treeNodeIds, CancellationToken cancellationToken)
    {
        var ids = _logGroupRepository.GetAsync(x => treeNodeIds.Contains(x.LogGroupID), x => x.DeviceMDLogGroupID, cancellationToken);
        var list = await _deviceMDLogGroupRepository.GetAsync(x => ids.Contains(x.DeviceMDLogGroupID), cancellationToken).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.Select(x => x.ToDeviceMDLogGroupIOModel()).ToList()
        };
    }

    public async Task<JsonResponse> GetByTreeNodeIdAsync(long treenodeid, CancellationToken cancellationToken)
    {
        var list = (List<DeviceMDLogGroupIOModel>)(await GetEnBlocByTreeNodeIdAsync([treenodeid], cancellationToken)).Data;
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.FirstOrDefault()
        };
    }

    /// <summary>
    /// The new place is already stored (StoreEnBloc); each device's node follows it.
    /// </summary>
    public async Task<JsonResponse> UpdateEnBlocTreeAsync(UpdateEnBlocTreeModel model, CancellationToken cancellationToken)
    {
        foreach (var id in model.DeviceMDLogGroupIDs)
        {
            var result = await MoveToPlaceAsync(id, model.TreeNodeHistoryDescription, cancellationToken);
            if (!result.IsSuccess) return result;
        }
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }

    /// <summary>
    /// The DeviceMDLogGroups of the devices at a master-data item (location, building, floor, room,
    /// department, employee), or, for any other node type, of the devices right under its node.
    /// </summary>
    public async Task<JsonResponse> GetByMasterDataID(int connectedNodeType, long connectedNodeID, CancellationToken cancellationToken)
    {
        var groupNodes = _logGroupRepository.GetAsync(x => x.RefType == connectedNodeType && x.RefID == connectedNodeID, x => (int?)x.LogGroupID, cancellationToken);
        var underNode = _logGroupRepository.GetAsync(x => groupNodes.Contains(x.ParentLogGroupID), x => x.DeviceMDLogGroupID, cancellationToken);
        var query = (ConnectedNodeType)connectedNodeType switch
        {
            ConnectedNodeType.Location => _deviceMDLogGroupRepository.GetAsync(x => x.LocationID == connectedNodeID, cancellationToken),
            ConnectedNodeType.Building => _deviceMDLogGroupRepository.GetAsync(x => x.BuildingID == connectedNodeID, cancellationToken),
            ConnectedNodeType.Floor => _deviceMDLogGroupRepository.GetAsync(x => x.FloorID == connectedNodeID, cancellationToken),
            ConnectedNodeType.Room => _deviceMDLogGroupRepository.GetAsync(x => x.RoomID == connectedNodeID, cancellationToken),
            ConnectedNodeType.Department => _deviceMDLogGroupRepository.GetAsync(x => x.DepartmentID == connectedNodeID, cancellationToken),
            ConnectedNodeType.Employee => _deviceMDLogGroupRepository.GetAsync(x => x.EmployeeID == connectedNodeID, cancellationToken),
            _ => _deviceMDLogGroupRepository.GetAsync(x => underNode.Contains(x.DeviceMDLogGroupID), cancellationToken)
        };
        var list = await query.ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.Select(x => x.ToDeviceMDLogGroupIOModel()).ToList()
        };
    }

    /// <summary>
    /// The device's nodes go under the node of its most precise place: employee, room, floor,
    /// building, location, then department. Without a place nothing moves; a place without a node
    /// fails (620).
    /// </summary>
    private async Task<JsonResponse> MoveToPlaceAsync(int deviceMDLogGroupID, string description, CancellationToken cancellationToken)
    {
        var place = await _deviceMDLogGroupRepository.GetAsync(x => x.DeviceMDLogGroupID == deviceMDLogGroupID, cancellationToken).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
        if (place == null)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.EntityNotFound
            };
        }
        var (nodeType, refID) = place.EmployeeID != null ? (ConnectedNodeType.Employee, place.EmployeeID)
            : place.RoomID != null ? (ConnectedNodeType.Room, place.RoomID)
            : place.FloorID != null ? (ConnectedNodeType.Floor, place.FloorID)
            : place.BuildingID != null ? (ConnectedNodeType.Building, place.BuildingID)
            : place.LocationID != null ? (ConnectedNodeType.Location, place.LocationID)
            : (ConnectedNodeType.Department, place.DepartmentID);
        if (refID == null)
        {
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
        var target = await _logGroupRepository.GetAsync(x => x.RefType == (int)nodeType && x.RefID == refID, x => (int?)x.LogGroupID, cancellationToken).FirstOrDefaultAsync(cancellationToken);
        if (target == null)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = TreeUpdateFailed
            };
        }
        var nodes = await _logGroupRepository.GetAsync(x => x.DeviceMDLogGroupID == deviceMDLogGroupID && x.ParentLogGroupID != target, x => x.LogGroupID, cancellationToken).ToListAsync(cancellationToken);
        if (nodes.Count == 0)
        {
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
        return await _logGroupService.MoveTreeNodeAsync(nodes, target.Value, description);
    }
    #endregion
}
