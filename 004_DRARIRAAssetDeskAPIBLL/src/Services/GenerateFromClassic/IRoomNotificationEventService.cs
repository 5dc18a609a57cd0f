/*
 * Contract for room notification events, adding a lookup by asset id to paged reads, lookup by
 * event id, store and delete. Each returns a JsonResponse task.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IRoomNotificationEventService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(RoomNotificationEventIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Filters by a long asset id instead of the event's own id, so it can match records that
        /// GetByIdAsync would not.
        /// </summary>
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
