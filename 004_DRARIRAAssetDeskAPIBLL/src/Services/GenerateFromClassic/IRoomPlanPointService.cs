/*
 * Declares the room plan point operations: a paged list that takes the token before pageIndex and
 * pageSize, get and delete by long id, and store from a RoomPlanPointIOModel, each returning a
 * JsonResponse task.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IRoomPlanPointService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(RoomPlanPointIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

}
