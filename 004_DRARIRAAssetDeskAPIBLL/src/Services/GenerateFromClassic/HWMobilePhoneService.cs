/*
 * Serves HWMobilePhone records through a generic repository: lookups by ID or by device, a paged
 * or full listing, storing and deleting, each answered with a JsonResponse. Read paths turn
 * entities into IO models. StoreAsync goes the other way and sets the audit fields from the
 * current context user before the repository update. The injected repository and context service
 * are the only state the methods share.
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

public class HWMobilePhoneService : IHWMobilePhoneService, IScopedDependency
{
    private readonly IRepository<HWMobilePhone> _hWMobilePhoneRepository;
    private readonly ICurrentContextService _currentContextService;
    public HWMobilePhoneService(IRepository<HWMobilePhone> hWMobilePhoneRepository, ICurrentContextService currentContextService)
    {
        _hWMobilePhoneRepository = hWMobilePhoneRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // Every row is selected and counted up front, so TotalCount reflects the whole table no
        // matter which page is asked for.
        var all = _hWMobilePhoneRepository.GetAsync(x => true, cancellationToken);
        var total = all.Count();

        // A pageSize of -1 returns all rows unordered, with PageIndex 0 and PageSize equal to the
        // total. No try block guards this method, so repository exceptions reach the caller.
        if (pageSize == -1)
        {
            return new JsonResponse { IsSuccess = true, Data = (await all.ToListAsync()).ToHWMobilePhoneIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }

        // Pages count from zero in HWMobilePhoneID order. For example, pageIndex 3 with pageSize
        // 25 skips 75 rows and takes rows 76 to 100.
        var list = await all.OrderBy(x => x.HWMobilePhoneID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse { IsSuccess = true, Data = list.ToHWMobilePhoneIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var entity = await _hWMobilePhoneRepository.GetAsync(x => x.HWMobilePhoneID == id, cancellationToken).FirstOrDefaultAsync();
            // Not finding the ID is not an error: Data is simply null. Exceptions are turned into
            // a failed response with GeneralException and the message text.
            return new JsonResponse { IsSuccess = true, Data = entity?.ToHWMobilePhoneIOModel() };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(HWMobilePhoneIOModel model, CancellationToken cancellationToken)
    {
        var hwmobilephone = model?.ToHWMobilePhone();
        string loggedUserName = _currentContextService.GetCurrentUserName();

        // When the model is null, no update happens, yet the method still returns IsSuccess true
        // with null Data.
        if (hwmobilephone != null)
        {
            // These assignments replace whatever audit values came in the model, using the
            // server's local time and the logged-in user's name.
            hwmobilephone.LastUpdate = DateTime.Now;
            hwmobilephone.LastUpdateUser = loggedUserName;
            hwmobilephone.LastUpdateLogOnUser = loggedUserName;
            await _hWMobilePhoneRepository.UpdateAsync(hwmobilephone, cancellationToken);
        }

        return new JsonResponse { IsSuccess = true, Data = hwmobilephone?.HWMobilePhoneID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The response claims success as soon as the repository call completes; whether a row
        // existed is not checked.
        await _hWMobilePhoneRepository.DeleteAsync(x => x.HWMobilePhoneID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }

    public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // The asset ID is compared with DeviceID. Only the first matching record is returned,
            // even if there are several.
            var entity = await _hWMobilePhoneRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
            var result = entity?.ToHWMobilePhoneIOModel();
            return new JsonResponse { IsSuccess = true, Data = result };
        }
        catch (Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message };
        }
    }
}
