/*
 * Declares the operations that link catalog entries to objects: the usual paged list, get, store
 * and delete, plus reads keyed by a connected node type code and node id, and a license quantity
 * sum. Every method returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface ISWCatalogToObjectService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(SWCatalogToObjectIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    // ClassicSpecific
    Task<JsonResponse> GetSWByIdAsync(int connectedNodeType, long connectedNodeid, CancellationToken cancellationToken);
    /// <summary>
    /// Takes the same node pair as GetSWByIdAsync, plus the resultasExpandoList flag.
    /// </summary>
    Task<JsonResponse> GetSWListByIdAsync(int connectedNodeType, long connectedNodeid, bool resultasExpandoList, CancellationToken cancellationToken);

    /// <summary>
    /// Keyed by a single swlicensesID rather than by a node pair.
    /// </summary>
    Task<JsonResponse> GetSumLicQuantityAsync(long swlicensesID, CancellationToken cancellationToken);
}
