/*
 * Declares the async contract for Employee records. Beyond paged, by-id, store and delete calls,
 * it has a full-info read by id, a full-info list, a select list and a references lookup by id.
 * All eight members return a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IEmployeeService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);        
        Task<JsonResponse> StoreAsync(EmployeeIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// The only parameter is the cancellation token, so whatever scoping the name implies has
        /// to come from outside the argument list.
        /// </summary>
        Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Also parameterless apart from the token, with no paging.
        /// </summary>
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Keyed by a long employee id and returns a Task, though the name lacks the Async suffix.
        /// </summary>
        Task<JsonResponse> GetReferences(long id, CancellationToken cancellationToken);
    }
}
