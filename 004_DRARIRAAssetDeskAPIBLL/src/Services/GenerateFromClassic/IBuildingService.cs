using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for building records. Besides the standard CRUD it has full-info variants using
    /// BuildingFullInfoIOModel from the Special models, and a selection list.
    /// </summary>
    public interface IBuildingService : IScopedDependency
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
        /// Save an item into the table.
        /// </summary>
        Task<JsonResponse> StoreAsync(BuildingIOModel model, CancellationToken cancellationToken);


        /// <summary>
        /// Delete an item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the full-info shape rather than the plain record that GetByIdAsync returns, for
        /// the same id.
        /// </summary>
        Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Takes no user argument, so the admin user is not chosen by the caller through this
        /// signature.
        /// </summary>
        Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Stores a BuildingFullInfoIOModel, so data saved this way goes through a different path
        /// from StoreAsync.
        /// </summary>
        Task<JsonResponse> StoreFullInfoAsync(BuildingFullInfoIOModel model, CancellationToken cancellationToken);
        /// <summary>
        /// Unpaged, unlike GetAsync, for selection controls.
        /// </summary>
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
