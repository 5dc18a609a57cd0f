/*
 * Defines the asynchronous contract for user role to log group records, with lookup and update by
 * role alongside the standard calls.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserRoleToLogGroupService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.UserRoleToLogGroupIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    /// <summary>
    /// Takes a List of int role ids, so one call covers several roles.
    /// </summary>
    Task<JsonResponse> GetByRoleIdsAsync(List<int> lstUserRoleID, CancellationToken cancellationToken);
    /// <summary>
    /// Updates through a dedicated update model rather than the IO model that StoreAsync takes.
    /// </summary>
    Task<JsonResponse> UpdateUserRoleToLogGroupByRoleIDAsync(IOModels.GenerateFromClassic.UserRoleToLogGroupUpdateModel model, CancellationToken cancellationToken);
}
