/*
 * Defines the asynchronous contract for user admin records: the same paged read, lookup by id,
 * store and delete as the sibling services, plus tree state, search and bulk store calls, all
 * answering with a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserAdminService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.UserAdminIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken);
    Task<JsonResponse> SaveUserAdminTreeStateAsync(IOModels.GenerateFromClassic.UserAdminTreeSettingIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> GetUserAdminTreeStateAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Unlike every other member here, this takes no CancellationToken, so a caller has no token to
    /// pass to it.
    /// </summary>
    Task<JsonResponse> GetActiveDirectoryUser(string searchText);
    Task<JsonResponse> SearchUserAdminAsync(string searchText, CancellationToken cancellationToken);
    /// <summary>
    /// Takes a List of models rather than a single one, so several user admin models go in one
    /// call.
    /// </summary>
    Task<JsonResponse> StoreAsListAsync(List<IOModels.GenerateFromClassic.UserAdminIOModel> lstUserInfo, CancellationToken cancellationToken);
}
