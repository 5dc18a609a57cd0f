/*
 * Declares one paged device overview read scoped to a tree node id, with the token placed before
 * the paging arguments.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public interface IRtDeviceOverviewService : IScopedDependency
    {
        Task<JsonResponse> GetWithTreeNodeIdAsync(long treeNodeID, CancellationToken cancellationToken, int pageIndex, int pageSize);
    }
}
