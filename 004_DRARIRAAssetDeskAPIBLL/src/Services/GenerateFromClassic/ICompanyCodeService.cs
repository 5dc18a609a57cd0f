/*
 * Company-code operations for the business layer: paged listing, lookup by id, storing a
 * CompanyCodeIOModel and deleting by id, plus full-info list, select-list, next-number and
 * company-code-list queries. Every call is asynchronous, takes a CancellationToken and wraps its
 * result in a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ICompanyCodeService
    : IScopedDependency
    {
        #region CRUD
        /// <summary>
        /// The token comes first because C# requires optional parameters to be last. Callers that
        /// omit paging pass 0 for both values, and the implementation decides what 0 means.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 0);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(CompanyCodeIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);        
        #endregion

        Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Takes only the token, so whatever sequence the number comes from is found by the
        /// implementation.
        /// </summary>
        Task<JsonResponse> GetNextNumberAsync(CancellationToken cancellationToken);
        Task<JsonResponse> GetCompanyCodesListAsync(CancellationToken cancellationToken);
    }
}
