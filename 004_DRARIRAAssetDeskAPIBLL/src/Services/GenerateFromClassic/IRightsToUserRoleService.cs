/*
 * Contract for rights-to-user-role data, adding three role-based queries to the usual paged,
 * by-id, store and delete members. Every method returns a Task of JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IRightsToUserRoleService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike its sibling services, StoreAsync here takes a RightsToUserRoleUpdateModel instead
        /// of an IOModel.
        /// </summary>
        Task<JsonResponse> StoreAsync(RightsToUserRoleUpdateModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes no filter, only a cancellation token. It returns a Task even though its name has
        /// no Async suffix.
        /// </summary>
        Task<JsonResponse> GetUserRoleRights(CancellationToken cancellationToken);
        /// <summary>
        /// Filters by a list of long user role ids, so rights for several roles can be requested in
        /// one call.
        /// </summary>
        Task<JsonResponse> GetUserRoleRightsByRoleIdsAsync(List<long> lstUserRoleID, CancellationToken cancellationToken);
        /// <summary>
        /// Takes the same list of role ids as GetUserRoleRightsByRoleIdsAsync but is a separate
        /// query for special rights.
        /// </summary>
        Task<JsonResponse> GetSpecialRightByRoleIdsAsync(List<long> lstUserRoleID, CancellationToken cancellationToken);
    }
}
