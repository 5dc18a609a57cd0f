using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for per-user grid settings. Its members are declared in a different order from the
    /// sibling contracts, which matters only to reflection-based consumers.
    /// </summary>
    public interface IADW_UserGridSettingService : IScopedDependency
    {
        /// <summary>
        /// Get item sets
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

        /// <summary>
        /// Get user grid setting items by ID
        /// </summary>
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Delete a user grid setting item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Save a user grid setting item into the table.
        /// </summary>
        Task<JsonResponse> StoreAsync(ADW_UserGridSettingIOModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Get user grid setting items by gridId
        /// </summary>
        Task<JsonResponse> GetByGridIdAsync(long gridId, CancellationToken cancellationToken);
    }
}
