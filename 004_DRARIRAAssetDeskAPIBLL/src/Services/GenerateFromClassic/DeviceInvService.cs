using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Inventory check records of devices: paging, read, store and delete.
/// </summary>
public class DeviceInvService : IDeviceInvService, IScopedDependency
{
    #region FIELDS
    private readonly IRepository<DeviceInv> _deviceInvRepository;
    private readonly ICurrentContextService _currentContextService;
    #endregion

    #region CTOR
    public DeviceInvService(IRepository<DeviceInv> deviceInvRepository, ICurrentContextService currentContextService)
    {
        _deviceInvRepository = deviceInvRepository;
        _currentContextService = currentContextService;
    }
    #endregion

    #region METHODS
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0)
    {
        var query = _deviceInvRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync(cancellationToken)).ToDeviceInvIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var list = await query.OrderBy(x => x.DeviceInvID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToDeviceInvIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var deviceInv = await _deviceInvRepository.GetAsync(x => x.DeviceInvID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = deviceInv?.ToDeviceInvIOModel()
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

    public async Task<JsonResponse> StoreAsync(DeviceInvIOModel model, CancellationToken cancellationToken)
    {
        var deviceInv = model?.ToDeviceInv();
        if (deviceInv != null)
        {
            deviceInv.LastUpdate = DateTime.Now;
            deviceInv.LastUpdateUser = deviceInv.LastUpdateLogOnUser = _currentContextService.GetCurrentUserName();
            await _deviceInvRepository.UpdateAsync(deviceInv, cancellationToken);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = deviceInv?.DeviceInvID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _deviceInvRepository.DeleteAsync(x => x.DeviceInvID == id, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
    #endregion
}
