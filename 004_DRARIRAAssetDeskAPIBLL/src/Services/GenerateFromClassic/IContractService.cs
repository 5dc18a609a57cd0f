/*
 * Contract operations: asynchronous CRUD on ContractIOModel, a query driven by a
 * ContractSqlParamsIOModel, and a full-information list narrowed by a loosely typed filter
 * dictionary. Every call returns a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IContractService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ContractIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        #endregion

        /// <summary>
        /// The filter values come bundled in a ContractSqlParamsIOModel from the Special IOModels
        /// namespace instead of as separate arguments.
        /// </summary>
        Task<JsonResponse> GetByRefTypeAsync(ContractSqlParamsIOModel model, CancellationToken cancellationToken);
        /// <summary>
        /// rtFilter maps each string key to a TypeCode paired with a nullable object, so a filter
        /// value carries its type alongside it. How keys are matched is up to the implementation.
        /// </summary>
        Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(Dictionary<string, KeyValuePair<TypeCode, object?>> rtFilter, CancellationToken cancellationToken);
    }
}
