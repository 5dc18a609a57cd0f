/*
 * Declares the room operations: paged listing, get, store and delete, plus full-info reads by id
 * or for a user admin, and a select list. All of them return a JsonResponse task.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IRoomService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(RoomIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    // class Specificv 
    Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken);
    /// <summary>
    /// Takes only a token, so the caller passes no user or admin id to this call.
    /// </summary>
    Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken);

    Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);

}
