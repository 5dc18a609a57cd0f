/*
 * Declares the async contract for DeviceNWConnection records: a paged read, a read by id, a store
 * from a DeviceNWConnectionIOModel and a delete by id. The four members all yield a JsonResponse
 * and derive from IScopedDependency.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IDeviceNWConnectionService : IScopedDependency
    {
        /// <summary>
        /// The token precedes pageIndex and pageSize here, the reverse of the trailing-token order
        /// used below.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(DeviceNWConnectionIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    }
}
