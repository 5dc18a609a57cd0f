/*
 * Provides paged listing, lookup by ID, save and delete for SWEnvServiceCaption records through
 * one injected repository, and wraps every outcome in a JsonResponse. Each method builds a query
 * through the repository, runs it with EF Core's async operators and maps the entities to IO
 * models with conversion extension methods. The repository is the only state, so the methods can
 * be called in any order.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;



namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWEnvServiceCaptionService : ISWEnvServiceCaptionService, IScopedDependency
    {
        #region Ctor
        private readonly IRepository<SWEnvServiceCaption> _sWEnvServiceCaptionRepository;

        public SWEnvServiceCaptionService(IRepository<SWEnvServiceCaption> sWEnvServiceCaptionRepository)
        {
            _sWEnvServiceCaptionRepository = sWEnvServiceCaptionRepository;
        }

        #endregion Ctor 
        #region CRUD
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The predicate x => true selects every row, and the query is not run here, so the
            // count and the fetch below each hit the store separately.
            var q = _sWEnvServiceCaptionRepository.GetAsync(x => true, cancellationToken);

            var total = q.Count();
            // A page size of -1 returns all rows without ordering, reported as page 0 with
            // PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await q.ToListAsync()).ToSWEnvServiceCaptionIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Ordering by ID keeps pages stable: pageIndex 2 with pageSize 10 skips 20 rows and
            // returns rows 21 to 30.
            var result = await q.OrderBy(x => x.SWEnvServiceCaptionID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToSWEnvServiceCaptionIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _sWEnvServiceCaptionRepository.GetAsync(x => x.SWEnvServiceCaptionID == id, cancellationToken).FirstOrDefaultAsync();
                // If no row has this ID, the response still has IsSuccess true and null Data; only
                // a thrown exception produces GBLGeneralError.
                return new JsonResponse { IsSuccess = true, Data = result?.ToSWEnvServiceCaptionIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GBLGeneralError, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWEnvServiceCaptionIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write but still reports success with null Data.
            var item = model?.ToSWEnvServiceCaption();

            if (item != null)
            {
                await _sWEnvServiceCaptionRepository.UpdateAsync(item, cancellationToken);
            }
            return new JsonResponse { IsSuccess = true, Data = item?.SWEnvServiceCaptionID };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not a row matched, and exceptions are not caught
            // here.
            await _sWEnvServiceCaptionRepository.DeleteAsync(x => x.SWEnvServiceCaptionID == id, cancellationToken);

            return new JsonResponse { IsSuccess = true };
        }

        #endregion CRUD
    }
}
