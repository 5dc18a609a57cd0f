/*
 * Declares the asynchronous contract for SavedPhotoLink records: a paged listing, a lookup by long
 * id, storing a SavedPhotoLinkIOModel and deletion by id, with each call returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISavedPhotoLinkService : IScopedDependency
    {
        /// <summary>
        /// Callers pass the cancellation token first and then pageIndex and pageSize, unlike the
        /// other members.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SavedPhotoLinkIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);      
    }
}
