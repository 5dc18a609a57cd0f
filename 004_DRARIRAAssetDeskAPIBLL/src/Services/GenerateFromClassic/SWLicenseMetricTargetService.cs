/*
 * Offers paged listing, lookup by ID, store and delete for SWLicenseMetricTarget rows, with each
 * call going straight to one generic repository and coming back as a JsonResponse. Paging first
 * counts every row, then returns either the full set or one page ordered by
 * SWLicenseMetricTargetID. Only the lookup catches exceptions. The store passes the mapped entity
 * to the repository as it arrives, with no user context and no audit stamping.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWLicenseMetricTargetService : ISWLicenseMetricTargetService, IScopedDependency
    {
        private readonly IRepository<SWLicenseMetricTarget> _sWLicenseMetricTargetRepository;

        public SWLicenseMetricTargetService(
            IRepository<SWLicenseMetricTarget> sWLicenseMetricTargetRepository
        )
        {
            _sWLicenseMetricTargetRepository = sWLicenseMetricTargetRepository;
        }

        public async Task<JsonResponse> GetAsync(
            CancellationToken cancellationToken,
            int pageIndex,
            int pageSize
        )
        {

            // The true predicate makes this the whole table, and it is queried twice: once by
            // Count and once for the rows.
            var query = _sWLicenseMetricTargetRepository.GetAsync(predicate: x => true, cancellationToken);

            int total = query.Count();

            // pageSize -1 returns every row in one response, without ordering, and reports
            // PageSize as the row count.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWLicenseMetricTargetIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Example: pageIndex 3 with pageSize 5 skips 15 rows by ID and returns rows 16 to 20.
            // TotalCount is the full count either way.
            var list = await query.OrderBy(x => x.SWLicenseMetricTargetID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list.ToSWLicenseMetricTargetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Exceptions are converted to a failed response with GeneralException and the
            // exception text.
            try
            {
                var data = await _sWLicenseMetricTargetRepository
                    .GetAsync(predicate: x => x.SWLicenseMetricTargetID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                // An unknown id yields success with null Data.
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWLicenseMetricTargetIOModel(),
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
            SWLicenseMetricTargetIOModel model,
            CancellationToken cancellationToken
        )
        {

            // The entity is written exactly as mapped from the model, since no audit fields are
            // touched here. A null model skips the update and returns a null ID.
            var swlicensemetrictarget = model?.ToSWLicenseMetricTarget();

            if (swlicensemetrictarget != null) // Update
            {

                await _sWLicenseMetricTargetRepository.UpdateAsync(swlicensemetrictarget, cancellationToken);
            }

            return new JsonResponse() { IsSuccess = true, Data = swlicensemetrictarget?.SWLicenseMetricTargetID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported no matter how many rows the predicate matched. Failures from the
            // repository propagate to the caller.
            await _sWLicenseMetricTargetRepository.DeleteAsync(x => x.SWLicenseMetricTargetID == id, cancellationToken);
            return new JsonResponse() { IsSuccess = true };
        }
    }
}
