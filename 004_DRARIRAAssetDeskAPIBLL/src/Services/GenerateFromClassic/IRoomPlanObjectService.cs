/*
 * Declares the awaitable operations for room plan objects: a paged list, get and delete by long
 * id, store from a RoomPlanObjectIOModel, and a lookup by asset id. Every method returns a
 * JsonResponse and accepts a CancellationToken.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IRoomPlanObjectService : IScopedDependency
{
    /// <summary>
    /// The token comes first here, before pageIndex and pageSize, while every other member takes it
    /// last, so positional callers must follow that order.
    /// </summary>
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(RoomPlanObjectIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
}
