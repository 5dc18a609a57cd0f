/*
 * Handles paged listing, lookup by id, save and delete for SWHotfixCatalog records, using an
 * injected repository for data access and a current-context service for the acting user. Reads
 * build a query via the repository's GetAsync and run it with EF Core async operators, returning
 * the results in a JsonResponse. StoreAsync is the only method that uses the context service: it
 * stamps the last-update time and user onto the entity before passing it to UpdateAsync. Only
 * GetByIdAsync catches exceptions; the other methods let them propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SWHotfixCatalogService(IRepository<SWHotfixCatalog> sWHotfixCatalogRepository, ICurrentContextService currentContextService) : ISWHotfixCatalogService, IScopedDependency
{
    private readonly IRepository<SWHotfixCatalog> _sWHotfixCatalogRepository = sWHotfixCatalogRepository;

    private readonly ICurrentContextService _currentContextService= currentContextService;

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _sWHotfixCatalogRepository.GetAsync(x => true, cancellationToken, null);
        // The count covers the whole table and is taken before paging, so TotalCount is
        // independent of pageIndex and pageSize.
        var total = query.Count();
        // A pageSize of -1 returns all rows at once and reports PageIndex 0 with PageSize equal to
        // the total.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSWHotfixCatalogIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        // Ordering by SWHotfixCatalogID makes the Skip offset meaningful; pageIndex 3 with
        // pageSize 20 skips 60 rows and takes the next 20.
        var sWHotfixCatalogs = await query.OrderBy(x => x.SWHotfixCatalogID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = sWHotfixCatalogs.ToSWHotfixCatalogIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id,CancellationToken cancellationToken)
    {
        try
        {
            // A missing id gives null, which is returned as a successful response with null Data
            // rather than as a failure.
            var result = await _sWHotfixCatalogRepository.GetAsync(x => x.SWHotfixCatalogID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result != null ? result.ToSWHotfixCatalogIOModel() : null,
            };
        }
        catch (Exception ex)
        {
            // Any exception is mapped to ErrorObjectNotFound, carrying the exception message.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.ErrorObjectNotFound,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SWHotfixCatalogIOModel model,CancellationToken cancellationToken)
    {
        var sWHotfixCatalog = model?.ToSWHotfixCatalog();
        // The user name is fetched before the null check, so it is requested even when the model
        // is null and nothing is saved.
        var currentUserName = _currentContextService.GetCurrentUserName();
        if (sWHotfixCatalog != null)
        {
            // LastUpdate takes local server time from DateTime.Now, and both user fields receive
            // the same current user name, overwriting whatever the mapped entity held before the
            // save.
            sWHotfixCatalog.LastUpdate = DateTime.Now;
            sWHotfixCatalog.LastUpdateUser = currentUserName;
            sWHotfixCatalog.LastUpdateLogOnUser = currentUserName;
            await _sWHotfixCatalogRepository.UpdateAsync(sWHotfixCatalog,cancellationToken, true);
        }
        return new JsonResponse
        {
            IsSuccess = true,
            Data = sWHotfixCatalog?.SWHotfixCatalogID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id,CancellationToken cancellationToken)
    {
        // Success is reported whenever DeleteAsync returns, whether or not any row had the given
        // id.
        await _sWHotfixCatalogRepository.DeleteAsync(x => x.SWHotfixCatalogID == id, cancellationToken, true);
        return new JsonResponse
        {
            IsSuccess = true,
        };
    }
}
