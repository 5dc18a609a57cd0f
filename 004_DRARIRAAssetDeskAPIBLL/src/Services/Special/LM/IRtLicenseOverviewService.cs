/*
 * Declares the license overview read, either unfiltered or filtered by a dictionary whose string
 * keys map to TypeCode and value pairs.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.LM
{
    public interface IRtLicenseOverviewService : IScopedDependency
    {
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken);
    }
}
