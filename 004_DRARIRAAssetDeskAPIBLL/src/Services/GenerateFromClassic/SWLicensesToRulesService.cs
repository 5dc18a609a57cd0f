/*
 * Lists, fetches by ID, stores and deletes SWLicensesToRules rows through one injected repository,
 * converting between entities and SWLicensesToRulesIOModel and wrapping each result in a
 * JsonResponse. The reads build on the repository's query, and the writes pass an entity or a
 * predicate on SWLicensesToRulesID to the repository. Unlike its sibling services it takes no user
 * context and sets no audit fields. Exceptions are converted to an error response only in
 * GetByIdAsync.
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
    public class SWLicensesToRulesService : ISWLicensesToRulesService,IScopedDependency
    {
          private readonly IRepository<SWLicensesToRules> _sWLicensesToRulesRepository;

        public SWLicensesToRulesService(IRepository<SWLicensesToRules> sWLicensesToRulesRepository)
        {
            _sWLicensesToRulesRepository = sWLicensesToRulesRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWLicensesToRulesRepository.GetAsync(x => true, cancellationToken, null);

            // Counting before Skip and Take makes TotalCount reflect the whole table, whatever
            // page is asked for.
            var total = query.Count();

            // A pageSize of -1 returns every row in one response, with PageSize equal to the
            // total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true,Data = (await query.ToListAsync()).ToSWLicensesToRulesIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Skip is pageSize times pageIndex, so pageIndex 0 with pageSize 25 returns the first
            // 25 rows by ID.
            var dbData = await query.OrderBy(x => x.SWLicensesToRulesID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse { IsSuccess = true,Data = dbData.ToSWLicensesToRulesIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {

            try
            {
                var getById = await _sWLicensesToRulesRepository.GetAsync(x => x.SWLicensesToRulesID == id, cancellationToken, null).FirstOrDefaultAsync();

                // A missing row still succeeds, with Data null.
                return new JsonResponse { IsSuccess = true,Data = getById?.ToSWLicensesToRulesIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false,ErrorCode = ErrorCodes.DatabaseErrorOccurred, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWLicensesToRulesIOModel model,
            CancellationToken cancellationToken)
        {
            var item = model?.ToSWLicensesToRules();

            if (item != null)
            {
                // The converted entity goes to UpdateAsync unchanged.
                await _sWLicensesToRulesRepository.UpdateAsync(item, cancellationToken, true);
            }

            // A null model skips the write and returns success with no ID.
            return new JsonResponse { IsSuccess = true,Data = item?.SWLicensesToRulesID };
        }

        public async Task<JsonResponse> DeleteAsync(long id,
            CancellationToken cancellationToken)
        {
            // Success is reported without checking whether any row matched the ID.
            await _sWLicensesToRulesRepository.DeleteAsync(x => x.SWLicensesToRulesID == id, cancellationToken, true);

            return new JsonResponse { IsSuccess = true };
        }
    }
}
