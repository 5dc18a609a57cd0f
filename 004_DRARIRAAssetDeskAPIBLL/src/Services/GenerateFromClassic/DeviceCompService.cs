/*
 * Handles DeviceComp records for paged listing, single lookup, store and delete, and returns every
 * result as a JsonResponse. It combines a DeviceComp repository with the current-context service.
 * The context service supplies the user name that is stamped on each stored record, together with
 * the local time. Entities are mapped to and from DeviceCompIOModel at the boundaries of each
 * method.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class DeviceCompService : IDeviceCompService, IScopedDependency
{
    private readonly IRepository<DeviceComp> _deviceCompRepository;
    /// <summary>
    /// Used only by StoreAsync, to read the name of the user behind the current call.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;

    public DeviceCompService(IRepository<DeviceComp> deviceCompRepository, ICurrentContextService currentContextService)
    {
        _deviceCompRepository = deviceCompRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // This match-all query is counted first and then either fully materialised or paged,
        // depending on pageSize.
        var sql = _deviceCompRepository.GetAsync(x => true, cancellationToken);

        // Get total count
        var total = sql.Count();
        List<DeviceComp> entities;
        // A pageSize of -1 returns every row in one response. PageIndex is reported as 0 and
        // PageSize equals the total, so the response still looks like a single page.
        if (pageSize == -1) // list tüm kayıtları getir.
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await sql.ToListAsync()).ToDeviceCompIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            // Perform pagination
            entities = await sql.OrderBy(x => x.DeviceCompID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        }

        // Generate the response
        var responseData = entities.ToDeviceCompIOModel();

        // The page is taken in DeviceCompID order, which keeps page boundaries stable across
        // requests. For example, with pageIndex 0 and pageSize 25 it skips 0 rows and takes the
        // first 25. TotalCount stays the full row count.
        var response = new JsonResponse
        {
            IsSuccess = true,
            Data = responseData,
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };

        return response;
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // When no row matches, the null-conditional leaves Data null and the response still
            // reports success.
            var devicecomp = (await _deviceCompRepository.GetAsync(x => x.DeviceCompID == id, cancellationToken).FirstOrDefaultAsync())?.ToDeviceCompIOModel();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = devicecomp
            };

        }
        catch (Exception ex)
        {
            // Any exception during the lookup becomes a failed response with QueryError and the
            // exception message.
            return new JsonResponse() { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.QueryError, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(DeviceCompIOModel model, CancellationToken cancellationToken)
    {
        var deviceComp = model?.ToDeviceComp();
        // The user name is fetched before the null check, so it is read even when there is nothing
        // to store.
        var currentUserName = _currentContextService.GetCurrentUserName();
        if (deviceComp != null)
        {
            deviceComp.LastUpdate = DateTime.Now;
            // The same user name fills both LastUpdateUser and LastUpdateLogOnUser.
            deviceComp.LastUpdateUser = currentUserName;
            deviceComp.LastUpdateLogOnUser = currentUserName;
            await _deviceCompRepository.UpdateAsync(deviceComp, cancellationToken);
        }
        // Data carries the entity's ID read after UpdateAsync, or null when the model was null.
        // IsSuccess is true either way.
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = deviceComp?.DeviceCompID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // No exception handling here, so a failure in the repository propagates to the caller.
        // Otherwise the response reports success without saying whether any row matched.
        await _deviceCompRepository.DeleteAsync(x => x.DeviceCompID == id, cancellationToken, true);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
}
