/*
 * Declares the asset commercial-data calls: a single lookup by asset id together with a tree node
 * id, a batch lookup from GetEnBlocIOModel entries, and a batch store of AssetCommercialIOModel
 * entries.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public interface IAssetCommercialDataService : IScopedDependency
    {
        Task<JsonResponse> GetByAssetIDAsync(long assetid, long treenodeid, CancellationToken cancellationToken);

        Task<JsonResponse> GetEnBlocByAssetIDAsync(List<GetEnBlocIOModel> assetids, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAssetCommercialInfoAsync(List<AssetCommercialIOModel> model, CancellationToken cancellationToken);
    }
}
