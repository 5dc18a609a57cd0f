/*
 * Declares the asynchronous contract for SWMobileApp records. It has the usual paged listing,
 * lookup, store and delete members and adds two queries keyed by an asset id, with every call
 * returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWMobileAppService : IScopedDependency
    {
        /// <summary>
        /// The token precedes pageIndex and pageSize here, while the other five members take it
        /// last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWMobileAppIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes an asset id instead of a record id and has no page index or size, so it has no
        /// paging arguments the way GetAsync does.
        /// </summary>
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);
        /// <summary>
        /// Has the same shape as GetListByAssetIdAsync: one long asset id and a token, with no
        /// paging arguments.
        /// </summary>
        Task<JsonResponse> GetSWByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
