/*
 * Declares reading and storing a single CloudTransferOptionUpdateModel; the read comes back in a
 * typed JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    public interface ICloudTransferOptionService : IScopedDependency
    {
        Task<JsonResponse<CloudTransferOptionUpdateModel>> GetAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Returns a plain Task, so a caller gets no response object back from a store.
        /// </summary>
        Task StoreAsync(CloudTransferOptionUpdateModel model, CancellationToken cancellationToken);
    }
}
