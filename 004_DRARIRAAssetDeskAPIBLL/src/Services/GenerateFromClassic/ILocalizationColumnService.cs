/*
 * Declares the asynchronous contract for localization column records: a paged list, lookup and
 * delete by long id, and storing an IO model, each answered with a JsonResponse rather than a
 * typed entity.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ILocalizationColumnService : IScopedDependency
    {
        /// <summary>
        /// Page position and size come after the cancellation token here, while the other members
        /// take the token last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(LocalizationColumnIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    }
}
