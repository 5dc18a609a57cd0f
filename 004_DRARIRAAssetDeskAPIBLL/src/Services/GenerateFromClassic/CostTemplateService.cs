/*
 * Provides paged listing, lookup by id, save and delete for CostTemplate entities through a single
 * repository, and returns each result as a JsonResponse. Saves stamp the time and the current user
 * name onto the entity before calling UpdateAsync. Deletes use the repository's predicate delete.
 * Only GetByIdAsync turns exceptions into an InvalidRequest error response; the other methods let
 * them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class CostTemplateService : ICostTemplateService, IScopedDependency
    {
        private readonly IRepository<CostTemplate> _costTemplateRepository;
        private readonly ICurrentContextService _currentContextService;

        public CostTemplateService(IRepository<CostTemplate> costTemplateRepository,
            ICurrentContextService currentContextService)
        {
            _costTemplateRepository = costTemplateRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// pageSize -1 returns every row unpaged, with PageIndex 0 and PageSize set to the total.
        /// Any other size pages by a zero-based pageIndex. TotalCount is always the count of the
        /// unpaged query.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
            int pageIndex, int pageSize)
        {
            var query = _costTemplateRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            List<CostTemplate> response;
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToCostTemplateIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Ordering by CostTemplateID keeps pages in a fixed sequence: pageIndex 3 with
                // pageSize 10 skips 30 rows and returns rows 31 to 40.
                response = await query.OrderBy(x => x.CostTemplateID).Skip(pageSize * pageIndex)
                    .Take(pageSize)
                    .ToListAsync();
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = response.ToCostTemplateIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing id returns IsSuccess true with null Data. Only an exception from the query or
        /// mapping produces an error response, which carries the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var query = await _costTemplateRepository.GetAsync(x => x.CostTemplateID == id, cancellationToken)
                    .FirstOrDefaultAsync();

                CostTemplateIOModel? costtemplate = query?.ToCostTemplateIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = costtemplate
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.InvalidRequest,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// A null model skips the update but still reports success with null Data. Otherwise
        /// LastUpdate takes local server time and both user fields take the current user name
        /// before UpdateAsync. The returned Data is the entity's CostTemplateID.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(CostTemplateIOModel? model,
            CancellationToken cancellationToken)
        {
            var costtemplate = model?.ToCostTemplate();
            var username = _currentContextService.GetCurrentUserName();
            if (costtemplate is not null)
            {
                costtemplate.LastUpdate = DateTime.Now;
                costtemplate.LastUpdateUser = username;
                costtemplate.LastUpdateLogOnUser = username;
                await _costTemplateRepository.UpdateAsync(costtemplate, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = costtemplate?.CostTemplateID
            };
        }

        /// <summary>
        /// Deletes whatever rows match the id predicate and reports success unless the repository
        /// throws; the method does not check that a row existed.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _costTemplateRepository.DeleteAsync(x => x.CostTemplateID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }

    }
}
