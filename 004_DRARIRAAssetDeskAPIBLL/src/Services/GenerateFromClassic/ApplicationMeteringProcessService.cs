/*
 * Provides paged listing, lookup by ID, store and delete for application metering process records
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
    public class ApplicationMeteringProcessService : IApplicationMeteringProcessService, IScopedDependency
    {
        private readonly IRepository<ApplicationMeteringProcess> _applicationMeteringProcessRepository;
        /// <summary>
        /// Supplies the user name that StoreAsync writes into both audit user fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public ApplicationMeteringProcessService(IRepository<ApplicationMeteringProcess> applicationMeteringProcessRepository, ICurrentContextService currentContextService)
        {
            _applicationMeteringProcessRepository = applicationMeteringProcessRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 20)
        {
            // Every row matches this predicate, and the total is counted before paging, so
            // TotalCount always refers to the full set rather than the page.
            var query = _applicationMeteringProcessRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // A pageSize of -1 skips paging: all rows come back unordered as page 0, with PageSize
            // set to the total count.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToApplicationMeteringProcessIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Pages are cut from rows sorted by ID; for example, pageIndex 3 with pageSize 10
                // skips 30 rows and takes rows 31 to 40.
                var list = await query.OrderBy(x => x.ApplicationMeteringProcessID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = list.ToApplicationMeteringProcessIOModel(),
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
                var entity = await _applicationMeteringProcessRepository
                    .GetAsync(x => x.ApplicationMeteringProcessID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity != null ? entity.ToApplicationMeteringProcessIOModel() : null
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

        public async Task<JsonResponse> StoreAsync(ApplicationMeteringProcessIOModel model, CancellationToken cancellationToken)
        {
            var applicationmeteringprocess = model?.ToApplicationMeteringProcess();
            // The user name is read even when the model is null, though it is then not used.
            var currentUser = _currentContextService.GetCurrentUserName();

            if (applicationmeteringprocess is not null)
            {
                // DateTime.Now records local server time, and the same user name goes into both
                // LastUpdateUser and LastUpdateLogOnUser.
                applicationmeteringprocess.LastUpdate = DateTime.Now;
                applicationmeteringprocess.LastUpdateUser = currentUser;
                applicationmeteringprocess.LastUpdateLogOnUser = currentUser;
                await _applicationMeteringProcessRepository.UpdateAsync(applicationmeteringprocess, cancellationToken);
            }

            // When the model was null, nothing is written and Data is null, yet the response still
            // reports success.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = applicationmeteringprocess?.ApplicationMeteringProcessID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whenever this call returns without throwing, even if no row had
            // this ID.
            await _applicationMeteringProcessRepository.DeleteAsync(x => x.ApplicationMeteringProcessID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
