/*
 * Declares the asynchronous paged-list, by-id lookup, store and delete contract for ObjectBook
 * records, with each call returning a JsonResponse.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IObjectBookService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ObjectBookIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    }
}
