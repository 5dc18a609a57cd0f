/*
 * Provides paged listing, lookup by ID, saving and deleting of ADLoaderLogFileSettings records
 * over an injected repository. It maps entities to and from IO models with
 * ToADLoaderLogFileSettingsIOModel and ToADLoaderLogFileSettings. Results are wrapped in a
 * JsonResponse. Only the lookup by ID catches exceptions; listing, saving and deleting let them
 * propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADLoaderLogFileSettingsService : IADLoaderLogFileSettingsService, IScopedDependency
    {
        private readonly IRepository<ADLoaderLogFileSettings> _aDLoaderLogFileSettingsRepository;

        public ADLoaderLogFileSettingsService(IRepository<ADLoaderLogFileSettings> aDLoaderLogFileSettingsRepository)
        {
            _aDLoaderLogFileSettingsRepository = aDLoaderLogFileSettingsRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The x => true filter matches every row, and both the count and the page below run on
            // this one query.
            var query = _aDLoaderLogFileSettingsRepository.GetAsync(x => true, cancellationToken);


            // Counted before Skip and Take, so TotalCount is the full row count, not the page
            // size.
            var total = query.Count();

            // The value -1 means no paging: all rows come back unordered, PageIndex is 0 and
            // PageSize is the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToADLoaderLogFileSettingsIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Pages are ordered by ID; pageIndex 0 with pageSize 10 returns the first 10 IDs,
            // pageIndex 1 the next 10.
            var list = await query.OrderBy(x => x.ADLoaderLogFileSettingsID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = list.ToADLoaderLogFileSettingsIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try


            {
                // FirstOrDefaultAsync yields null when the ID is absent, which reaches the caller
                // as a successful response with Data null.
                var entity = await _aDLoaderLogFileSettingsRepository.GetAsync(x => x.ADLoaderLogFileSettingsID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToADLoaderLogFileSettingsIOModel(),
                };
            }
            catch (Exception ex)
            {
                // Failures, cancellation among them, are reported as SystemError carrying the
                // exception message instead of being rethrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SystemError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ADLoaderLogFileSettingsIOModel model, CancellationToken cancellationToken)
        {
            var entity = model?.ToADLoaderLogFileSettings();
            // A null model skips the write entirely, and the response still reports success with
            // Data null.
            if (entity != null)
            {
                await _aDLoaderLogFileSettingsRepository.UpdateAsync(entity, cancellationToken, true);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.ADLoaderLogFileSettingsID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No check is made on how many rows were removed, so a missing ID still reports
            // success.
            await _aDLoaderLogFileSettingsRepository.DeleteAsync(x => x.ADLoaderLogFileSettingsID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
