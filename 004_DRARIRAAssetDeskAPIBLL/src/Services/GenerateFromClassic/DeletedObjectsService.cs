/*
 * Provides paged listing, lookup by ID, store and delete for DeletedObjects records through one
 * injected repository, and wraps every result in a JsonResponse. Entities are converted to and
 * from DeletedObjectsIOModel by ToDeletedObjectsIOModel and ToDeletedObjects. The service holds no
 * state besides the repository, so its methods can be called in any order.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class DeletedObjectsService : IDeletedObjectsService, IScopedDependency
{
    private readonly IRepository<DeletedObjects> _deletedObjectsRepository;

    public DeletedObjectsService(IRepository<DeletedObjects> deletedObjectsRepository)
    {
        _deletedObjectsRepository = deletedObjectsRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The query starts from a match-all filter and is composed further below, so one query
        // feeds both the total count and the page.
        var sql = _deletedObjectsRepository.GetAsync(x => true, cancellationToken);

        // Get total count
        var total = sql.Count();
        List<DeletedObjects> entities;
        // A pageSize of -1 turns paging off. All rows come back in one response, with PageIndex
        // reported as 0 and PageSize set to the row count.
        if (pageSize == -1) // list tüm kayıtları getir.
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await sql.ToListAsync()).ToDeletedObjectsIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            // Perform pagination
            entities = await sql.OrderBy(x => x.DeletedObjectsID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        }

        // Generate the response
        var responseData = entities.ToDeletedObjectsIOModel();

        // Entities holds one page taken in ID order. For example, pageIndex 2 with pageSize 10
        // skips 20 rows and takes the next 10, which are rows 21 to 30. TotalCount still gives the
        // unpaged total, so callers can work out the number of pages.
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
            // FirstOrDefaultAsync yields null when no row has this ID, and the null-conditional
            // then skips mapping. A missing record therefore returns success with null Data, not
            // an error.
            var deletedobjects = (await _deletedObjectsRepository.GetAsync(x => x.DeletedObjectsID == id, cancellationToken).FirstOrDefaultAsync())?.ToDeletedObjectsIOModel();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = deletedobjects
            };

        }
        catch (Exception ex)
        {
            // In this service only lookup by ID turns exceptions into a failed response, carrying
            // QueryError and the exception message. The other methods let exceptions propagate.
            return new JsonResponse() { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.QueryError, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(DeletedObjectsIOModel model, CancellationToken cancellationToken)
    {
        // A null model gives a null entity. In that case nothing is written, and the response
        // still reports success with null Data.
        var deletedobjects = model?.ToDeletedObjects();
        if (deletedobjects != null)
        {
            // LastUpdate is overwritten with local server time, whatever value the incoming model
            // carried.
            deletedobjects.LastUpdate = DateTime.Now;
            await _deletedObjectsRepository.UpdateAsync(deletedobjects, cancellationToken);
        }
        // The returned ID is read from the entity after UpdateAsync has run.
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = deletedobjects?.DeletedObjectsID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The delete is issued for the ID predicate. The response reports success and does not say
        // whether any row matched.
        await _deletedObjectsRepository.DeleteAsync(x => x.DeletedObjectsID == id, cancellationToken, true);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
}
