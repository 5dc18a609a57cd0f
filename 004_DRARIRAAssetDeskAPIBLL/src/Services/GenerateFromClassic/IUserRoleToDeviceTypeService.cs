/*
 * Defines the asynchronous contract for user role to device type records, returning each result as
 * a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserRoleToDeviceTypeService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    /// <summary>
    /// StoreAsync receives a List of models here, like the device group service, instead of a
    /// single model.
    /// </summary>
    Task<JsonResponse> StoreAsync(List<IOModels.GenerateFromClassic.UserRoleToDeviceTypeIOModel> model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> GetByRoleIdAsync(long roleId, CancellationToken cancellationToken);
}
