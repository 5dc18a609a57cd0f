/*
 * Looks up one device by its numeric id through the injected device repository and wraps the
 * result in a JsonResponse. A found device is converted to the scanned-asset IO model, and
 * exceptions become a failed response instead of being thrown.
 */
#region

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

#endregion

namespace DRARIRA.AssetDesk.API.BLL.Services.Special;

public class AssetScannedService(IRepository<Device> deviceRepository, ITokenManagerService tokenManagerService)
    : IAssetScannedDataService, IScopedDependency
{
    private readonly IRepository<Device> _deviceRepository = deviceRepository;

    #region GetAsync

    /// <summary>
    ///     Gets Device entity by Device id.
    /// </summary>
    /// <param name="assetid"> The Device id. </param>
    /// <param name="cancellationToken"> The cancellation token. </param>
    /// <returns> A JsonResponse containing the Device entity. </returns>
    public async Task<JsonResponse> GetByAssetIdAsync(
        long assetid,
        CancellationToken cancellationToken
    )
    {
        try
        {
            var data = await _deviceRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken, null).FirstOrDefaultAsync();

            // An unknown id still gives IsSuccess true with Data null, so callers must check Data
            // to tell a missing device from a found one.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data?.ToAssetScannedDataIOModel()
            };
        }
        catch (Exception ex)
        {
            // Any exception from the query or the conversion is reported under the repository
            // error code, with its message passed to the caller.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.ExceptionRelatedToRepository,
                Message = ex.Message
            };
        }
    }

    #endregion

}
