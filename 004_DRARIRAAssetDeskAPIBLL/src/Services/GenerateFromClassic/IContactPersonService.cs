/*
 * Contact-person operations: asynchronous CRUD on ContactPersonIOModel plus a select-list query.
 * Each honours a CancellationToken and returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IContactPersonService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ContactPersonIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        #endregion

        /// <summary>
        /// Unlike GetAsync it has no paging parameters, so any limit on the size of the list lies
        /// with the implementation.
        /// </summary>
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
