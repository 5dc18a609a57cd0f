/*
 * Declares the service contract for object handover protocol to receipt records: paged reads,
 * lookup by long id, store and delete, each returning a Task of JsonResponse rather than a typed
 * entity. It extends IScopedDependency from the Core Autofac namespace.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IObjectHandoverProtocolToReceiptService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ObjectHandoverProtocolToReceiptIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// This StoreAsync overload takes a whole list of IOModels. The compiler chooses between it
        /// and the single-model overload by the argument's type.
        /// </summary>
        Task<JsonResponse> StoreAsync(List<ObjectHandoverProtocolToReceiptIOModel> lstmodel, CancellationToken cancellationToken);
    }
}
