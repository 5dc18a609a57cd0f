/*
 * Serves Windows update records through one repository: paged listing, lookup by record ID or by
 * device ID, saving and deletion. Each method builds its query from the repository's GetAsync
 * filter and runs it with EF Core async operators. Entities are mapped to IO models by
 * ToSWWindowsUpdateIOModel and the outcome is wrapped in a JsonResponse. Only the two
 * single-record lookups catch exceptions and turn them into an OperationRelatedError response;
 * listing, saving and deletion let exceptions propagate to the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWWindowsUpdateService : ISWWindowsUpdateService, IScopedDependency
    {
        private readonly IRepository<SWWindowsUpdate> _sWWindowsUpdateRepository;

        public SWWindowsUpdateService(IRepository<SWWindowsUpdate> sWWindowsUpdateRepository)
        {
            _sWWindowsUpdateRepository = sWWindowsUpdateRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWWindowsUpdateRepository.GetAsync(x => true, cancellationToken);
            // Counted before paging, so TotalCount covers every row and not just the returned
            // page.
            int total = query.Count();
            // A pageSize of -1 returns all rows unordered. Otherwise rows are ordered by ID and
            // pageIndex is zero-based, so pageIndex 2 with pageSize 10 skips 20 rows and returns
            // the 21st to 30th.
            var result = pageSize != -1 ? await query.OrderBy(x => x.SWWindowsUpdateID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(): await query.ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToSWWindowsUpdateIOModel(),
                PageIndex = pageSize != -1 ? pageIndex : 0,
                PageSize = pageSize != -1 ? pageSize : total,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID gives a null entity, which still yields IsSuccess true with null
                // Data.
                var result = await _sWWindowsUpdateRepository.GetAsync(x => x.SWWindowsUpdateID == id, cancellationToken).FirstOrDefaultAsync();
                var response = result?.ToSWWindowsUpdateIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.OperationRelatedError,
                    Message = ex.Message
                };
            }

        }

        public async Task<JsonResponse> StoreAsync(SWWindowsUpdateIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the repository call and returns success with null Data. Otherwise
            // Data carries the ID held by the entity after UpdateAsync.
            var swwindowsupdate = model?.ToSWWindowsUpdate();
            if (swwindowsupdate != null)
            {
                await _sWWindowsUpdateRepository.UpdateAsync(swwindowsupdate, cancellationToken);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = swwindowsupdate?.SWWindowsUpdateID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response carries no count of removed rows, so callers cannot tell from it
            // whether the ID existed.
            await _sWWindowsUpdateRepository.DeleteAsync(x => x.SWWindowsUpdateID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Filters on DeviceID rather than the record ID and keeps only the first match.
                // With no ordering, which of several rows for one device comes back is not fixed.
                var result = await _sWWindowsUpdateRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                var response = result?.ToSWWindowsUpdateIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.OperationRelatedError,
                    Message = ex.Message
                };
            }
        }
    }
}
