/*
 * Declares the asynchronous contract for SWWindowsUpdate records. It has a paged listing, a lookup
 * by id, store and delete members, and adds one lookup keyed by an asset id, with every call
 * returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWWindowsUpdateService : IScopedDependency
    {
        /// <summary>
        /// The cancellation token comes first in this member and the page arguments follow it,
        /// unlike its siblings.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWWindowsUpdateIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes an asset id instead of a record id and has no page index or size.
        /// </summary>
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
