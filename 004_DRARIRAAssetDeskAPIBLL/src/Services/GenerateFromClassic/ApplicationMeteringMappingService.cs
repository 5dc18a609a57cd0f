/*
 * Provides paged listing, lookup by ID, store and delete for application metering mapping records
 * through one injected repository, wrapping each result in a JsonResponse. Before each write, the
 * store path stamps the entity with the current time and the user name from the context service.
 * Only the ID lookup converts exceptions into a failure response; the others let them reach the
 * caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ApplicationMeteringMappingService : IApplicationMeteringMappingService, IScopedDependency
    {
        private readonly IRepository<ApplicationMeteringMapping> _applicationMeteringMappingRepository;
        /// <summary>
        /// Supplies the user name that StoreAsync writes into both audit user fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public ApplicationMeteringMappingService(IRepository<ApplicationMeteringMapping> applicationMeteringMappingRepository, ICurrentContextService currentContextService)
        {
            _applicationMeteringMappingRepository = applicationMeteringMappingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 20)
        {
            // Every row matches this predicate, and the total is counted before paging, so
            // TotalCount always refers to the full set rather than the page.
            var query = _applicationMeteringMappingRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // A pageSize of -1 skips paging: all rows come back unordered as page 0, with PageSize
            // set to the total count.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToApplicationMeteringMappingIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Pages are cut from rows sorted by ID; for example, pageIndex 1 with pageSize 20
                // skips 20 rows and takes rows 21 to 40.
                var list = await query.OrderBy(x => x.ApplicationMeteringMappingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = list.ToApplicationMeteringMappingIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }
        }

        /// <summary>
        /// A missing ID returns success with null Data; an exception during the query becomes
        /// IsSuccess false with SERVICE_EXCEPTION and the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _applicationMeteringMappingRepository
                    .GetAsync(x => x.ApplicationMeteringMappingID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity != null ? entity.ToApplicationMeteringMappingIOModel() : null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SERVICE_EXCEPTION,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ApplicationMeteringMappingIOModel model, CancellationToken cancellationToken)
        {
            var applicationmeteringmapping = model?.ToApplicationMeteringMapping();
            // The user name is read even when the model is null, though it is then not used.
            var currentUser = _currentContextService.GetCurrentUserName();

            if (applicationmeteringmapping is not null)
            {
                // DateTime.Now records local server time, and the same user name goes into both
                // LastUpdateUser and LastUpdateLogOnUser.
                applicationmeteringmapping.LastUpdate = DateTime.Now;
                applicationmeteringmapping.LastUpdateUser = currentUser;
                applicationmeteringmapping.LastUpdateLogOnUser = currentUser;
                await _applicationMeteringMappingRepository.UpdateAsync(applicationmeteringmapping, cancellationToken);
            }

            // When the model was null, nothing is written and Data is null, yet the response still
            // reports success.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = applicationmeteringmapping?.ApplicationMeteringMappingID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whenever this call returns without throwing, even if no row had
            // this ID.
            await _applicationMeteringMappingRepository.DeleteAsync(x => x.ApplicationMeteringMappingID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
