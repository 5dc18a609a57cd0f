/*
 * Declares the async contract for DeviceNWConfig records: a paged list, a lookup by id, a store
 * from a DeviceNWConfigIOModel, a delete by id and a lookup by asset id. Every member returns a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IDeviceNWConfigService : IScopedDependency
    {
        /// <summary>
        /// The cancellation token comes first here, before pageIndex and pageSize; in the other
        /// members it comes last, so keep that in mind when passing arguments by position.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(DeviceNWConfigIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
