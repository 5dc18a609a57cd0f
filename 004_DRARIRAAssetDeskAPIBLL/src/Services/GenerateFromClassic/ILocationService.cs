/*
 * Declares asynchronous location operations: the basic paged, by-id, store and delete calls plus
 * select-list and full-info variants, all answering with a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ILocationService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(LocationIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Despite the name, no user id is passed in; the only argument is a cancellation token.
        /// </summary>
        Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Takes no separate id argument; only the full-info model and a token are passed.
        /// </summary>
        Task<JsonResponse> StoreFullInfoByIdAsync(LocationFullInfoIOModel model, CancellationToken cancellationToken);
    }
}
