/*
 * Declares asynchronous operations on localization data records, with every call answered by a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ILocalizationDataService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(LocalizationDataIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes no id or paging arguments, so the whole full-info list is requested in one call.
        /// </summary>
        Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Stores the richer full-info model, separately from the plain StoreAsync above.
        /// </summary>
        Task<JsonResponse> StoreFullInfoAsync(LocalizationDataFullInfoIOModel model, CancellationToken cancellationToken);
    }
}
