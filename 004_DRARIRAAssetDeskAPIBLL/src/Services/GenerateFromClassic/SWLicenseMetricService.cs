/*
 * Exposes paged listing, lookup by ID, store and delete for SWLicenseMetric rows on top of a
 * generic repository, and answers each call with a JsonResponse. The list counts all rows, then
 * pages by SWLicenseMetricID unless the caller asks for everything. Stores take the current user
 * name from the context service and write it, together with the local time, into the row's audit
 * fields before the update.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWLicenseMetricService : ISWLicenseMetricService, IScopedDependency
    {
        private readonly IRepository<SWLicenseMetric> _sWLicenseMetricRepository;
        private readonly ICurrentContextService _currentContextService;

        public SWLicenseMetricService(
            IRepository<SWLicenseMetric> sWLicenseMetricRepository,
            ICurrentContextService currentContextService
        )
        {
            _sWLicenseMetricRepository = sWLicenseMetricRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(
            CancellationToken cancellationToken,
            int pageIndex,
            int pageSize
        )
        {

            // An always-true predicate selects the whole table. Count and data below run as two
            // separate queries on it.
            var query = _sWLicenseMetricRepository.GetAsync(predicate: x => true, cancellationToken);

            int total = query.Count();

            // -1 is the "all rows" value: one unordered page is returned, with PageIndex 0 and
            // PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWLicenseMetricIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Skip is pageSize times pageIndex, so pageIndex 0 and pageSize 25 returns rows 1 to
            // 25 by ID, and pageIndex 1 returns rows 26 to 50.
            var list = await query.OrderBy(x => x.SWLicenseMetricID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list.ToSWLicenseMetricIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Lookup errors are reported as a failed response with GeneralException and the
            // message, instead of propagating.
            try
            {
                var data = await _sWLicenseMetricRepository
                    .GetAsync(predicate: x => x.SWLicenseMetricID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                // A missing row gives success with Data null, so callers must check Data rather
                // than IsSuccess.
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWLicenseMetricIOModel(),
                };
            }
            catch (Exception exc)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GeneralException,
                    Message = exc.Message,
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(
            SWLicenseMetricIOModel model,
            CancellationToken cancellationToken
        )
        {
            // With a null model, the null-conditional leaves the entity null, the update is
            // skipped, and Data is null.
            var swlicensemetric = model?.ToSWLicenseMetric();
            string userName = _currentContextService.GetCurrentUserName();

            if (swlicensemetric != null) // Update
            {
                // The stamping happens after mapping, so client-sent audit values are replaced.
                // LastUpdateUser and LastUpdateLogOnUser both receive the same context user name.
                swlicensemetric.LastUpdate = DateTime.Now;
                swlicensemetric.LastUpdateUser = userName;
                swlicensemetric.LastUpdateLogOnUser = userName;
                await _sWLicenseMetricRepository.UpdateAsync(swlicensemetric, cancellationToken);
            }

            return new JsonResponse() { IsSuccess = true, Data = swlicensemetric?.SWLicenseMetricID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned whether or not any row had this ID. Repository exceptions are
            // not caught here.
            await _sWLicenseMetricRepository.DeleteAsync(x => x.SWLicenseMetricID == id, cancellationToken);
            return new JsonResponse() { IsSuccess = true };
        }
    }
}
