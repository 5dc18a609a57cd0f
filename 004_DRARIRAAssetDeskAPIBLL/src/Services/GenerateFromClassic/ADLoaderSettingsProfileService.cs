/*
 * Reads and writes profile import settings rows through a generic repository with the same paging,
 * lookup, store and delete behaviour as the domain settings service, but no write here resets any
 * shared dictionary. Store stamps the audit fields with local time and the current user name and
 * commits at once, and delete commits at once by ID. GetByIdAsync turns exceptions into a failed
 * response, while GetAsync, StoreAsync and DeleteAsync let them propagate to the caller.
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
    public class ADLoaderSettingsProfileService(IRepository<ADLoaderSettingsProfile> aDLoaderSettingsProfileRepository, ICurrentContextService currentContextService) : IADLoaderSettingsProfileService, IScopedDependency
    {
        private readonly IRepository<ADLoaderSettingsProfile> _aDLoaderSettingsProfileRepository = aDLoaderSettingsProfileRepository;
        private readonly ICurrentContextService _currentContextService = currentContextService;

        /// <summary>
        /// pageSize -1 returns all rows with PageIndex 0 and PageSize equal to the total; otherwise
        /// TotalCount still counts every row, not just the page.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _aDLoaderSettingsProfileRepository.GetAsync(x => true, cancellationToken);
            var total = await Task.FromResult(result.Count());

            // Return all records
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync(default)).ToADLoaderSettingsProfileIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // pageIndex is zero-based, so pageIndex 0 with pageSize 25 returns the first 25 rows
            // by ID; ordering by ID keeps consecutive pages from overlapping.
            var frame = await result.OrderBy(x => x.ADLoaderSettingsProfileID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(default);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = frame.ToADLoaderSettingsProfileIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID gives null Data while IsSuccess stays true.
                var result = await _aDLoaderSettingsProfileRepository.GetAsync(x => x.ADLoaderSettingsProfileID == id, cancellationToken).FirstOrDefaultAsync(default);

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result?.ToADLoaderSettingsProfileIOModel()
                };
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed response carrying only its message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SpecifiedError,
                    Message = ex.Message,
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(ADLoaderSettingsProfileIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write entirely yet still returns success with null Data.
            var entity = model?.ToADLoaderSettingsProfile();
            var userID = _currentContextService.GetCurrentUserName();
            if (entity != null)
            {
                // Both user fields receive the same name, and the time is local server time.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = userID;
                entity.LastUpdateLogOnUser = userID;

                // saveNow commits immediately; unlike the domain store, nothing else is reset
                // afterwards.
                await _aDLoaderSettingsProfileRepository.UpdateAsync(entity, cancellationToken, saveNow: true);
            }

            // Data holds the entity's ID as it stands after UpdateAsync returns.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.ADLoaderSettingsProfileID,
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No check is made that a row matched the ID, so success is reported either way unless
            // the repository throws.
            await _aDLoaderSettingsProfileRepository.DeleteAsync(x => x.ADLoaderSettingsProfileID == id, cancellationToken, saveNow: true);

            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
