/*
 * Defines the asynchronous contract for user role to company code records, adding a lookup over
 * several roles and an update by role to the standard calls.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserRoleToCompanyCodeService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.UserRoleToCompanyCodeIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    /// <summary>
    /// Accepts several role ids at once, as a List of int.
    /// </summary>
    Task<JsonResponse> GetListByUserRoleIDAsync(List<int> roleIds, CancellationToken cancellationToken);
    /// <summary>
    /// Takes a dedicated update model instead of the IO model that StoreAsync uses.
    /// </summary>
    Task<JsonResponse> UpdateByUserRoleIDAsync(IOModels.GenerateFromClassic.UserRoleToCompanyCodeUpdateModel model, CancellationToken cancellationToken);
}
