/*
 * Declares the license metric operations: a paged list with the token placed ahead of the paging
 * values, get and delete by long id, and store from an SWLicenseMetricIOModel, each returning a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface ISWLicenseMetricService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(SWLicenseMetricIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

}
