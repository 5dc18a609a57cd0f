/*
 * Serves saved file records through a generic repository, with list, lookup, store and delete
 * operations that each return a JsonResponse. Reads map entities to the IO model. Listing reports
 * the full row count and returns either all rows or a page ordered by SavedFileID. Before the
 * repository's update call, StoreAsync stamps the last-update time and the current user on the
 * entity.
 */
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SavedFileService : ISavedFileService, IScopedDependency
{
    private readonly IRepository<SavedFile> _savedFileRepository;
    private readonly ICurrentContextService _currentContextService;

    public SavedFileService(IRepository<SavedFile> savedFileRepository, ICurrentContextService currentContextService)
    {
        _savedFileRepository = savedFileRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _savedFileRepository.GetAsync(x => true, cancellationToken);
        // The total is counted before paging is applied, so TotalCount stays the same whatever
        // page is requested.
        var total = query.Count();
        // Passing -1 as the page size returns every row in repository order, with PageIndex 0 and
        // PageSize equal to the total.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSavedFileIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // A pageIndex past the last page yields an empty list, e.g. 25 rows with pageSize 10 and
        // pageIndex 3 skips 30 rows and returns none.
        var data = await query.OrderBy(x => x.SavedFileID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = data.ToSavedFileIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // A missing id returns success with null Data; only exceptions are turned into
            // UnknownError responses, which carry the exception message.
            var data = await _savedFileRepository.GetAsync(x => x.SavedFileID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data?.ToSavedFileIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.UnknownError,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SavedFileIOModel model, CancellationToken cancellationToken)
    {
        // The null-conditional call makes a null model produce a null entity, so the save is
        // skipped and the response reports success with null Data.
        var savedfile = model?.ToSavedFile();
        var userName = _currentContextService.GetCurrentUserName();

        if (savedfile != null)
        {
            // Local server time and the current user name are stamped on the entity just before
            // the update, so any values the caller sent for these fields are overwritten.
            savedfile.LastUpdate = DateTime.Now;
            savedfile.LastUpdateUser = userName;
            savedfile.LastUpdateLogOnUser = userName;
            await _savedFileRepository.UpdateAsync(savedfile, cancellationToken, true);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = savedfile?.SavedFileID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletion matches by predicate on the ID, and success is reported once the call
        // completes, whether or not a row matched.
        await _savedFileRepository.DeleteAsync(x => x.SavedFileID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
