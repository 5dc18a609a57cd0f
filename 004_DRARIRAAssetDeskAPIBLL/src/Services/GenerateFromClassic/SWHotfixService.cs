/*
 * Serves read, write and delete requests for SWHotfix rows through a generic repository and wraps
 * every result in a JsonResponse. Listing counts the whole set first, then returns either all rows
 * or one page ordered by ID. Single lookups go by hotfix ID or by DeviceID, and they turn
 * exceptions into error responses. Before a row is handed to the repository's update, it is
 * stamped with the current user name and the local time.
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
    public class SWHotfixService : ISWHotfixService, IScopedDependency
    {
        private readonly IRepository<SWHotfix> _sWHotfixRepository;
        private readonly ICurrentContextService _currentContextService;

        public SWHotfixService(
            IRepository<SWHotfix> sWHotfixRepository,
            ICurrentContextService currentContextService
        )
        {
            _sWHotfixRepository = sWHotfixRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(
            CancellationToken cancellationToken,
            int pageIndex,
            int pageSize
        )
        {

            // The predicate x => true selects every row. The query built here runs twice below:
            // once for the count and once for the data.
            var query = _sWHotfixRepository.GetAsync(predicate: x => true, cancellationToken);

            // total is the full row count rather than the page length, so callers can work out how
            // many pages exist.
            int total = query.Count();

            // A pageSize of -1 turns paging off: all rows come back as one page without the ID
            // ordering, with PageIndex 0 and PageSize set to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWHotfixIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Ordering by SWHotfixID keeps the same rows on the same page between calls. Example:
            // pageIndex 2 and pageSize 10 skip 20 rows and return rows 21 to 30. An index past the
            // end yields an empty list, while TotalCount still holds the full count.
            var list = await query.OrderBy(x => x.SWHotfixID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list.ToSWHotfixIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Any exception becomes a failed response carrying ErrorCodes.GeneralException and the
            // exception message, so nothing is thrown to the caller.
            try
            {
                var data = await _sWHotfixRepository
                    .GetAsync(predicate: x => x.SWHotfixID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                // An id with no matching row still counts as success, with Data null.
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWHotfixIOModel(),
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
            SWHotfixIOModel model,
            CancellationToken cancellationToken
        )
        {
            // A null model gives a null entity, so nothing is written and the response returns a
            // null ID.
            var swhotfix = model?.ToSWHotfix();
            string userName = _currentContextService.GetCurrentUserName();

            if (swhotfix != null) // Update
            {
                // The audit fields are set after mapping, so they replace whatever the model
                // carried. Both user fields get the same name, and DateTime.Now gives server-local
                // time.
                swhotfix.LastUpdate = DateTime.Now;
                swhotfix.LastUpdateUser = userName;
                swhotfix.LastUpdateLogOnUser = userName;
                await _sWHotfixRepository.UpdateAsync(swhotfix, cancellationToken);
            }

            return new JsonResponse() { IsSuccess = true, Data = swhotfix?.SWHotfixID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response does not depend on how many rows matched the id. Any exception from the
            // repository reaches the caller, unlike in the lookups.
            await _sWHotfixRepository.DeleteAsync(x => x.SWHotfixID == id, cancellationToken);
            return new JsonResponse() { IsSuccess = true };
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // This matches on DeviceID, not the hotfix ID. Only the first unordered match is
                // returned, even when a device has several hotfix rows.
                var data = await _sWHotfixRepository
                    .GetAsync(predicate: x => x.DeviceID == assetid, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWHotfixIOModel(),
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
    }
}
