/*
 * Declares the asynchronous contract for TermsOfPayment records. It has a paged listing, a lookup
 * by id, store and delete members, and adds one unpaged list query, with every call returning a
 * JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ITermsOfPaymentService : IScopedDependency
    {
        /// <summary>
        /// This member takes the cancellation token first and then the page index and size, which
        /// differs from the other members.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(TermsOfPaymentIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
        /// <summary>
        /// Takes only a cancellation token, with no id, page index or page size.
        /// </summary>
        Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken);
    }
}
