/*
 * Declares a tree search from a SearchIOModel and two GetParents overloads. One overload takes a
 * searched node id, and the other takes an int connected node type plus a long connected node id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Tree
{
    public interface ISearchService : IScopedDependency
    {
        Task<JsonResponse> SearchAsync(SearchIOModel searchObj, CancellationToken cancellationToken);
        Task<JsonResponse> GetParents(long searchedNodeId, CancellationToken cancellationToken);
        Task<JsonResponse> GetParents(int connectedNodeType, long connectedNodeId, CancellationToken cancellationToken);
    }
}
