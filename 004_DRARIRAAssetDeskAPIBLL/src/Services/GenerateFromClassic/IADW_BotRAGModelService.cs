using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for assistant RAG model records. Besides the plain CRUD members it exposes an
    /// unpaged list and the notion of a single active model.
    /// </summary>
    public interface IADW_BotRAGModelService : IScopedDependency
    {
        /// <summary>
        /// Get item sets
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

        /// <summary>
        /// Get items by ID
        /// </summary>
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);

        /// <summary>
        /// Save an item into the table.
        /// </summary>
        Task<JsonResponse> StoreAsync(ADW_BotRAGModelIOModel model, CancellationToken cancellationToken);


        /// <summary>
        /// Delete an item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike GetAsync this takes no page arguments. The flag selects the result shape inside
        /// the JsonResponse, not which records are returned.
        /// </summary>
        Task<JsonResponse> GetListAsync(bool resultasExpandoList, CancellationToken cancellationToken);
        /// <summary>
        /// Takes no id. The active model is selected inside the service, not by the caller.
        /// </summary>
        Task<JsonResponse> GetActiveModelAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Separate from StoreAsync because it also concerns the active model. Callers wanting that
        /// effect must use this member rather than StoreAsync.
        /// </summary>
        Task<JsonResponse> StoreLatestRAGModelAsActiveAsync(ADW_BotRAGModelIOModel model, CancellationToken cancellationToken);
    }
}
