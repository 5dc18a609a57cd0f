/*
 * Declares the asynchronous vendor calls: a paged list, a lookup by long id, a store from a
 * VendorIOModel, a delete, and two unpaged lists. Each call returns a JsonResponse and takes a
 * CancellationToken.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IVendorService : IScopedDependency
    {
        /// <summary>
        /// Here the token comes before pageIndex and pageSize, while the other members take it
        /// last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(VendorIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken);
    }
}
