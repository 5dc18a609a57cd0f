/*
 * Provides paged listing, lookup by id, saving and deletion of ADImportSettings records for
 * callers, reading and writing through one injected repository. Each method returns its result
 * wrapped in a JsonResponse. Entities are converted to and from ADImportSettingsIOModel by
 * extension methods.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using Microsoft.EntityFrameworkCore;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADImportSettingsService : IADImportSettingsService, IScopedDependency
    {
        private readonly IRepository<ADImportSettings> _aDImportSettingsRepository;

        public ADImportSettingsService(IRepository<ADImportSettings> aDImportSettingsRepository)
        {
            _aDImportSettingsRepository = aDImportSettingsRepository;
        }

        /// <summary>
        /// Builds one unfiltered query over all settings, counts it, then returns either every row
        /// or one page, with TotalCount always holding the full count.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var ptablename = _aDImportSettingsRepository.GetAsync(x=> true, cancellationToken);
            var total = ptablename.Count();

            // A pageSize of -1 returns every row in repository order, and reports PageIndex 0 with
            // PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await ptablename.ToListAsync()).ToADImportSettingsIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            
            // Ordering by ADImportSettingsID keeps pages stable between calls. With pageSize 10
            // and pageIndex 2, the query skips 20 rows and returns rows 21 to 30; a page past the
            // end comes back empty.
            var data = await ptablename
            .OrderBy(x => x.ADImportSettingsID)
            .Skip(pageSize * pageIndex)
            .Take(pageSize)
            .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToADImportSettingsIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing id still succeeds, with null Data. Exceptions are caught and returned as
        /// DBException with the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var ptablename = await _aDImportSettingsRepository.GetAsync(x => x.ADImportSettingsID == id, cancellationToken)
                .FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = ptablename?.ToADImportSettingsIOModel(),
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DBException,
                    Message = ex.Message,
                };
            }
        }

        /// <summary>
        /// A null model skips the repository call and still reports success with null Data;
        /// otherwise Data carries the saved entity's ADImportSettingsID.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ADImportSettingsIOModel model, CancellationToken cancellationToken)
        {
            var ptablename = model?.ToADImportSettings();

            if (ptablename != null)
            {
                await _aDImportSettingsRepository.UpdateAsync(ptablename, cancellationToken,true);
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = ptablename?.ADImportSettingsID
            };
        }

        /// <summary>
        /// Deletes by id and reports success without checking whether any row matched.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _aDImportSettingsRepository.DeleteAsync(x=> x.ADImportSettingsID == id,cancellationToken,true);

            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
    }
}
