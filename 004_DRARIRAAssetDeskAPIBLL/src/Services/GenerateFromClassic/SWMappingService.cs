/*
 * Serves list, single-record, store and delete operations over SWMapping rows, each answered with
 * a JsonResponse. GetAsync counts and optionally pages the repository's full query, and
 * GetByIdAsync filters it to one key. StoreAsync maps the IO model to an entity, stamps the
 * last-update time and user from the current context, then calls UpdateAsync. Only GetByIdAsync
 * converts exceptions into a failure response.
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
    public class SWMappingService : ISWMappingService, IScopedDependency
    {
        /// <summary>
        /// Source and sink for every query and write in this service.
        /// </summary>
        private readonly IRepository<SWMapping> _sWMappingRepository;
        /// <summary>
        /// Needed only by StoreAsync for the audit user name.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public SWMappingService(IRepository<SWMapping> sWMappingRepository, ICurrentContextService currentContextService)
        {
            _sWMappingRepository = sWMappingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _sWMappingRepository.GetAsync(x => true, cancellationToken);
            // Counted on the whole set before paging, so TotalCount stays the same on every page.
            var total = result.Count();
            // With pageSize -1 no paging is applied and PageSize in the response equals the total
            // row count.
            if (pageSize == -1)
                return new JsonResponse<object>
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToSWMappingIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            // Ordering by the key gives a repeatable order; pageIndex 3 with pageSize 20 skips 60
            // rows and takes the next 20.
            var list = await result.OrderBy(x => x.SWMappingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse<object>
            {
                IsSuccess = true,
                Data = list.ToSWMappingIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _sWMappingRepository.GetAsync(x => x.SWMappingID == id, cancellationToken).FirstOrDefaultAsync();
                // An id with no row gives success with null Data.
                var model = entity?.ToSWMappingIOModel();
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

        public async Task<JsonResponse> StoreAsync(SWMappingIOModel model, CancellationToken cancellationToken)
        {
            // If the model is null no write happens and the response is still a success with null
            // Data.
            var swmapping = model?.ToSWMapping();
            var currentUser = _currentContextService.GetCurrentUserName();

            if (swmapping != null)
            {
                // Timestamp is local server time rather than UTC.
                swmapping.LastUpdate = DateTime.Now;
                swmapping.LastUpdateUser = currentUser;
                swmapping.LastUpdateLogOnUser = currentUser;
                await _sWMappingRepository.UpdateAsync(swmapping, cancellationToken);
            }
            return new JsonResponse<object>
            {
                IsSuccess = true,
                Data = swmapping?.SWMappingID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is success even when no row had this id.
            await _sWMappingRepository.DeleteAsync(x => x.SWMappingID == id, cancellationToken);

            return new JsonResponse<object>
            {
                IsSuccess = true
            };
        }
    }
}
