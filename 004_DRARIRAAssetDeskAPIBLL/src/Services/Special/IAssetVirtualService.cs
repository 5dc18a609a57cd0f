/*
 * Declares a batch read for a list of asset ids and a batch store of AssetVirtualIOModel entries,
 * both returning JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IAssetVirtualService : IScopedDependency
    {
        Task<JsonResponse> GetByAssetIdAsync(List<long> assetIds, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAssetVirtualAsync(List<AssetVirtualIOModel> model, CancellationToken cancellationToken);
    }
}
