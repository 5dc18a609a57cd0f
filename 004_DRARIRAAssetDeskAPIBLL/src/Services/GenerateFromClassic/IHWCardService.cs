/*
 * Declares the async contract for HWCard records. It reads them by page or by id, stores an
 * HWCardIOModel, deletes by id, and lists them by asset with an extra adapter type argument. All
 * members return a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IHWCardService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(HWCardIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike the other asset-id list lookups, this one also takes an adaptertype string
        /// between the asset id and the token.
        /// </summary>
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, String adaptertype, CancellationToken cancellationToken);
    }
}
