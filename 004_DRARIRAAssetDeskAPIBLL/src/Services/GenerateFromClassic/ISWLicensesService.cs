/*
 * Declares the asynchronous contract for SWLicenses records: a paged listing, a lookup by long id,
 * storing an SWLicensesIOModel and deletion by id, with each call answering with a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.License;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public interface ISWLicensesService : IScopedDependency
    {
        /// <summary>
        /// Here the cancellation token comes before pageIndex and pageSize, while every other
        /// member of this interface takes it last.
        /// </summary>
        Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
        Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
        Task<JsonResponse> StoreAsync(SWLicensesIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);      
    }
}
