/*
 * Declares the asynchronous paged-list, by-id lookup, store and delete contract for localization
 * table records, with each call returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ILocalizationTableService : IScopedDependency
    {
        /// <summary>
        /// Page position and size are passed after the cancellation token.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(LocalizationTableIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    }
}
