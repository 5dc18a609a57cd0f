/*
 * Declares the asynchronous contract for SWMappingFilter records: a paged listing, a lookup by
 * long id, storing an SWMappingFilterIOModel and deletion by id, with each call returning a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWMappingFilterService : IScopedDependency
    {
        /// <summary>
        /// The cancellation token leads the argument list here, before pageIndex and pageSize,
        /// while the other members take it last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWMappingFilterIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    }
}
