/*
 * Defines the asynchronous contract for user admin tree setting records, returning every result as
 * a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserAdminTreeSettingService : IScopedDependency
{
    /// <summary>
    /// The parameter order puts the cancellation token first, then the page index and the page
    /// size.
    /// </summary>
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.UserAdminTreeSettingIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
}
