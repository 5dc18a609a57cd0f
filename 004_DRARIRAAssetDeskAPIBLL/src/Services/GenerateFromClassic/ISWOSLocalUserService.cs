/*
 * Declares the asynchronous contract for SWOSLocalUser records. It has a paged listing, a lookup
 * by id, store and delete members, and adds a list query keyed by an asset id, with every call
 * returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWOSLocalUserService : IScopedDependency
    {
        /// <summary>
        /// The cancellation token leads the argument list in this member, while the other members
        /// take it last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWOSLocalUserIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);       
        /// <summary>
        /// Filters by an asset id instead of a record id, and it takes no paging arguments the way
        /// GetAsync does.
        /// </summary>
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);       
    }
}
