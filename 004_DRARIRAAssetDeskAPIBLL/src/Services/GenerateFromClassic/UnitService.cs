/*
 * Serves paged listing, single lookup, saving and deleting of Unit records through a repository,
 * and wraps each result in a JsonResponse. Reads turn entities into IO models with ToUnitIOModel.
 * Saves turn the IO model back into an entity with ToUnit and stamp audit fields with the user
 * name from the context service before the update. Each method passes its cancellation token to
 * the repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Unit Service methodes
/// </summary>
public class UnitService : IUnitService, IScopedDependency
{
    private readonly IRepository<Unit> _unitRepository;
    private readonly ICurrentContextService _currentContextService;

    public UnitService(IRepository<Unit> unitRepository, ICurrentContextService currentContextService)
    {
        _unitRepository = unitRepository;
        _currentContextService = currentContextService;
    }

    /// <summary>
    /// Gets all units
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <param name="pageIndex"></param>
    /// <param name="pageSize"></param>
    /// <returns></returns>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The filter matches every unit, and Count runs before paging, so TotalCount always covers
        // all units and not just the page.
        var results = _unitRepository.GetAsync(x => true, cancellationToken);
        var total = results.Count();

        // A page size of -1 turns paging off: every unit is returned unordered, with PageIndex 0
        // and PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse() { IsSuccess = true, Data = (await results.ToListAsync()).ToUnitIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }

        // The page index counts from zero. For example, pageIndex 2 with pageSize 10 skips 20
        // units and returns the 21st to 30th by UnitID, and the ordering keeps the pages stable.
        var items = await results.OrderBy(x => x.UnitID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse() { IsSuccess = true, Data = items.ToUnitIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    /// <summary>
    /// Gets unit by id
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // An unknown id gives null Data but still reports success; only thrown exceptions turn
            // into a failed response carrying the message.
            var result = (await _unitRepository.GetAsync(x => x.UnitID == id, cancellationToken).FirstOrDefaultAsync())?.ToUnitIOModel();
            return new JsonResponse() { IsSuccess = true, Data = result };
        }
        catch (Exception ex)
        {
            return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.Exception, Message = ex.Message };
        }
    }

    /// <summary>
    /// Store unit into database
    /// </summary>
    /// <param name="model"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<JsonResponse> StoreAsync(UnitIOModel model, CancellationToken cancellationToken)
    {
        // A null model leaves the entity null, so nothing is written, yet success is returned with
        // null Data.
        var entity = model?.ToUnit();
        var username = _currentContextService.GetCurrentUserName();

        if (entity != null)
        {
            entity.LastUpdate = DateTime.Now;
            entity.LastUpdateUser = username;
            entity.LastUpdateLogOnUser = username;
            await _unitRepository.UpdateAsync(entity, cancellationToken, true);
        }

        return new JsonResponse() { IsSuccess = true, Data = entity?.UnitID };
    }


    /// <summary>
    /// Deletes unit from database
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Exceptions from the delete are not caught here, unlike in GetByIdAsync.
        await _unitRepository.DeleteAsync(x => x.UnitID == id, cancellationToken, true);
        return new JsonResponse() { IsSuccess = true };
    }
}
