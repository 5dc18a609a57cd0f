/*
 * Lists, fetches, stores and deletes SWCatalogAllocationByAD records through the injected
 * repository and wraps each result in a JsonResponse. Store also stamps audit fields, using the
 * user name from the current context service and the local time. Mapping runs through
 * ToSWCatalogAllocationByADIOModel and ToSWCatalogAllocationByAD. Apart from the two injected
 * services, no state is shared between calls. Only the lookup by id catches exceptions.
 */
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWCatalogAllocationByADService : ISWCatalogAllocationByADService, IScopedDependency
    {
        private readonly IRepository<SWCatalogAllocationByAD> _sWCatalogAllocationByADRepository;
        /// <summary>
        /// Supplies the user name that StoreAsync writes into the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public SWCatalogAllocationByADService(IRepository<SWCatalogAllocationByAD> sWCatalogAllocationByADRepository, ICurrentContextService currentContextService)
        {

            _sWCatalogAllocationByADRepository = sWCatalogAllocationByADRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            //get total count
            var query = _sWCatalogAllocationByADRepository.GetAsync(x => true, cancellationToken);
            // The count runs immediately over all rows, so TotalCount stays the same on every
            // page.
            int total = query.Count();

            //get paginated records
            if (pageSize == -1)
            {
                // pageSize -1 returns every row unordered as a single page, with PageSize set to
                // the total and PageIndex to 0.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync(default)).ToSWCatalogAllocationByADIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Sorting by SWCatalogAllocationByADID gives a fixed order for Skip and Take.
            // pageIndex 1 with pageSize 50 skips 50 rows and returns rows 51 to 100.
            var paginatedList = await query.OrderBy(x => x.SWCatalogAllocationByADID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(default);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = paginatedList.ToSWCatalogAllocationByADIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // No match yields null from FirstOrDefaultAsync, which becomes a successful
                // response with null Data.
                var response = await _sWCatalogAllocationByADRepository.GetAsync(x => x.SWCatalogAllocationByADID == id, cancellationToken).FirstOrDefaultAsync(default);
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response?.ToSWCatalogAllocationByADIOModel(),
                };
            }
            catch (Exception ex)
            {
                // Query failures are returned as a ValidationError carrying the exception message,
                // not rethrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ValidationError,
                    Message = ex.Message,
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWCatalogAllocationByADIOModel model, CancellationToken cancellationToken)
        {
            var item = model?.ToSWCatalogAllocationByAD();
            // The user name is fetched even when the model is null, but it is only used when an
            // item exists.
            var user = _currentContextService.GetCurrentUserName();

            if (item is not null)
            {
                // The audit values are set after mapping and before UpdateAsync. Any values sent
                // in the model are overwritten, and these are the ones saved. DateTime.Now records
                // the server's local time, and the same user name fills both user fields.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = user;
                item.LastUpdateLogOnUser = user;
                await _sWCatalogAllocationByADRepository.UpdateAsync(item, cancellationToken);
            }

            // A null model skips the write but still reports success, with null Data. Otherwise
            // Data is the entity's id after the update.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.SWCatalogAllocationByADID,
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not any row matched the id.
            await _sWCatalogAllocationByADRepository.DeleteAsync(x => x.SWCatalogAllocationByADID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
