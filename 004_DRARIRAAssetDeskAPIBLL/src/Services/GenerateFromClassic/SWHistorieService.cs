/*
 * Provides paged listing, lookup by id, lookup by device, save and delete for SWHistorie records
 * over a single injected repository, returning each result in a JsonResponse. Reads start from the
 * repository's GetAsync with a predicate and are executed by EF Core operators such as ToListAsync
 * and FirstOrDefaultAsync. Saving maps the IO model to an entity and passes it to UpdateAsync,
 * then returns the entity's SWHistorieID. Only the by-id and by-device reads catch exceptions;
 * paging, saving and deleting let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SWHistorieService(IRepository<SWHistorie> sWHistorieRepository) : ISWHistorieService, IScopedDependency
{
    private readonly IRepository<SWHistorie> _sWHistorieRepository = sWHistorieRepository;

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _sWHistorieRepository.GetAsync(x => true, cancellationToken, null);
        // Counting runs on the full query before Skip and Take, so TotalCount stays the number of
        // all history rows whichever page is requested.
        var total = query.Count();
        // With pageSize -1 the whole set is returned unpaged, and the response sets PageIndex to 0
        // and PageSize to the row total so callers see one page holding everything.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSWHistorieIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        // Sorting by SWHistorieID keeps pages consistent between requests; for example, pageIndex
        // 0 and pageSize 10 return the first ten ids, while pageIndex 1 returns the next ten.
        var sWHistories = await query.OrderBy(x => x.SWHistorieID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = sWHistories.ToSWHistorieIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id,CancellationToken cancellationToken)
    {
        try
        {
            // No matching row gives null, reported as success with null Data, so callers must test
            // Data rather than IsSuccess to detect absence.
            var result = await _sWHistorieRepository.GetAsync(x => x.SWHistorieID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result != null ? result.ToSWHistorieIOModel() : null,
            };
        }
        catch (Exception ex)
        {
            // Every caught exception is labelled ErrorObjectNotFound regardless of its real cause,
            // and its message becomes the response message.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.ErrorObjectNotFound,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SWHistorieIOModel model,CancellationToken cancellationToken)
    {
        // The null-conditional leaves sWHistorie null for a null model, which skips the write yet
        // still returns IsSuccess true.
        var sWHistorie = model?.ToSWHistorie();
        if (sWHistorie != null)
        {
            await _sWHistorieRepository.UpdateAsync(sWHistorie,cancellationToken, true);
        }
        return new JsonResponse
        {
            IsSuccess = true,
            Data = sWHistorie?.SWHistorieID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id,CancellationToken cancellationToken)
    {
        // Deletion is by predicate on SWHistorieID, and success is returned as soon as DeleteAsync
        // completes.
        await _sWHistorieRepository.DeleteAsync(x => x.SWHistorieID == id, cancellationToken, true);
        return new JsonResponse
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // DeviceID is compared with the asset id; an asset without history yields an empty
            // list inside a successful response.
            var result = await _sWHistorieRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken, null).ToListAsync();
            var model = result?.ToSWHistorieIOModel();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = model,
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.ErrorObjectNotFound,
                Message = ex.Message
            };
        }
    }
}
