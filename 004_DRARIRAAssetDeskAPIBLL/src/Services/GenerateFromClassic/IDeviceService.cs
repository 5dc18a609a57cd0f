/*
 * Declares the async contract for Device records. Beside the paged read, the read by id and the
 * delete, it has a store that takes an extra Boolean, a bulk add of dialog models and an unpaged
 * device list, and every member answers with a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IDeviceService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);        
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// The addToNotAssigned flag sits between the model and the token, so callers must pass it
        /// explicitly on every store.
        /// </summary>
        Task<JsonResponse> StoreAsync(DeviceIOModel model, Boolean addToNotAssigned, CancellationToken cancellationToken);
        /// <summary>
        /// Takes a whole list of NewDeviceDialogDataModel in one call, and despite the missing
        /// Async suffix it still returns a Task.
        /// </summary>
        Task<JsonResponse> AddNewDevice(List<NewDeviceDialogDataModel> lstModel, CancellationToken cancellationToken);
        /// <summary>
        /// Takes no paging arguments, unlike GetAsync.
        /// </summary>
        Task<JsonResponse> GetDeviceListAsync(CancellationToken cancellationToken);
    }
}
