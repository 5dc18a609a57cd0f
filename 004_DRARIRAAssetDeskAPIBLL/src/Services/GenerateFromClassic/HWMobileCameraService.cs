/*
 * Serves mobile camera records: paged listing, lookup by ID, lookup by device, store and delete,
 * with each result wrapped in a JsonResponse. All reads and writes go through the injected
 * repository, and results are mapped through ToHWMobileCameraIOModel. StoreAsync also uses the
 * current context service to stamp the acting user and local time on the entity before writing it.
 * Only the by-ID and by-device reads catch exceptions, converting them into an
 * INTERNAL_SERVER_ERROR response with the exception message.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class HWMobileCameraService : IHWMobileCameraService, IScopedDependency
{
    private readonly IRepository<HWMobileCamera> _hWMobileCameraRepository;
    /// <summary>
    /// Used only by StoreAsync, to get the user name for the audit fields.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;

    public HWMobileCameraService(IRepository<HWMobileCamera> hWMobileCameraRepository, ICurrentContextService currentContextService)
    {
        _hWMobileCameraRepository = hWMobileCameraRepository;
        _currentContextService = currentContextService;
    }

    /// <summary>
    /// A pageSize of -1 returns all rows in no set order, with page 0 and the total as the page
    /// size. Any other value pages by HWMobileCameraID.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var hwmobilecamera = _hWMobileCameraRepository.GetAsync(x => true, cancellationToken, null);
        // Taken before Skip and Take, so TotalCount is the full row count rather than the page
        // length.
        var total = hwmobilecamera.Count();
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await hwmobilecamera.ToListAsync()).ToHWMobileCameraIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total,
            };
        }

        // Example: pageIndex 0 with pageSize 25 skips nothing and takes the first 25 rows by ID.
        // pageIndex 1 then returns rows 26 to 50.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = (await hwmobilecamera.OrderBy(x => x.HWMobileCameraID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToHWMobileCameraIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total,
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // A missing ID gives null Data with IsSuccess true, not an error response.
            var hwmobilecamera = await _hWMobileCameraRepository.GetAsync(x => x.HWMobileCameraID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = hwmobilecamera?.ToHWMobileCameraIOModel(),
            };
        }
        catch (Exception exception)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.INTERNAL_SERVER_ERROR,
                Message = exception.Message,
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(HWMobileCameraIOModel model, CancellationToken cancellationToken)
    {
        var hwmobilecamera = model?.ToHWMobileCamera();
        // Read before the null check, so it is fetched even when nothing will be written.
        var currentUsername = _currentContextService.GetCurrentUserName();
        if (hwmobilecamera != null)
        {
            // These values overwrite whatever the incoming model carried. DateTime.Now is local
            // server time, not UTC, and the same user name fills both user fields.
            hwmobilecamera.LastUpdate = DateTime.Now;
            hwmobilecamera.LastUpdateUser = currentUsername; 
            hwmobilecamera.LastUpdateLogOnUser = currentUsername; 
            await _hWMobileCameraRepository.UpdateAsync(hwmobilecamera, cancellationToken, true);
        }

        // A null model skips the write but still returns success, with null Data. Otherwise Data
        // is the entity's HWMobileCameraID after UpdateAsync.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = hwmobilecamera?.HWMobileCameraID,
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Any outcome of the delete is ignored, so an ID with no matching row still yields
        // success.
        await _hWMobileCameraRepository.DeleteAsync(
            x => x.HWMobileCameraID == id,
            cancellationToken,
            true);

        return new JsonResponse()
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // Rows are selected by DeviceID equal to assetid. When none match, an empty list is
            // converted and returned as success.
            var CliModel = await _hWMobileCameraRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken, null).ToListAsync();
            var ioModels = CliModel?.ToHWMobileCameraIOModel();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = ioModels,
            };
        }
        catch (Exception exception)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.INTERNAL_SERVER_ERROR,
                Message = exception.Message,
            };
        }
    }
}
