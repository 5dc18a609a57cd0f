/*
 * Payment-plan operations for contracts: asynchronous CRUD on single ContractPaymentPlanIOModel
 * records, a lookup by contract id, and a store that accepts a list. Each returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IContractPaymentPlanService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ContractPaymentPlanIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        #endregion
        
        /// <summary>
        /// Filters by the contract's id rather than a payment-plan id.
        /// </summary>
        Task<JsonResponse> GetByContractIdAsync(long contractid, CancellationToken cancellationToken);
        /// <summary>
        /// Overload resolution sends a List&lt;ContractPaymentPlanIOModel&gt; here and a single
        /// model to the CRUD StoreAsync.
        /// </summary>
        Task<JsonResponse> StoreAsync(List<ContractPaymentPlanIOModel> lstModel, CancellationToken cancellationToken);
    }
}
