/*
 * Exposes paged listing, lookup by ID, save and delete for SWCatalogEmailNotification rows, and
 * wraps each outcome in a JsonResponse. Every method goes through the one injected repository. The
 * To… extension methods convert between entities and the IO model. Only the lookup by ID turns
 * exceptions into a failed response; the other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SWCatalogEmailNotificationService : ISWCatalogEmailNotificationService, IScopedDependency
{
    private readonly IRepository<SWCatalogEmailNotification> _sWCatalogEmailNotificationRepository;

    public SWCatalogEmailNotificationService(IRepository<SWCatalogEmailNotification> sWCatalogEmailNotificationRepository)
    {
        _sWCatalogEmailNotificationRepository = sWCatalogEmailNotificationRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // Builds a filter that matches every row. The count is taken before paging, so TotalCount
        // covers all rows and not just the returned page.
        var queryable = _sWCatalogEmailNotificationRepository.GetAsync(x => true, cancellationToken);
        var total = queryable.Count();
        // A pageSize of -1 turns paging off. All rows come back, reported as page 0 with PageSize
        // equal to the row count.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await queryable.ToListAsync()).ToSWCatalogEmailNotificationIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        // Orders by ID so pages stay stable between calls, then skips whole pages. For example,
        // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
        var items = await queryable.OrderBy(x => x.SWCatalogEmailNotificationID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = items.ToSWCatalogEmailNotificationIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // When no row has this ID, data is null, and the response is a success with null Data
            // rather than an error.
            var data = await _sWCatalogEmailNotificationRepository.GetAsync(x => x.SWCatalogEmailNotificationID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data?.ToSWCatalogEmailNotificationIOModel()
            };
        }
        catch (Exception e)
        {
            // Any failure in the query is reported as a generic database error carrying the
            // exception message.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.GenericErrorDatabase,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SWCatalogEmailNotificationIOModel model, CancellationToken cancellationToken)
    {
        // A null model gives a null item. In that case nothing is written, and success is returned
        // with null Data. Every non-null item is saved through UpdateAsync.
        var item = model?.ToSWCatalogEmailNotification();
        if (item != null)
        {
            await _sWCatalogEmailNotificationRepository.UpdateAsync(item, cancellationToken);
        }
        return new JsonResponse
        {
            IsSuccess = true,
            Data = item?.SWCatalogEmailNotificationID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not any row matched the ID.
        await _sWCatalogEmailNotificationRepository.DeleteAsync(x => x.SWCatalogEmailNotificationID == id, cancellationToken);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }
}
