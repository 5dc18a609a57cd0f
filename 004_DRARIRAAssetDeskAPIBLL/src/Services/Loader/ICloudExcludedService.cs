/*
 * Declares storing CloudExcludedModel entries one at a time or as a list, each with a userId, and
 * reading them back by cloud set id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    public interface ICloudExcludedService : IScopedDependency
    {
        Task<JsonResponse<CloudExcludedModel>> StoreAsync(CloudExcludedModel model, string userId, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAllAsync(List<CloudExcludedModel> modelList, string userId, CancellationToken cancellationToken);
        /// <summary>
        /// Returns a bare list, with no JsonResponse wrapper and no cancellation token.
        /// </summary>
        Task<List<CloudExcludedModel>> GetForCloudSet(long cloudSetId);
    }
}
