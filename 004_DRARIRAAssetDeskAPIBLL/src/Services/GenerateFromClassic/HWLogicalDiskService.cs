/*
 * Serves logical disk records: paged listing, lookup by ID, lookup by device, store and delete,
 * with each result wrapped in a JsonResponse. Every method queries the single injected repository.
 * The query from GetAsync is shaped further with LINQ, materialised with EF Core async calls and
 * mapped through ToHWLogicalDiskIOModel. Only the by-ID and by-device reads catch exceptions,
 * turning them into an INTERNAL_SERVER_ERROR response that carries the exception message.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWLogicalDiskService : IHWLogicalDiskService, IScopedDependency
{
    private readonly IRepository<HWLogicalDisk> _hWLogicalDiskRepository;

    public HWLogicalDiskService(IRepository<HWLogicalDisk> hWLogicalDiskRepository)
    {
        _hWLogicalDiskRepository = hWLogicalDiskRepository;
    }

    /// <summary>
    /// A pageSize of -1 returns every row in no set order, reporting page 0 and the total as the
    /// page size. Any other value returns one page ordered by HWLogicalDiskID.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var hwlogicaldisk = _hWLogicalDiskRepository.GetAsync(x => true, cancellationToken, null);
        // Counted before paging so TotalCount covers all rows, not just the returned page.
        var total = hwlogicaldisk.Count();
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await hwlogicaldisk.ToListAsync()).ToHWLogicalDiskIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total,
            };
        }

        // Example: pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30. Ordering
        // by ID first gives Skip and Take a fixed order to work on.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = (await hwlogicaldisk.OrderBy(x => x.HWLogicalDiskID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToHWLogicalDiskIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total,
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // When no row matches, Data is null while IsSuccess stays true, so callers must check
            // Data and not just the flag.
            var hwlogicaldisk = await _hWLogicalDiskRepository.GetAsync(x => x.HWLogicalDiskID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = hwlogicaldisk?.ToHWLogicalDiskIOModel(),
            };
        }
        catch (Exception exception)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.INTERNAL_SERVER_ERROR,
                Message = exception.Message,
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(HWLogicalDiskIOModel model, CancellationToken cancellationToken)
    {
        // A null model writes nothing, yet the response still reports success, with null Data.
        var hwlogicaldisk = model?.ToHWLogicalDisk();
        if (hwlogicaldisk != null)
        {
            // Every stored model goes through UpdateAsync. Data then carries HWLogicalDiskID as it
            // stands on the entity after this call.
            await _hWLogicalDiskRepository.UpdateAsync(hwlogicaldisk, cancellationToken, true);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = hwlogicaldisk?.HWLogicalDiskID,
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The method inspects no outcome from the repository, so success is returned whether or
        // not any row matched the ID.
        await _hWLogicalDiskRepository.DeleteAsync(
            x => x.HWLogicalDiskID == id,
            cancellationToken,
            true);

        return new JsonResponse()
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // The asset ID is matched against DeviceID. When nothing matches, an empty list is
            // passed on for conversion.
            var CliModel = await _hWLogicalDiskRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken, null).ToListAsync();
            var ioModels = CliModel?.ToHWLogicalDiskIOModel();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = ioModels,
            };
        }
        catch (Exception exception)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.INTERNAL_SERVER_ERROR,
                Message = exception.Message,
            };
        }
    }
}
