/*
 * Offers list, lookup, save and delete for Dictionary rows through a generic repository, mapping
 * entities to IO models and wrapping results in a JsonResponse. Listing counts all rows, then
 * returns everything or one page ordered by DictionaryID. Unlike the other services, saving sets
 * no audit fields and needs no user context.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class DictionaryService : IDictionaryService, IScopedDependency
{
    private readonly IRepository<Dictionary> _dictionaryRepository;

    public DictionaryService(
        IRepository<Dictionary> dictionaryRepository)
    {
        _dictionaryRepository = dictionaryRepository;
    }
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var data = _dictionaryRepository.GetAsync(x => true, cancellationToken);
        // Synchronous count over all rows, taken before paging, so TotalCount is independent of
        // the requested page.
        var total = data.Count();
        // pageSize -1 means all rows, unordered, with PageSize set to the total.
        if(pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await data.ToListAsync()).ToDictionaryIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        // Zero-based paging: pageIndex 0 with pageSize 50 returns the first 50 rows by ID.
        var f = (await data.OrderBy(x => x.DictionaryID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToDictionaryIOModel();
        return new JsonResponse { IsSuccess = true, Data = f, PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var res = await _dictionaryRepository.GetAsync(x => x.DictionaryID == id, cancellationToken).FirstOrDefaultAsync();
            // An absent ID returns IsSuccess true with null Data; only exceptions produce a
            // failure.
            var response = res == null ? null : res.ToDictionaryIOModel();
            return new JsonResponse { IsSuccess = true, Data = response };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.OtherErrors, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> StoreAsync(DictionaryIOModel? model, CancellationToken cancellationToken)
    {
        var response = model?.ToDictionary();
        // The model goes to UpdateAsync unchanged; a null model skips the repository and returns
        // null Data.
        if (response is not null)
        {
            await _dictionaryRepository.UpdateAsync(response, cancellationToken);
        }
        return new JsonResponse { IsSuccess = true, Data = response?.DictionaryID };
    }
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Errors propagate to the caller; IsSuccess is true whenever DeleteAsync completes.
        await _dictionaryRepository.DeleteAsync(x => x.DictionaryID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
