/*
 * Serves DeviceForerun records: paged or full listing, lookup by ID, store and delete. Each method
 * calls the DeviceForerun repository and returns a JsonResponse. On store, the incoming IOModel is
 * converted to an entity and stamped with the local time and with the current user name from the
 * context service before the repository update. On read, entities are mapped back to
 * DeviceForerunIOModel.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class DeviceForerunService : IDeviceForerunService, IScopedDependency
{
    private readonly IRepository<DeviceForerun> _deviceForerunRepository;
    /// <summary>
    /// Supplies the user name written into the audit fields during StoreAsync.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;

    public DeviceForerunService(IRepository<DeviceForerun> deviceForerunRepository, ICurrentContextService currentContextService)
    {
        _deviceForerunRepository = deviceForerunRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // One match-all query serves both the total count and the rows returned below.
        var sql = _deviceForerunRepository.GetAsync(x => true, cancellationToken);

        // Get total count
        var total = sql.Count();
        List<DeviceForerun> entities;
        // A pageSize of -1 means "all records". The method returns at once with PageIndex 0 and
        // PageSize equal to the total count.
        if (pageSize == -1) // list tüm kayıtları getir.
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await sql.ToListAsync()).ToDeviceForerunIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            // Perform pagination
            entities = await sql.OrderBy(x => x.DeviceForerunID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        }

        // Generate the response
        var responseData = entities.ToDeviceForerunIOModel();

        // Entities here is one page in DeviceForerunID order. For example, pageIndex 1 with
        // pageSize 50 skips 50 rows and returns rows 51 to 100. The response echoes the requested
        // pageIndex and pageSize alongside the unpaged TotalCount.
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
            // FirstOrDefaultAsync returns null for an unknown ID. Mapping is then skipped and the
            // response is a success carrying null Data.
            var deviceforerun = (await _deviceForerunRepository.GetAsync(x => x.DeviceForerunID == id, cancellationToken).FirstOrDefaultAsync())?.ToDeviceForerunIOModel();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = deviceforerun
            };

        }
        catch (Exception ex)
        {
            // Exceptions from the lookup are returned as a failed response with QueryError and the
            // exception message instead of being thrown.
            return new JsonResponse() { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.QueryError, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(DeviceForerunIOModel model, CancellationToken cancellationToken)
    {
        // A null model leaves deviceForerun null, so no update is issued.
        var deviceForerun = model?.ToDeviceForerun();
        var currentUserName = _currentContextService.GetCurrentUserName();
        if (deviceForerun != null)
        {
            // Local time and the current user name overwrite any audit values the client sent in
            // the model.
            deviceForerun.LastUpdate = DateTime.Now;
            deviceForerun.LastUpdateUser = currentUserName;
            deviceForerun.LastUpdateLogOnUser = currentUserName;
            await _deviceForerunRepository.UpdateAsync(deviceForerun, cancellationToken);
        }
        // The response always reports success. Data is the entity's ID as read after UpdateAsync,
        // or null when nothing was stored.
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = deviceForerun?.DeviceForerunID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletes by the ID predicate and reports success. Repository exceptions are not caught
        // and reach the caller.
        await _deviceForerunRepository.DeleteAsync(x => x.DeviceForerunID == id, cancellationToken, true);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
}
