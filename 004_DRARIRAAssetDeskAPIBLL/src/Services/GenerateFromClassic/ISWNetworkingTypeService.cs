/*
 * Declares the asynchronous contract for SWNetworkingType records: a paged listing, a lookup by
 * long id, storing an SWNetworkingTypeIOModel and deletion by id, with each call returning a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWNetworkingTypeService : IScopedDependency
    {
        /// <summary>
        /// This member takes the token first and then the page index and size, which is the reverse
        /// of the other members.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWNetworkingTypeIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    }
}
