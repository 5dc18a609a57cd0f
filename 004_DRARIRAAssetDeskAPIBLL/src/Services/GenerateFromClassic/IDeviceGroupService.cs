/*
 * Device-group operations: asynchronous CRUD on DeviceGroupIOModel, a full-information list and a
 * select list. Each call takes a CancellationToken and returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IDeviceGroupService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(DeviceGroupIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);        
        #endregion

        /// <summary>
        /// Takes no paging, filter or user arguments, so the whole list's scope is set by the
        /// implementation.
        /// </summary>
        Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken);

        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
