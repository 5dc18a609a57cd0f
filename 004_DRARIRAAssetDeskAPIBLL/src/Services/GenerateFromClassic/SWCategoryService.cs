/*
 * Provides paged listing, lookup by ID, store and delete for software categories through one
 * repository, stamping the current user on each store. The methods are independent and share no
 * state beyond the injected repository and context service. Only GetByIdAsync turns exceptions
 * into an error response; the others let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Extensions = DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SWCategoryService : ISWCategoryService, IScopedDependency
{
    private readonly IRepository<SWCategory> _sWCategoryRepository;
    private readonly ICurrentContextService _currentContextService;

    public SWCategoryService(IRepository<SWCategory> sWCategoryRepository, ICurrentContextService currentContextService)
    {
        _sWCategoryRepository = sWCategoryRepository;
        _currentContextService = currentContextService;
    }

    /// <summary>
    /// A pageSize of -1 returns all rows unordered, with PageIndex 0 and PageSize equal to the
    /// total. Otherwise it returns zero-based pages ordered by SWCategoryID, so pageIndex 0 with
    /// pageSize 10 returns the ten lowest IDs.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query_ = _sWCategoryRepository.GetAsync(x => true, cancellationToken);
        // Every category is counted before paging, so TotalCount is independent of the page
        // requested.
        var total_ = query_.Count();

        if (pageSize == -1)
        {
            var data_ = await query_.ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data_.ToSWCategoryIOModel(),
                PageIndex = 0,
                PageSize = total_,
                TotalCount = total_,
            };
        }

        var dataPaged_ = await query_.OrderBy(x => x.SWCategoryID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = dataPaged_.ToSWCategoryIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total_,
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // No match gives null Data with IsSuccess true.
            var result =
                await _sWCategoryRepository.GetAsync(x => x.SWCategoryID == id, cancellationToken)
                    .FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = result?.ToSWCategoryIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.Custom,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SWCategoryIOModel model, CancellationToken cancellationToken)
    {
        // A null model yields a null entity, so nothing is written and the response still succeeds
        // with null Data.
        var entity = model?.ToSWCategory();
        var logOnUser = _currentContextService.GetCurrentUserName();

        if (entity is not null)
        {
            // DateTime.Now is local server time, and the same user name fills both audit user
            // fields.
            entity.LastUpdate = DateTime.Now;
            entity.LastUpdateUser = logOnUser;
            entity.LastUpdateLogOnUser = logOnUser;
            await _sWCategoryRepository.UpdateAsync(entity, cancellationToken, true);
        }

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = entity?.SWCategoryID
        };
    }

    /// <summary>
    /// Success is reported whether or not a category with this ID existed.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _sWCategoryRepository.DeleteAsync(x => x.SWCategoryID == id, cancellationToken, true);
        return new JsonResponse() { IsSuccess = true };
    }
}
