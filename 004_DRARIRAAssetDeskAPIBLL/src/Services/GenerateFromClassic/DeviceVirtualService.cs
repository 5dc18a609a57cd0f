/*
 * Serves DeviceVirtual rows through a generic repository, converting between entities and IO
 * models and wrapping each outcome in a JsonResponse. Listing counts all rows, then returns either
 * all of them or one page in DeviceVirtualID order. Lookups go either by the row's own ID or by
 * its DeviceID and catch exceptions into failed responses. Saves stamp local time and the current
 * user name before calling the repository's UpdateAsync.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class DeviceVirtualService : IDeviceVirtualService, IScopedDependency
{
    private readonly IRepository<DeviceVirtual> _deviceVirtualRepository;
    private readonly ICurrentContextService _currentContextService;

    public DeviceVirtualService(
        IRepository<DeviceVirtual> deviceVirtualRepository,
        ICurrentContextService currentContextService)
    {
        _deviceVirtualRepository = deviceVirtualRepository;
        _currentContextService = currentContextService;
    }
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var data = _deviceVirtualRepository.GetAsync(x => true, cancellationToken);
        // Counted synchronously over the unfiltered query before any rows are fetched, so
        // TotalCount is the full row count.
        var total = data.Count();
        // A pageSize of -1 returns every row with no ordering, and reports PageIndex 0 and
        // PageSize equal to the total.
        if(pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await data.ToListAsync()).ToDeviceVirtualIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        // With pageSize 25 and pageIndex 1, 25 rows are skipped and rows 26 to 50 by ID are
        // returned.
        var f = (await data.OrderBy(x => x.DeviceVirtualID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToDeviceVirtualIOModel();
        return new JsonResponse { IsSuccess = true, Data = f, PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // A missing row is not treated as an error: IsSuccess stays true and Data is null.
            var res = await _deviceVirtualRepository.GetAsync(x => x.DeviceVirtualID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = res != null ? res.ToDeviceVirtualIOModel() : null
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.OtherErrors, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // Matches on DeviceID, not on the row's own key; no ordering is applied, so with
            // several matches the row returned is whichever the query yields first.
            var res = await _deviceVirtualRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = res != null ? res.ToDeviceVirtualIOModel() : null
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.OtherErrors, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> StoreAsync(DeviceVirtualIOModel? model, CancellationToken cancellationToken)
    {
        var response = model?.ToDeviceVirtual();
        var currentUserName = _currentContextService.GetCurrentUserName();
        // With a null model nothing is stored and the response carries IsSuccess true with null
        // Data.
        if (response is not null)
        {
            // Audit fields are set here from the server clock and the context user, replacing
            // whatever the model held.
            response.LastUpdate = DateTime.Now;
            response.LastUpdateUser = currentUserName;
            response.LastUpdateLogOnUser = currentUserName;
            await _deviceVirtualRepository.UpdateAsync(response, cancellationToken);
        }
        return new JsonResponse { IsSuccess = true, Data = response?.DeviceVirtualID };
    }
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // No exception handling: repository errors propagate, and IsSuccess is true whenever
        // DeleteAsync completes.
        await _deviceVirtualRepository.DeleteAsync(x => x.DeviceVirtualID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
