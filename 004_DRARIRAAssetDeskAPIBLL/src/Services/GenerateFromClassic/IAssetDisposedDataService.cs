using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for asset disposal records. It sits in the GenerateFromClassic namespace even
    /// though the file lies one folder higher.
    /// </summary>
    public interface IAssetDisposedDataService : IScopedDependency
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
        Task<JsonResponse> StoreAsync(AssetDisposedDataIOModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Delete an item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Takes a DisposeObjectPostModel, not the disposal record model, so it is a separate entry
        /// point from StoreAsync.
        /// </summary>
        Task<JsonResponse> DisposeObjectsAsync(DisposeObjectPostModel model, CancellationToken cancellationToken);
        /// <summary>
        /// Takes an id, but returns the candidates for disposal rather than the stored record that
        /// GetByIdAsync returns.
        /// </summary>
        Task<JsonResponse> GetDisposableObjectsAsync(long id, CancellationToken cancellationToken);
    }
}
