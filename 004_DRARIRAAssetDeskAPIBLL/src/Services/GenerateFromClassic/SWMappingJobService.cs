/*
 * Serves list, single-record, store and delete operations over SWMappingJob rows, returning each
 * outcome as a JsonResponse. Reads begin from the repository's unfiltered query, which GetAsync
 * counts and pages and GetByIdAsync narrows to one key. StoreAsync converts the IO model to an
 * entity, sets audit fields from the current user context and hands it to UpdateAsync. Exceptions
 * are caught only in GetByIdAsync; elsewhere they reach the caller.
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
    public class SWMappingJobService : ISWMappingJobService, IScopedDependency
    {
        /// <summary>
        /// All reads and writes in this service go through this repository.
        /// </summary>
        private readonly IRepository<SWMappingJob> _sWMappingJobRepository;
        /// <summary>
        /// Read only in StoreAsync, to supply the user name for the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public SWMappingJobService(IRepository<SWMappingJob> sWMappingJobRepository,
            ICurrentContextService currentContextService)
        {
            _sWMappingJobRepository = sWMappingJobRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _sWMappingJobRepository.GetAsync(x => true, cancellationToken);
            // Taken from the unpaged query, so TotalCount is the full row count regardless of
            // pageIndex.
            var total = result.Count();
            // Passing -1 as pageSize returns all rows at once, reported as page 0 with PageSize
            // set to the total.
            if (pageSize == -1)
                return new JsonResponse<object>
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToSWMappingJobIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            // Zero-based paging ordered by the key: pageIndex 0 with pageSize 25 returns the first
            // 25 rows, pageIndex 1 the next 25.
            var list = await result.OrderBy(x => x.SWMappingJobID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse<object>
            {
                IsSuccess = true,
                Data = list.ToSWMappingJobIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _sWMappingJobRepository.GetAsync(x => x.SWMappingJobID == id, cancellationToken).FirstOrDefaultAsync();
                // A missing row produces a success response with null Data.
                var model = entity?.ToSWMappingJobIOModel();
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

        public async Task<JsonResponse> StoreAsync(SWMappingJobIOModel model, CancellationToken cancellationToken)
        {
            // With a null model nothing is stored, yet the caller still gets success and null
            // Data.
            var swmappingjob = model?.ToSWMappingJob();
            var currentUser = _currentContextService.GetCurrentUserName();

            if (swmappingjob != null)
            {
                // Local server time is stamped, not UTC.
                swmappingjob.LastUpdate = DateTime.Now;
                swmappingjob.LastUpdateUser = currentUser;
                swmappingjob.LastUpdateLogOnUser = currentUser;
                await _sWMappingJobRepository.UpdateAsync(swmappingjob, cancellationToken);
            }
            // Data holds the entity's ID as it stands after UpdateAsync.
            return new JsonResponse<object>
            {
                IsSuccess = true,
                Data = swmappingjob?.SWMappingJobID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No result from the delete is checked, so an id with no row also returns success.
            await _sWMappingJobRepository.DeleteAsync(x => x.SWMappingJobID == id, cancellationToken);

            return new JsonResponse<object>
            {
                IsSuccess = true
            };

        }
    }
}
