/*
 * Declares a KPI read for one asset id and two parameterless report reads, one of them the history
 * variant. Each returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.KPI
{
    public interface IKPIService : IScopedDependency
    {
        Task<JsonResponse> GetAsset_KPIAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> GetReportAsset_KPIAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetReportAsset_KPI_HistoryAsync(CancellationToken cancellationToken);

    }
}
