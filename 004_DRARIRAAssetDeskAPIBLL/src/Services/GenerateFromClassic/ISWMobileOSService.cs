/*
 * Declares the asynchronous contract for SWMobileOS records. It has a paged listing, a lookup by
 * id, store and delete members, and adds one lookup keyed by an asset id, with every call
 * returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWMobileOSService : IScopedDependency
    {
        /// <summary>
        /// The cancellation token comes first here and the page index and size follow it, which
        /// differs from the other members.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWMobileOSIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Keyed by an asset id instead of the record id, and it takes no paging arguments.
        /// </summary>
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);

    }
}
