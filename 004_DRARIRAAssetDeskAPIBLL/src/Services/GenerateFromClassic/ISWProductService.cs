/*
 * Declares the asynchronous contract for SWProduct records. Besides the paged listing, the lookup
 * by id, store and delete members, it has three queries that each take one long value, with every
 * call returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWProductService : IScopedDependency
    {
        /// <summary>
        /// This is the only member that takes the cancellation token before its other arguments,
        /// pageIndex and pageSize.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWProductIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes an asset id instead of a record id and has no page index or size.
        /// </summary>
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);
        /// <summary>
        /// Like GetSWByAssetIdAsync below, it takes a single long value and a token and has no
        /// paging arguments.
        /// </summary>
        Task<JsonResponse> GetOSByAssetIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetSWByAssetIdAsync(long id, CancellationToken cancellationToken);
    }
}
