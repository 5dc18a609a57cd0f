/*
 * Cost-center operations: asynchronous CRUD on CostCenterIOModel, a full-information list and a
 * select list. Each takes a CancellationToken and returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ICostCenterService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(CostCenterIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);        
        #endregion

        /// <summary>
        /// No user id is passed, so whichever user the result depends on is resolved by the
        /// implementation.
        /// </summary>
        Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
