/*
 * Department operations: asynchronous CRUD on DepartmentIOModel, a select list, and three
 * full-information queries (by id, by user and as a model). Each returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IDepartmentService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(DepartmentIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);        
        #endregion

        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Takes a department id like GetByIdAsync but is a separate call, so the two may return
        /// differently shaped data.
        /// </summary>
        Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes no user id, so any user it filters on is found by the implementation.
        /// </summary>
        Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Takes neither an id nor a filter, only the token.
        /// </summary>
        Task<JsonResponse> GetFullInfoModelAsync(CancellationToken cancellationToken);
    }
}
