/*
 * Serves saved email records through a generic repository, with list, lookup, store and delete
 * calls that each answer with a JsonResponse. Storing differs from a plain pass-through because it
 * first stamps the last-update time and the current user name, taken from the current context
 * service, onto the entity. It then calls the repository's update. Reads convert entities to the
 * IO model, and the list can be paged by a zero-based page index.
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

public class SavedEmailService : ISavedEmailService, IScopedDependency
{
    private readonly IRepository<SavedEmail> _savedEmailRepository;
    private readonly ICurrentContextService _currentContextService;

    public SavedEmailService(IRepository<SavedEmail> savedEmailRepository, ICurrentContextService currentContextService)
    {
        _savedEmailRepository = savedEmailRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _savedEmailRepository.GetAsync(x => true, cancellationToken);
        // The count runs synchronously against the full, unfiltered query before the branch, so
        // TotalCount is the table size in both return paths.
        var total = query.Count();
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSavedEmailIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // pageIndex is zero-based: index 0 skips nothing, and index 3 with pageSize 10 skips 30
        // rows.
        var data = await query.OrderBy(x => x.SavedEmailID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = data.ToSavedEmailIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // Exceptions here become an UnknownError response carrying the exception message,
            // while a missing id returns success with null Data.
            var data = await _savedEmailRepository.GetAsync(x => x.SavedEmailID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data?.ToSavedEmailIOModel()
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

    public async Task<JsonResponse> StoreAsync(SavedEmailIOModel model, CancellationToken cancellationToken)
    {
        var savedemail = model?.ToSavedEmail();
        // The user name is read before the null check, so the context is queried even when the
        // model is null.
        var userName = _currentContextService.GetCurrentUserName();

        if (savedemail != null)
        {
            // DateTime.Now records local server time, not UTC.
            savedemail.LastUpdate = DateTime.Now;
            // The same current user name fills both audit user fields.
            savedemail.LastUpdateUser = userName;
            savedemail.LastUpdateLogOnUser = userName;
            await _savedEmailRepository.UpdateAsync(savedemail, cancellationToken, true);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = savedemail?.SavedEmailID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The response reports success once the delete call returns, even if no row had this id;
        // exceptions are not caught here.
        await _savedEmailRepository.DeleteAsync(x => x.SavedEmailID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
