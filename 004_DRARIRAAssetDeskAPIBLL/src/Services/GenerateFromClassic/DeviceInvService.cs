using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Inventory check records of devices: paging, read, store and delete.
/// </summary>
public class DeviceInvService(IRepository<DeviceInv> deviceInvRepository, ICurrentContextService currentContextService) : IDeviceInvService, IScopedDependency
{
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0)
    {
        var query = deviceInvRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        var list = pageSize == -1 ? await query.ToListAsync(cancellationToken) : await query.Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse { IsSuccess = true, Data = list.ToDeviceInvIOModel(), PageIndex = pageSize == -1 ? 0 : pageIndex, PageSize = pageSize == -1 ? total : pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        var deviceInv = await deviceInvRepository.GetAsync(x => x.DeviceInvID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
        return new JsonResponse { IsSuccess = true, Data = deviceInv?.ToDeviceInvIOModel() };
    }

    public async Task<JsonResponse> StoreAsync(DeviceInvIOModel model, CancellationToken cancellationToken)
    {
        var deviceInv = model?.ToDeviceInv();
        if (deviceInv != null)
        {
            deviceInv.LastUpdate = DateTime.Now;
            deviceInv.LastUpdateUser = deviceInv.LastUpdateLogOnUser = currentContextService.GetCurrentUserName();
            await deviceInvRepository.UpdateAsync(deviceInv, cancellationToken);
        }
        return new JsonResponse { IsSuccess = true, Data = deviceInv?.DeviceInvID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await deviceInvRepository.DeleteAsync(x => x.DeviceInvID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
