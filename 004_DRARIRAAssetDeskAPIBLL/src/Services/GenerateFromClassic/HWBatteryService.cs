/*
 * Serves battery records as JsonResponse envelopes through one injected repository: a full or
 * paged listing, a lookup by ID, all batteries for one device, a store and a delete. Each read
 * builds a repository query from a predicate, turns the entities into IO models with
 * ToHWBatteryIOModel and wraps the result. Store goes the other way with ToHWBattery. The methods
 * share only the repository, so they need no call order.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWBatteryService : IHWBatteryService, IScopedDependency
{
    /// <summary>
    /// Holds the only state in the class; every method reads or writes battery rows through it.
    /// </summary>
    private readonly DRARIRA.AssetDesk.API.Core.Data.IRepository<HWBattery> _hWBatteryRepository;

    public HWBatteryService(
        DRARIRA.AssetDesk.API.Core.Data.IRepository<HWBattery> hWBatteryRepository

    )
    {
        _hWBatteryRepository = hWBatteryRepository;
    }

    /// <summary>
    /// A pageSize of -1 returns the whole table, with PageIndex 0 and PageSize equal to the row
    /// count. Any other size sorts by HWBatteryID so that Skip and Take give fixed pages: pageIndex
    /// 2 with pageSize 10 skips 20 rows and returns rows 21 to 30. No exception is caught here, so
    /// failures reach the caller.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _hWBatteryRepository.GetAsync(x => true, cancellationToken);

        // Counted before paging, so TotalCount is the size of the whole table, not of the page. It
        // runs as a separate synchronous query ahead of the fetch.
        var total = query.Count();
        if (pageSize == -1)
        {
            var data = await query.ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToHWBatteryIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var items = await query.OrderBy(x => x.HWBatteryID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = items.ToHWBatteryIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    /// <summary>
    /// An unknown ID is not an error: the response still succeeds, with null Data. Only an
    /// exception gives IsSuccess false, and its message is passed through.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _hWBatteryRepository.GetAsync(x => x.HWBatteryID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ToHWBatteryIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.Exception,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// A null model skips the repository call and still returns success with null Data. The
    /// returned ID is read from the same entity object once UpdateAsync has finished.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(HWBatteryIOModel model, CancellationToken cancellationToken)
    {
        var item = model?.ToHWBattery();
        if (item != null)
        {
            await _hWBatteryRepository.UpdateAsync(item, cancellationToken);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = item?.HWBatteryID
        };
    }

    /// <summary>
    /// Success is returned without checking whether any row matched the ID.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _hWBatteryRepository.DeleteAsync(x => x.HWBatteryID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }

    /// <summary>
    /// The asset ID is compared with the DeviceID column. When nothing matches, ToListAsync yields
    /// an empty list before mapping, not null.
    /// </summary>
    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _hWBatteryRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
            var result = item?.ToHWBatteryIOModel();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.Exception,
                Message = ex.Message
            };
        }
    }
}
