/*
 * Reads, lists by page, stores and deletes HWMobileDisplay records through a generic repository,
 * and returns each result as a JsonResponse. Entities are converted to IO models on the way out.
 * StoreAsync converts the incoming IO model back to an entity and stamps its audit fields with the
 * current user name from the context service before passing it to the repository. Beyond the two
 * injected dependencies, nothing is shared between calls.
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

public class HWMobileDisplayService : IHWMobileDisplayService, IScopedDependency
{
    private readonly IRepository<HWMobileDisplay> _hWMobileDisplayRepository;
    private readonly ICurrentContextService _currentContextService;
    public HWMobileDisplayService(IRepository<HWMobileDisplay> hWMobileDisplayRepository, ICurrentContextService currentContextService)
    {
        _hWMobileDisplayRepository = hWMobileDisplayRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The predicate x => true selects every row. The query is counted before paging, so
        // TotalCount is the full table size rather than the size of the page.
        var all = _hWMobileDisplayRepository.GetAsync(x => true, cancellationToken);
        var total = all.Count();

        // A pageSize of -1 turns paging off: all rows come back unordered, with PageIndex 0 and
        // PageSize set to the total. Exceptions in this method are not caught, unlike in the
        // lookups below.
        if (pageSize == -1)
        {
            return new JsonResponse { IsSuccess = true, Data = (await all.ToListAsync()).ToHWMobileDisplayIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }

        // pageIndex is zero-based. With pageIndex 2 and pageSize 10, it skips 20 rows and returns
        // rows 21 to 30 in ID order.
        var list = await all.OrderBy(x => x.HWMobileDisplayID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse { IsSuccess = true, Data = list.ToHWMobileDisplayIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var entity = await _hWMobileDisplayRepository.GetAsync(x => x.HWMobileDisplayID == id, cancellationToken).FirstOrDefaultAsync();
            // An unknown ID still gives IsSuccess true with null Data. Only a thrown exception
            // becomes a failure, carrying GeneralException and the exception message.
            return new JsonResponse { IsSuccess = true, Data = entity?.ToHWMobileDisplayIOModel() };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(HWMobileDisplayIOModel model, CancellationToken cancellationToken)
    {
        var hwmobiledisplay = model?.ToHWMobileDisplay();
        string loggedUserName = _currentContextService.GetCurrentUserName();

        // A null model gives a null entity, so nothing is written and the response still reports
        // success with null Data.
        if (hwmobiledisplay != null)
        {
            // The audit fields get the server's local time and the current user name, which
            // replace any values carried in the model.
            hwmobiledisplay.LastUpdate = DateTime.Now;
            hwmobiledisplay.LastUpdateUser = loggedUserName;
            hwmobiledisplay.LastUpdateLogOnUser = loggedUserName;
            await _hWMobileDisplayRepository.UpdateAsync(hwmobiledisplay, cancellationToken);
        }

        return new JsonResponse { IsSuccess = true, Data = hwmobiledisplay?.HWMobileDisplayID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported once the repository call returns, with no check of whether any row
        // matched the ID.
        await _hWMobileDisplayRepository.DeleteAsync(x => x.HWMobileDisplayID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }

    public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // The asset ID is matched against DeviceID. If several records share it,
            // FirstOrDefaultAsync takes the first one, with no ordering applied.
            var entity = await _hWMobileDisplayRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
            var result = entity?.ToHWMobileDisplayIOModel();
            return new JsonResponse { IsSuccess = true, Data = result };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message };
        }
    }
}
