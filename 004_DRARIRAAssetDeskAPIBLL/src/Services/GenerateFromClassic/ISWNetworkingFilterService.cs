/*
 * Declares the asynchronous contract for SWNetworkingFilter records: a paged listing, a lookup by
 * long id, storing an SWNetworkingFilterIOModel and deletion by id, with each call returning a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWNetworkingFilterService : IScopedDependency
    {
        /// <summary>
        /// The cancellation token comes first in this member and the page arguments follow it,
        /// unlike its siblings.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWNetworkingFilterIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    }
}
