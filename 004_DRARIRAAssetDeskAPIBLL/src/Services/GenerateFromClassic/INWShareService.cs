/*
 * Declares asynchronous access to NWShare records: the usual paged, by-id, store and delete calls
 * plus a list filtered by a long asset id, all returning JsonResponse.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface INWShareService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(NWShareIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
