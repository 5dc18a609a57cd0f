/*
 * Declares the async contract for FormDir records. It covers paged and by-id reads, a store from a
 * FormDirIOModel, a delete and a lookup by form type, and all members return a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IFormDirService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(FormDirIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// The type key is an int, while the record ids in the other members are long.
        /// </summary>
        Task<JsonResponse> GetByTypeAsync(int formTypeType, CancellationToken cancellationToken);
    }
}
