/*
 * Declares the async contract for FormFileToDeviceType records. It has paged and by-id reads, a
 * store, a delete by id and a separate protocol device type list, and every member returns a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IFormFileToDeviceTypeService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(FormFileToDeviceTypeIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes only the cancellation token, so the list it returns cannot be filtered or paged by
        /// the caller.
        /// </summary>
        Task<JsonResponse> GetProtocolDeviceTypeListAsync(CancellationToken cancellationToken);
    }
}
