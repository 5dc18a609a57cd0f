/*
 * Declares one lookup for a single asset id that returns a JsonResponse and takes a
 * CancellationToken.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IHWIdeScsiPortDetailService : IScopedDependency
    {
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
