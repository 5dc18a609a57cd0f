/*
 * Lists, looks up, saves and deletes DevIDHistory rows through a generic repository, mapping
 * entities to IO models and back and wrapping each result in a JsonResponse. Reads count the full
 * query, then load either every row or one page ordered by DevIDHistoryID. Saves stamp the entity
 * with the local time and the current user name before calling the repository's UpdateAsync.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class DevIDHistoryService : IDevIDHistoryService, IScopedDependency
{
    private readonly IRepository<DevIDHistory> _devIDHistoryRepository;
    private readonly ICurrentContextService _currentContextService;

    public DevIDHistoryService(
        IRepository<DevIDHistory> devIDHistoryRepository,
        ICurrentContextService currentContextService)
    {
        _devIDHistoryRepository = devIDHistoryRepository;
        _currentContextService = currentContextService;
    }
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var data = _devIDHistoryRepository.GetAsync(x => true, cancellationToken);
        // The count is a separate synchronous query over all rows, so TotalCount covers the whole
        // table, not just the page.
        var total = data.Count();
        // A pageSize of -1 turns paging off: all rows load without ordering, and PageSize reports
        // the row count.
        if(pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await data.ToListAsync()).ToDevIDHistoryIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        // Pages are zero-based: pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to
        // 30 by ID.
        var f = (await data.OrderBy(x => x.DevIDHistoryID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToDevIDHistoryIOModel();
        return new JsonResponse { IsSuccess = true, Data = f, PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // An unknown ID still gives IsSuccess true with null Data; only an exception gives
            // IsSuccess false with its message.
            var res = await _devIDHistoryRepository.GetAsync(x => x.DevIDHistoryID == id, cancellationToken).FirstOrDefaultAsync();
            var response = res == null ? null : res.ToDevIDHistoryIOModel();
            return new JsonResponse { IsSuccess = true, Data = response };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.OtherErrors, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> StoreAsync(DevIDHistoryIOModel? model, CancellationToken cancellationToken)
    {
        var response = model?.ToDevIDHistory();
        var currentUserName = _currentContextService.GetCurrentUserName();
        // A null model skips the repository and still returns success with null Data.
        if (response is not null)
        {
            // These audit fields are overwritten whatever the model carried, and both user fields
            // get the same name.
            response.LastUpdate = DateTime.Now;
            response.LastUpdateUser = currentUserName;
            response.LastUpdateLogOnUser = currentUserName;
            await _devIDHistoryRepository.UpdateAsync(response, cancellationToken);
        }
        return new JsonResponse { IsSuccess = true, Data = response?.DevIDHistoryID };
    }
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _devIDHistoryRepository.DeleteAsync(x => x.DevIDHistoryID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
