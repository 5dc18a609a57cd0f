/*
 * Defines the asynchronous contract for links between user admins and user roles, with each call
 * returning a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserAdminToUserRoleService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.UserAdminToUserRoleIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    /// <summary>
    /// Filters by a role id given as a long, which is separate from the plain id that GetByIdAsync
    /// takes.
    /// </summary>
    Task<JsonResponse> GetByUserRoleIdAsync(long roleId, CancellationToken cancellationToken);
}
