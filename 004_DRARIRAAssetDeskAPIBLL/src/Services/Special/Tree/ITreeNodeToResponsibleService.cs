/*
 * Declares a responsible read for one tree node id and a batch read for a list of tree node ids.
 * It also declares a store that takes DeviceMDLogGroupIOModel entries from the GenerateFromClassic
 * models namespace.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Tree
{
    public interface ITreeNodeToResponsibleService : IScopedDependency
    {
        Task<JsonResponse> GetByTreeNodeIdAsync(long treenodeid, CancellationToken cancellationToken);

        Task<JsonResponse> GetByEnBlocResponsibleAsync(List<long> treeNodeIds, CancellationToken cancellationToken);

        Task<JsonResponse> StoreResponsibleAsync(List<DeviceMDLogGroupIOModel> model, CancellationToken cancellationToken);
    }
}
