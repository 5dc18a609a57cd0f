
/*
 * Declares asynchronous access to NWAccessIPAddress records, adding lists filtered by asset id or
 * by NWAccess id to the usual paged, by-id, store and delete calls.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface INWAccessIPAddressService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(NWAccessIPAddressIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);
        /// <summary>
        /// The parameter is named just id; the method name ties it to an NWAccess.
        /// </summary>
        Task<JsonResponse> GetListByNWAccessIdAsync(long id, CancellationToken cancellationToken);
    }
}
