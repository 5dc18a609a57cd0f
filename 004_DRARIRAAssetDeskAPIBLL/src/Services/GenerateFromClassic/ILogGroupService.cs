
/*
 * Declares asynchronous log group operations: paged and by-id access, parent-child and root
 * queries, related-tree building, two store paths and moving nodes, each returning a JsonResponse.
 */
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ILogGroupService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// The parent id is an int here, while the other ids in this contract are long.
        /// </summary>
        Task<JsonResponse> GetChildrenByParentIdAsync(int pId, CancellationToken cancellationToken);
        Task<JsonResponse> BuildRelatedTreeAsync(long nodeId, CancellationToken cancellationToken);
        Task<JsonResponse> BuildRelatedTreeAsync(int connectedNodeType, long connectedNodeID, CancellationToken cancellationToken);
        Task<JsonResponse> GetRootAsync(CancellationToken cancellation);
        Task<JsonResponse> StoreAsync(List<NewDeviceDialogDataModel> model, CancellationToken cancellationToken);
        /// <summary>
        /// costCenterID is nullable, so callers may store a log group without a cost center.
        /// </summary>
        Task<JsonResponse> StoreAsync(LogGroupIOModel model, int? costCenterID, CancellationToken cancellationToken);
        Task<JsonResponse> GenerateTree(CancellationToken cancellation);
        Task<JsonResponse> GetRoleGroupsTreeDataAsync(CancellationToken cancellation);
        /// <summary>
        /// Unlike every other member here, this takes no cancellation token; the source ids are int
        /// while the target id is long.
        /// </summary>
        Task<JsonResponse> MoveTreeNodeAsync(List<int> logGroupIDsSource, long logGroupIDTarget, string treeNodeHistoryDescription);
    }
}
