/*
 * Operations on DeviceMDLogGroup records: CRUD in which storing takes a list, and tree updates for
 * one node or en bloc. Lookups run by asset, by one or several tree node ids, and by a connected
 * master-data node. All calls are asynchronous and return a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IDeviceMDLogGroupService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike every other service in this set, StoreAsync has no single-model form; even one
        /// record must be wrapped in a List&lt;DeviceMDLogGroupIOModel&gt;.
        /// </summary>
        Task<JsonResponse> StoreAsync(List<DeviceMDLogGroupIOModel> model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);        
        #endregion

        /// <summary>
        /// Updates via a DeviceMDLogGroupUpdateModel; UpdateEnBlocTreeAsync below is the
        /// counterpart taking an UpdateEnBlocTreeModel.
        /// </summary>
        Task<JsonResponse> UpdateTreeAsync(DeviceMDLogGroupUpdateModel model, CancellationToken cancellationToken);
        Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
        /// <summary>
        /// List counterpart of GetByTreeNodeIdAsync, accepting several tree node ids in one call.
        /// </summary>
        Task<JsonResponse> GetEnBlocByTreeNodeIdAsync(List<long> treeNodeIds, CancellationToken cancellationToken);
        Task<JsonResponse> GetByTreeNodeIdAsync(long treenodeid, CancellationToken cancellationToken);
        Task<JsonResponse> UpdateEnBlocTreeAsync(UpdateEnBlocTreeModel model, CancellationToken cancellationToken);
        /// <summary>
        /// Returns a Task despite lacking the Async suffix, so callers must still await it.
        /// connectedNodeType is a plain int, not an enum.
        /// </summary>
        Task<JsonResponse> GetByMasterDataID(int connectedNodeType, long connectedNodeID, CancellationToken cancellationToken);
    }
}
