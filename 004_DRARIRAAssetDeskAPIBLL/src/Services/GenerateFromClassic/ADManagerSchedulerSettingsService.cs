/*
 * Handles listing, lookup by ID, saving and deleting of ADManagerSchedulerSettings rows on top of
 * a generic repository, and returns each result as a JsonResponse. GetAsync counts the full query
 * first and then returns either everything, when the page size is -1, or one page sorted by
 * ADManagerSchedulerSettingsID. StoreAsync converts the incoming IO model to an entity, fills
 * LastUpdate, LastUpdateUser and LastUpdateLogOnUser, and passes it to UpdateAsync, taking the
 * user name from the injected context service. Only GetByIdAsync converts exceptions into a failed
 * response.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System.Linq.Expressions;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADManagerSchedulerSettingsService : IADManagerSchedulerSettingsService, IScopedDependency
    {
        private readonly IRepository<ADManagerSchedulerSettings> _aDManagerSchedulerSettingsRepository;
        /// <summary>
        /// Provides the user name stamped onto settings rows when they are saved.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        public ADManagerSchedulerSettingsService(IRepository<ADManagerSchedulerSettings> aDManagerSchedulerSettingsRepository, ICurrentContextService currentContextService)
        {
            _aDManagerSchedulerSettingsRepository = aDManagerSchedulerSettingsRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // One query over all rows is built here and reused for both the count and the page.
            var qExceptions = _aDManagerSchedulerSettingsRepository.GetAsync(x => true, cancellationToken);

            // Counting before Skip and Take makes TotalCount the size of the whole table, not of
            // the returned page.
            var total = qExceptions.Count();

            // -1 is the value that asks for everything: no OrderBy is applied on this path,
            // PageIndex is 0 and PageSize equals the total.
            if (pageSize == -1)
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await qExceptions.ToListAsync()).ToADManagerSchedulerSettingsIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            // Skip is pageSize times pageIndex, so pages are zero-based; with pageSize 25,
            // pageIndex 0 returns the first 25 IDs and pageIndex 1 the next 25.
            var data = await qExceptions
                .OrderBy(x => x.ADManagerSchedulerSettingsID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToADManagerSchedulerSettingsIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID is not an error: the first match is null and Data is sent as null
                // with IsSuccess true.
                var data = await _aDManagerSchedulerSettingsRepository.GetAsync(x => x.ADManagerSchedulerSettingsID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data?.ToADManagerSchedulerSettingsIOModel()
                };
            }
            catch (Exception ex)
            {
                // Failures in the query become IsSuccess false with the generic request error code
                // and the exception text.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AnErrorOccurredInTheRequest,
                    Message = ex.Message
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(ADManagerSchedulerSettingsIOModel model, CancellationToken cancellationToken)
        {
            // The null-conditional call means a null model skips the save entirely yet still
            // returns success.
            var ADManagerSchedulerSettings = model?.ToADManagerSchedulerSettings();
            var currentUserName = _currentContextService.GetCurrentUserName();
            if (ADManagerSchedulerSettings != null)
            {
                // Both user fields receive the same name.
                ADManagerSchedulerSettings.LastUpdate = DateTime.Now;
                ADManagerSchedulerSettings.LastUpdateUser = currentUserName;
                ADManagerSchedulerSettings.LastUpdateLogOnUser = currentUserName;
                await _aDManagerSchedulerSettingsRepository.UpdateAsync(ADManagerSchedulerSettings, cancellationToken);
            }

            // Data is the entity's ID, or null when no model was given.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = ADManagerSchedulerSettings?.ADManagerSchedulerSettingsID
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Removes every row matching the ID predicate; the response does not say whether
            // anything was deleted.
            await _aDManagerSchedulerSettingsRepository.DeleteAsync(x => x.ADManagerSchedulerSettingsID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
