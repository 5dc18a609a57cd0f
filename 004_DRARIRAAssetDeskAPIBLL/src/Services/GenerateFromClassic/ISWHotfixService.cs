/*
 * Declares the hotfix operations: a paged list with the token first, get and delete by long id,
 * store from an SWHotfixIOModel, and a lookup by asset id. Every method returns a JsonResponse and
 * accepts a CancellationToken.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface ISWHotfixService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(SWHotfixIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
}
