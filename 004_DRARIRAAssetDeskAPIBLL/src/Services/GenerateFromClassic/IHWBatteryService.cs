/*
 * Declares the async contract for HWBattery records. It has paged and by-id reads, a store from an
 * HWBatteryIOModel, a delete and an asset-id lookup, and each result is a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IHWBatteryService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(HWBatteryIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Named as a list lookup by a long asset id, which sets it apart from the
        /// GetByAssetIdAsync used by HWBaseBoard.
        /// </summary>
        Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken);
    }
}
