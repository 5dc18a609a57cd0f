/*
 * Declares one unfiltered, unpaged read of disposed-asset report data that returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public interface IRtAssetDisposedDataService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken);
    }
}
