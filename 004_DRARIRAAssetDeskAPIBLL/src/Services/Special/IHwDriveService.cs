/*
 * Declares one call that returns a list for a single asset id, wrapped in a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IHwDriveService : IScopedDependency
    {
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
