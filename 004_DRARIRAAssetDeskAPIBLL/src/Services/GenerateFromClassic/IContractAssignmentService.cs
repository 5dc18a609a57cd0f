/*
 * Contract-assignment operations: asynchronous CRUD, a query filtered by assignment reference type
 * and contract id, and a list update driven by a ContractAssignmentUpdateModel. All of them answer
 * with a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface IContractAssignmentService
    : IScopedDependency
    {
        #region CRUD
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(ContractAssignmentIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);        
        #endregion

        /// <summary>
        /// assignRefType is the TypeOfContractAssignRefType enum from Core.Enums. isSet has no
        /// default, so every caller must choose its value explicitly.
        /// </summary>
        Task<JsonResponse> GetByAssignRefTypeAndContractIDAsync(TypeOfContractAssignRefType assignRefType, long contractID, bool isSet, CancellationToken cancellationToken);
        /// <summary>
        /// Takes one update model rather than a list of IO models, unlike the list-based StoreAsync
        /// overloads of other contract services.
        /// </summary>
        Task<JsonResponse> PutAsListAsync(ContractAssignmentUpdateModel model, CancellationToken cancellationToken);
    }
}
