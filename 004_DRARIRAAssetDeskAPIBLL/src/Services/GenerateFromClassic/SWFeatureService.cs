/*
 * Serves paged, single-item and per-device reads plus save and delete for SWFeature records
 * through one injected repository, and wraps the results in a JsonResponse. Each read builds a
 * query from the repository's GetAsync with a predicate and runs it with EF Core async operators.
 * StoreAsync converts the IO model to an entity, hands it to UpdateAsync and returns the entity's
 * SWFeatureID. GetByIdAsync and GetListByAssetIdAsync turn any exception into a failed response,
 * while the other methods let exceptions propagate to the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SWFeatureService(IRepository<SWFeature> sWFeatureRepository) : ISWFeatureService, IScopedDependency
{
    private readonly IRepository<SWFeature> _sWFeatureRepository = sWFeatureRepository;

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _sWFeatureRepository.GetAsync(x => true, cancellationToken, null);
        // The total is counted over the whole unfiltered query before any paging, so TotalCount
        // reports all rows rather than the size of the returned page.
        var total = query.Count();
        // A pageSize of -1 switches paging off: every row is returned, PageIndex is reported as 0
        // and PageSize as the total row count.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSWFeatureIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        // Ordering by SWFeatureID gives Skip and Take a stable sequence across calls; pageIndex is
        // zero-based, so pageIndex 2 with pageSize 25 skips 50 rows and returns rows 51 to 75.
        var sWFeatures = await query.OrderBy(x => x.SWFeatureID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = sWFeatures.ToSWFeatureIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id,CancellationToken cancellationToken)
    {
        try
        {
            // FirstOrDefaultAsync yields null when no row matches, which ends up as a successful
            // response with null Data rather than an error.
            var result = await _sWFeatureRepository.GetAsync(x => x.SWFeatureID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result != null ? result.ToSWFeatureIOModel() : null,
            };
        }
        catch (Exception ex)
        {
            // Any exception, not only a missing row, is reported under ErrorObjectNotFound, with
            // the exception's message passed through.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.ErrorObjectNotFound,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SWFeatureIOModel model,CancellationToken cancellationToken)
    {
        // A null model leaves sWFeature null, so nothing is written and the response is still
        // successful with null Data.
        var sWFeature = model?.ToSWFeature();
        if (sWFeature != null)
        {
            await _sWFeatureRepository.UpdateAsync(sWFeature,cancellationToken, true);
        }
        // Data carries the SWFeatureID as read from the entity after UpdateAsync has returned.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = sWFeature?.SWFeatureID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id,CancellationToken cancellationToken)
    {
        // The response reports success whenever DeleteAsync returns without throwing, whether or
        // not a row had that id.
        await _sWFeatureRepository.DeleteAsync(x => x.SWFeatureID == id, cancellationToken, true);
        return new JsonResponse
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // Rows are matched on DeviceID, so the asset id is compared with the device key; no
            // matches give an empty list and a successful response.
            var result = await _sWFeatureRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken, null).ToListAsync();
            var model = result?.ToSWFeatureIOModel();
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
