/*
 * Defines the asynchronous contract for user role to abstract records, extending the standard
 * read, store and delete calls with role-based right lookups and a setter that takes a transfer
 * model.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserRoleToAbstractService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.UserRoleToAbstractIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    /// <summary>
    /// Takes an int role id, whereas GetByIdAsync uses a long.
    /// </summary>
    Task<JsonResponse> GetUserDefFieldRightByRoleIDAsync(int roleId, CancellationToken cancellationToken);
    Task<JsonResponse> GetContractRightByRoleIDAsync(int roleId, CancellationToken cancellationToken);
    /// <summary>
    /// Accepts a transfer model rather than the IO model that StoreAsync uses.
    /// </summary>
    Task<JsonResponse> SetAbstrRightToUserRoleAsync(IOModels.GenerateFromClassic.UserRoleToAbstractTransferModel userroleToAbstractInfo, CancellationToken cancellationToken);
    /// <summary>
    /// Keys the lookup by a TypeOfUserRoleToAbstract value together with an int reference id.
    /// </summary>
    Task<JsonResponse> GetAbstrRightToUserRoleAsync(TypeOfUserRoleToAbstract abstractRefType, int abstractRefID, CancellationToken cancellationToken);
}
