using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for the AD tracker set records, registered through the IScopedDependency marker.
    /// Its paged GetAsync takes the token first, unlike the lookup, store and delete members.
    /// </summary>
    public interface IADTrackerSetService : IScopedDependency
    {
        /// <summary>
        /// Get item sets
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

        /// <summary>
        /// Get items by ID
        /// </summary>
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Save an object set into the table.
        /// </summary>
        Task<JsonResponse> StoreAsync(ADTrackerSetIOModel model, CancellationToken cancellationToken);


        /// <summary>
        /// Delete an item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Returns a plain Task, not a JsonResponse, so callers get no response payload and see
        /// failures only as exceptions from the task.
        /// </summary>
        Task SetActiveDirectoryUseSSL(CancellationToken cancellationToken);
    }
}
