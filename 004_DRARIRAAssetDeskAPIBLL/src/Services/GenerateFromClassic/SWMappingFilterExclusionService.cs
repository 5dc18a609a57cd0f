/*
 * Lists, fetches by ID, stores and deletes SWMappingFilterExclusion rows through one injected
 * repository, converting between entities and SWMappingFilterExclusionIOModel and returning each
 * result as a JsonResponse. Paged reads count the full query first, then order by
 * SWMappingFilterExclusionID and apply Skip and Take. StoreAsync reads the current user name from
 * the context service and stamps it, with the local time, onto the entity before UpdateAsync.
 * Delete works by a predicate on the ID. Exceptions are caught only in GetByIdAsync, where they
 * become a DatabaseErrorOccurred response carrying the exception message.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWMappingFilterExclusionService : ISWMappingFilterExclusionService,IScopedDependency
    {
          private readonly IRepository<SWMappingFilterExclusion> _sWMappingFilterExclusionRepository;
        private readonly ICurrentContextService _currentContextService;

        public SWMappingFilterExclusionService(IRepository<SWMappingFilterExclusion> sWMappingFilterExclusionRepository, ICurrentContextService currentContextService)
        {
            _sWMappingFilterExclusionRepository = sWMappingFilterExclusionRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWMappingFilterExclusionRepository.GetAsync(x => true, cancellationToken, null);

            // The total comes from a separate synchronous count taken before paging, so it does
            // not change with pageIndex or pageSize.
            var total = query.Count();

            // A pageSize of -1 means no paging: all rows come back unordered, reported as page 0
            // with PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true,Data = (await query.ToListAsync()).ToSWMappingFilterExclusionIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Example: pageIndex 1 with pageSize 50 skips 50 rows and takes rows 51 to 100 in ID
            // order.
            var dbData = await query.OrderBy(x => x.SWMappingFilterExclusionID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse { IsSuccess = true,Data = dbData.ToSWMappingFilterExclusionIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {

            try
            {
                var getById = await _sWMappingFilterExclusionRepository.GetAsync(x => x.SWMappingFilterExclusionID == id, cancellationToken, null).FirstOrDefaultAsync();

                // A null result from FirstOrDefaultAsync still counts as success, with Data null.
                return new JsonResponse { IsSuccess = true,Data = getById?.ToSWMappingFilterExclusionIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false,ErrorCode = ErrorCodes.DatabaseErrorOccurred, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWMappingFilterExclusionIOModel model,
            CancellationToken cancellationToken)
        {
            var item = model?.ToSWMappingFilterExclusion();

            // The user name is fetched even for a null model.
            var userName = _currentContextService.GetCurrentUserName();

            if (item != null)
            {
                // The caller's audit values are overwritten with the local time and the current
                // user name.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = userName;
                item.LastUpdateLogOnUser = userName;

                await _sWMappingFilterExclusionRepository.UpdateAsync(item, cancellationToken, true);
            }

            // For a null model nothing is written, and the response succeeds with Data null.
            return new JsonResponse { IsSuccess = true,Data = item?.SWMappingFilterExclusionID };
        }

        public async Task<JsonResponse> DeleteAsync(long id,
            CancellationToken cancellationToken)
        {
            await _sWMappingFilterExclusionRepository.DeleteAsync(x => x.SWMappingFilterExclusionID == id, cancellationToken, true);

            // Success is returned whether or not a row with that ID existed.
            return new JsonResponse { IsSuccess = true };
        }
    }
}
