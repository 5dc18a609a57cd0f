/*
 * Serves paged listing, lookup by ID, save and delete for SWCatalog rows, and returns each outcome
 * as a JsonResponse. Saving also stamps audit fields with the local time and with the user name
 * from the injected context service. Only GetByIdAsync catches exceptions; the other methods let
 * them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SWCatalogService : ISWCatalogService, IScopedDependency
{
    private readonly IRepository<SWCatalog> _sWCatalogRepository;
    private readonly ICurrentContextService _currentContextService;
    public SWCatalogService(IRepository<SWCatalog> sWCatalogRepository, ICurrentContextService currentContextService)
    {
        _sWCatalogRepository = sWCatalogRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // Matches every row. The total is counted before paging, so TotalCount reflects the whole
        // set.
        var queryable = _sWCatalogRepository.GetAsync(x => true , cancellationToken);
        var total = queryable.Count();
        // A pageSize of -1 returns every row as a single page 0, and PageSize is set to the row
        // count.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await queryable.ToListAsync()).ToSWCatalogIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        // Ordering by SWCatalogID keeps pages consistent. For example, pageIndex 3 with pageSize
        // 25 skips 75 rows and takes the next 25.
        var items = await queryable.OrderBy(x => x.SWCatalogID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = items.ToSWCatalogIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // A missing ID yields a successful response whose Data is null.
            var data = await _sWCatalogRepository.GetAsync(x => x.SWCatalogID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data?.ToSWCatalogIOModel()
            };
        }
        catch (Exception e)
        {
            // Query failures become a generic database error, with the exception message passed to
            // the caller.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.GenericErrorDatabase,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SWCatalogIOModel model, CancellationToken cancellationToken)
    {
        var item = model?.ToSWCatalog();
        // The user name is read even when the model is null, but it is only used when there is an
        // item to save.
        var userName = _currentContextService.GetCurrentUserName();
        if (item != null)
        {
            // The audit fields are set after the conversion from the IO model, so any values the
            // model carried for them are overwritten. Both user fields get the same name.
            item.LastUpdate = DateTime.Now;
            item.LastUpdateUser = userName;
            item.LastUpdateLogOnUser = userName;
            await _sWCatalogRepository.UpdateAsync(item, cancellationToken);
        }
        return new JsonResponse
        {
            IsSuccess = true,
            Data = item?.SWCatalogID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // No check is made that a row with this ID existed, so deleting an absent ID still reports
        // success.
        await _sWCatalogRepository.DeleteAsync(x => x.SWCatalogID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }
}
