/*
 * Complaint operations: the four asynchronous CRUD calls plus a lookup by asset. All of them
 * accept a CancellationToken and answer with a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IComplaintService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ComplaintIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);        
        #endregion

        /// <summary>
        /// Takes the asset's id, not a complaint id as GetByIdAsync does, so mixing the two ids up
        /// compiles but queries the wrong thing.
        /// </summary>
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
