/*
 * Declares the contract report reads for the partner, object, employee and software-license views,
 * none of which takes a filter. It adds a cash-flow read that takes a dictionary whose string keys
 * map to TypeCode and value pairs.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public interface IRtContractService : IScopedDependency
    {
        Task<JsonResponse> GetContract_PartnerAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetContract_ObjectAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetContract_EmployeeAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetContract_SWLicensesAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetContract_CashFlowAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken);
    }
}
