/*
 * Declares the asynchronous contract for SemaphoreAbstract records: a paged listing, a lookup by
 * long id, storing a SemaphoreAbstractIOModel and deletion by id, with each call returning a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISemaphoreAbstractService : IScopedDependency
    {
        /// <summary>
        /// The token comes ahead of pageIndex and pageSize here, while the other members take it
        /// last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SemaphoreAbstractIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);       
    }
}
