using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// The asset groups (table DeviceGroup), which the UI calls AssetGroup.
/// </summary>
public class DeviceGroupService : IDeviceGroupService, IScopedDependency
{
    #region FIELDS
    private readonly IRepository<DeviceGroup> _deviceGroupRepository;
    private readonly IRepository<DeviceType> _deviceTypeRepository;
    private readonly ICurrentContextService _currentContextService;
    #endregion

    #region CTOR
    public DeviceGroupService(IRepository<DeviceGroup> deviceGroupRepository, IRepository<DeviceType> deviceTypeRepository, ICurrentContextService currentContextService)
    {
        _deviceGroupRepository = deviceGroupRepository;
        _deviceTypeRepository = deviceTypeRepository;
        _currentContextService = currentContextService;
    }
    #endregion

    #region METHODS
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0)
    {
        var query = _deviceGroupRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync(cancellationToken)).ToDeviceGroupIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var list = await query.OrderBy(x => x.DeviceGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToDeviceGroupIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var deviceGroup = await _deviceGroupRepository.GetAsync(x => x.DeviceGroupID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = deviceGroup?.ToDeviceGroupIOModel()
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

    public async Task<JsonResponse> StoreAsync(DeviceGroupIOModel model, CancellationToken cancellationToken)
    {
        var deviceGroup = model?.ToDeviceGroup();
        if (deviceGroup != null)
        {
            await _deviceGroupRepository.UpdateAsync(deviceGroup, cancellationToken);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = deviceGroup?.DeviceGroupID
        };
    }

    /// <summary>
    /// A group that asset types still belong to is not deleted (621, with the group's name).
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        if (await _deviceTypeRepository.GetAsync(x => x.DeviceGroupID == id, cancellationToken).AnyAsync(cancellationToken))
        {
            var name = await _deviceGroupRepository.GetAsync(x => x.DeviceGroupID == id, cancellationToken).Select(x => x.DeviceGroupName).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.CannotBeDeletedUsedIn,
                Data = name ?? ""
            };
        }
        await _deviceGroupRepository.DeleteAsync(x => x.DeviceGroupID == id, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }

    /// <summary>
    /// The grid rows, with the UI's column names (AssetGroup*) beside the key DeviceGroupID.
    /// </summary>
    public async Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken)
    {
        var rows = await _deviceGroupRepository.GetAsync(x => true, cancellationToken).OrderBy(x => x.DeviceGroupID)
            .Select(x => new { x.DeviceGroupID, AssetGroupID = x.DeviceGroupID, AssetGroupName = x.DeviceGroupName, AssetGroupDescription = x.Description })
            .ToListAsync(cancellationToken);
        var table = rows.ToDataTable();
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = new RtReportExpandoDataResponseModel()
            {
                Data = table.ToListDynamic(),
                DicColumnTypeCode = table.ToDicTypeCode()
            }
        };
    }

    /// <summary>
    /// Every group, with the highest object right that the current user's roles hold on it (null
    /// when no role names the group).
    /// </summary>
    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        var userAdminID = _currentContextService.GetCurrentUserId();
        var data = await _deviceGroupRepository.GetAsync(x => true, cancellationToken).OrderBy(x => x.DeviceGroupName)
            .Select(x => new AsseGroupSelectListItem
            {
                AssetGroupID = x.DeviceGroupID,
                AssetGroupName = x.DeviceGroupName,
                AssetGroupDescription = x.Description,
                ObjectRight = x.UserRoleToDeviceGroups.Where(r => r.UserRole.UserAdminToUserRoles.Any(u => u.UserAdminID == userAdminID)).Max(r => (int?)r.ObjectRight)
            }).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = data
        };
    }
    #endregion
}
