/*
 * Serves list, single-record, store and delete operations over SWMappingFilter rows, wrapping each
 * result in a JsonResponse. GetAsync and GetByIdAsync build on the repository's query over the
 * whole set. StoreAsync maps an IO model to an entity, stamps audit fields from the current user
 * context and passes it to UpdateAsync. Only GetByIdAsync turns exceptions into a failure
 * response; the other methods let them propagate.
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
    public class SWMappingFilterService : ISWMappingFilterService, IScopedDependency
    {
        /// <summary>
        /// Every method reads or writes through this repository, and queries are composed on what
        /// its GetAsync returns.
        /// </summary>
        private readonly IRepository<SWMappingFilter> _sWMappingFilterRepository;
        /// <summary>
        /// Used only by StoreAsync, to fill both user audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public SWMappingFilterService(IRepository<SWMappingFilter> sWMappingFilterRepository, ICurrentContextService currentContextService)
        {
            _sWMappingFilterRepository = sWMappingFilterRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _sWMappingFilterRepository.GetAsync(x => true, cancellationToken);
            // Counted before any paging, so TotalCount reflects all rows even when one page is
            // returned.
            var total = result.Count();
            // A page size of -1 turns paging off: every row is returned with PageIndex 0 and
            // PageSize equal to the total.
            if (pageSize == -1)
                return new JsonResponse<object>
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToSWMappingFilterIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            // Ordering by the key keeps pages stable; pageIndex is zero-based, so pageIndex 2 with
            // pageSize 10 skips 20 rows and returns rows 21 to 30.
            var list = await result.OrderBy(x => x.SWMappingFilterID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse<object>
            {
                IsSuccess = true,
                Data = list.ToSWMappingFilterIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _sWMappingFilterRepository.GetAsync(x => x.SWMappingFilterID == id, cancellationToken).FirstOrDefaultAsync();
                // An unknown id still yields success, with null Data.
                var model = entity?.ToSWMappingFilterIOModel();
                return new JsonResponse<object>
                {
                    IsSuccess = true,
                    Data = model
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse<object>
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ExceptionOccur,
                    Message = ex.Message
                };
            }

        }

        public async Task<JsonResponse> StoreAsync(SWMappingFilterIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves the entity null, so nothing is written and the response is a
            // success with null Data.
            var swmappingfilter = model?.ToSWMappingFilter();
            var currentUser = _currentContextService.GetCurrentUserName();

            if (swmappingfilter != null)
            {
                // LastUpdate uses local server time rather than UTC.
                swmappingfilter.LastUpdate = DateTime.Now;
                swmappingfilter.LastUpdateUser = currentUser;
                swmappingfilter.LastUpdateLogOnUser = currentUser;
                await _sWMappingFilterRepository.UpdateAsync(swmappingfilter, cancellationToken);
            }
            return new JsonResponse<object>
            {
                IsSuccess = true,
                Data = swmappingfilter?.SWMappingFilterID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not any row matched the id.
            await _sWMappingFilterRepository.DeleteAsync(x => x.SWMappingFilterID == id, cancellationToken);

            return new JsonResponse<object>
            {
                IsSuccess = true
            };

        }
    }
}
