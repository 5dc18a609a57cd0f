
/*
 * Declares asynchronous access to log group history entries, adding per-asset queries and a select
 * list to the usual paged, by-id, store and delete calls.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ILogGroupHistoryService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(LogGroupHistoryIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes the same long asset id as GetByAssetIdAsync below; the name marks this one as the
        /// latest-entry query.
        /// </summary>
        Task<JsonResponse> GetLatestByAssetIdAsync(long assetid, CancellationToken cancellationToken);
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
