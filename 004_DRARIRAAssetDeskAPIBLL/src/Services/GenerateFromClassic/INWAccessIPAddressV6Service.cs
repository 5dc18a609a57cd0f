/*
 * Declares asynchronous access to NWAccessIPAddressV6 records, adding lists filtered by asset id
 * or by NWAccess id to the usual paged, by-id, store and delete calls.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface INWAccessIPAddressV6Service : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Only the model type sets this contract apart from INWAccessIPAddressService; the other
        /// signatures match.
        /// </summary>
        Task<JsonResponse> StoreAsync(NWAccessIPAddressV6IOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);
        Task<JsonResponse> GetListByNWAccessIdAsync(long id, CancellationToken cancellationToken);
    }
}
