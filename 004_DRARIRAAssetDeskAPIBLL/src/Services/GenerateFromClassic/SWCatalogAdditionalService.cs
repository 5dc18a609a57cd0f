/*
 * Serves SWCatalogAdditional records through a paged list, a lookup by id, a store and a delete,
 * each answered with a JsonResponse. All calls go through the injected repository, with
 * ToSWCatalogAdditionalIOModel and ToSWCatalogAdditional handling the mapping. The service keeps
 * no state of its own. Only the lookup by id turns exceptions into an error response.
 */
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWCatalogAdditionalService : ISWCatalogAdditionalService, IScopedDependency
    {
        private readonly IRepository<SWCatalogAdditional> _sWCatalogAdditionalRepository;

        public SWCatalogAdditionalService(IRepository<SWCatalogAdditional> sWCatalogAdditionalRepository)
        {

            _sWCatalogAdditionalRepository = sWCatalogAdditionalRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            //get total count
            var query = _sWCatalogAdditionalRepository.GetAsync(x => true, cancellationToken);
            // The total is counted synchronously before any paging, so TotalCount reflects every
            // row, not just the current page.
            int total = query.Count();

            //get paginated records
            if (pageSize == -1)
            {
                // When pageSize is -1, all rows are returned without ordering. PageIndex is fixed
                // at 0 and PageSize equals the total.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync(default)).ToSWCatalogAdditionalIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Rows are ordered by SWCatalogAdditionalID before skipping, so pages don't overlap or
            // shift. For example, pageIndex 0 with pageSize 25 returns the first 25 ids.
            var paginatedList = await query.OrderBy(x => x.SWCatalogAdditionalID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(default);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = paginatedList.ToSWCatalogAdditionalIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing id is not an error: FirstOrDefaultAsync returns null, and the response
                // carries success with null Data.
                var response = await _sWCatalogAdditionalRepository.GetAsync(x => x.SWCatalogAdditionalID == id, cancellationToken).FirstOrDefaultAsync(default);
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response?.ToSWCatalogAdditionalIOModel(),
                };
            }
            catch (Exception ex)
            {
                // Exceptions from the query are reported as ValidationError with the exception's
                // message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ValidationError,
                    Message = ex.Message,
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWCatalogAdditionalIOModel model, CancellationToken cancellationToken)
        {
            // If the model is null, the repository is never called, and the response still says
            // success with null Data.
            var item = model?.ToSWCatalogAdditional();
            if (item is not null)
            {
                await _sWCatalogAdditionalRepository.UpdateAsync(item, cancellationToken);
            }

            // The returned id is read from the entity after UpdateAsync has completed.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.SWCatalogAdditionalID,
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The delete result is not checked, so an id with no matching row still reports
            // success.
            await _sWCatalogAdditionalRepository.DeleteAsync(x => x.SWCatalogAdditionalID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
