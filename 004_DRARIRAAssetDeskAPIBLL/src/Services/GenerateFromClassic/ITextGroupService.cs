/*
 * Defines the asynchronous contract for text group records, where every call returns its outcome
 * wrapped in a JsonResponse rather than a typed value.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface ITextGroupService : IScopedDependency
{
    /// <summary>
    /// The cancellation token comes before the paging values here, unlike in the other members.
    /// </summary>
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.TextGroupIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
}
