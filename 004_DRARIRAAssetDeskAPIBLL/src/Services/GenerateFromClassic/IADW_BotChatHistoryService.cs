using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Contract for assistant chat history records. Besides the id-based members it has a pair
    /// scoped to the admin user, and neither takes a user argument.
    /// </summary>
    public interface IADW_BotChatHistoryService : IScopedDependency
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
        Task<JsonResponse> StoreAsync(ADW_BotChatHistoryIOModel model, CancellationToken cancellationToken);


        /// <summary>
        /// Delete an item from its unique identifier.
        /// </summary>
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes no user id, only the token. The user it reads for is therefore not chosen by the
        /// caller through this signature.
        /// </summary>
        Task<JsonResponse> GetByUserAdminIDAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Counterpart of GetByUserAdminIDAsync for saving. Like it, the target user is not passed
        /// as a parameter, so it is distinct from plain StoreAsync.
        /// </summary>
        Task<JsonResponse> StoreByUserAdminIDAsync(ADW_BotChatHistoryIOModel model, CancellationToken cancellationToken);
    }
}
