using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for the AD manager set records. The IScopedDependency marker ties its registration
    /// to the container setup. Every member returns a JsonResponse, so callers read results from
    /// that wrapper.
    /// </summary>
    public interface IADManagerSetService : IScopedDependency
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
        Task<JsonResponse> StoreAsync(ADManagerSetIOModel model, CancellationToken cancellationToken);


        /// <summary>
        /// Delete an item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Save an object set into the table.
        /// </summary>
        Task<JsonResponse> StoreAsync(List<ADManagerSetIOModel> lstModel, CancellationToken cancellationToken);

    }
}
