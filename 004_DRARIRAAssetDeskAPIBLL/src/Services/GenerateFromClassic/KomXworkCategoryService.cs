/*
 * Serves list, single-record, store and delete operations for KomXworkCategory records through one
 * injected repository. Results are returned as JsonResponse objects. Entities are mapped to
 * KomXworkCategoryIOModel for output, and input models are mapped back with ToKomXworkCategory.
 * Error handling is limited to GetByIdAsync, which catches exceptions; failures elsewhere reach
 * the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class KomXworkCategoryService : IKomXworkCategoryService, IScopedDependency
{
    private readonly IRepository<KomXworkCategory> _komXworkCategoryRepository;

    public KomXworkCategoryService(IRepository<KomXworkCategory> komXworkCategoryRepository)
    {
        _komXworkCategoryRepository = komXworkCategoryRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // An always-true filter yields the full set as a deferred query, which the count and the
        // paging steps below each execute separately.
        var data = _komXworkCategoryRepository.GetAsync(x => true, cancellationToken);

        var total = data.Count();

        // With pageSize -1 the response reports PageIndex 0 and sets PageSize equal to the total.
        // The list is not sorted here.
        if (pageSize == -1) // Tüm liste
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await data.ToListAsync(default)).ToKomXworkCategoryIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Skip is pageSize times pageIndex, so pageIndex is zero-based: index 0 with size 25 gives
        // the first 25 rows by ID. The sort keeps page boundaries consistent.
        var model = await data
            .OrderBy(x => x.KomXworkCategoryID)
            .Skip(pageSize * pageIndex)
            .Take(pageSize)
            .ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = model.ToKomXworkCategoryIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var komxworkcategory = await _komXworkCategoryRepository
                .GetAsync(x => x.KomXworkCategoryID == id, cancellationToken)
                .FirstOrDefaultAsync();

            // When no row has this ID, Data stays null while IsSuccess remains true.
            KomXworkCategoryIOModel? model = null;
            if (komxworkcategory != null)
            {
                model = komxworkcategory.ToKomXworkCategoryIOModel();
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = model
            };
        }
        catch (Exception e)
        {
            // Exceptions from the query or mapping become a failed response with code 600 and the
            // exception text.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.AdTableError_InternalError_600,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(KomXworkCategoryIOModel model, CancellationToken cancellationToken)
    {
        // When model is null no repository call is made; the caller still gets IsSuccess true and
        // a null ID.
        var komxworkcategory = model?.ToKomXworkCategory();
        if (komxworkcategory != null)
        {
            await _komXworkCategoryRepository.UpdateAsync(komxworkcategory, cancellationToken);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = komxworkcategory?.KomXworkCategoryID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not a row with this ID existed.
        await _komXworkCategoryRepository.DeleteAsync(x => x.KomXworkCategoryID == id, cancellationToken);

        return new JsonResponse
        {
            IsSuccess = true
        };
    }
}
