/*
 * Declares the asynchronous contract for ServiceType records. It has a paged listing, a lookup by
 * id, store and delete members, and adds two unpaged list queries, with every call returning a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IServiceTypeService : IScopedDependency
    {
        /// <summary>
        /// The cancellation token is the first argument here and the page arguments follow it,
        /// unlike the other members.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ServiceTypeIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes only a cancellation token, with no id and no paging arguments, and
        /// GetSelectListAsync below has the same shape.
        /// </summary>
        Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
