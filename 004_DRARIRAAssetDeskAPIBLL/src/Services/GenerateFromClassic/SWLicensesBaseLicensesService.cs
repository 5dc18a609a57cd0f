/*
 * Serves paged listing, lookup by ID, save and delete for SWLicensesBaseLicenses records, each
 * method calling the injected repository and wrapping the outcome in a JsonResponse. Entities are
 * mapped to SWLicensesBaseLicensesIOModel on the way out and back on the way in. StoreAsync stamps
 * audit fields from the current-context service before writing. Only GetByIdAsync turns exceptions
 * into a failed response; the other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWLicensesBaseLicensesService : ISWLicensesBaseLicensesService, IScopedDependency
    {
        private readonly IRepository<SWLicensesBaseLicenses> _sWLicensesBaseLicensesRepository;
        private readonly ICurrentContextService? _currentContextService;
        public SWLicensesBaseLicensesService(IRepository<SWLicensesBaseLicenses> sWLicensesBaseLicensesRepository, ICurrentContextService? currentContextService)
        {
            _sWLicensesBaseLicensesRepository = sWLicensesBaseLicensesRepository;
            _currentContextService = currentContextService;
        }

        #region CRUD Methods
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWLicensesBaseLicensesRepository.GetAsync(x => true, cancellationToken);
            // Counted over all rows before paging, so TotalCount is the full row count rather than
            // the size of the returned page.
            var total = query.Count();

            // pageSize -1 disables paging: every row is loaded, and for 37 rows the response
            // reports PageIndex 0, PageSize 37 and TotalCount 37.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWLicensesBaseLicensesIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps pages stable; pageIndex is zero-based, so pageIndex 2 with
            // pageSize 20 skips 40 rows and returns rows 41 to 60.
            var list = await query
                .OrderBy(x => x.SWLicensesBaseLicensesID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = list.ToSWLicensesBaseLicensesIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _sWLicensesBaseLicensesRepository.GetAsync(x => x.SWLicensesBaseLicensesID == id, cancellationToken).FirstOrDefaultAsync();
                // An unknown ID still succeeds, with Data null.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToSWLicensesBaseLicensesIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWLicensesBaseLicensesIOModel? model, CancellationToken cancellationToken)
        {
            var entity = model?.ToSWLicensesBaseLicenses();
            var currentContextUserDescriptor = _currentContextService.GetCurrentUserName();

            // A null model maps to a null entity, so nothing is written and the call returns
            // success with Data null.
            if (entity != null)
            {
                // Audit fields are overwritten on each save with local server time, and the same
                // user name goes into both user columns.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = currentContextUserDescriptor;
                entity.LastUpdateLogOnUser = currentContextUserDescriptor;
                
                await _sWLicensesBaseLicensesRepository.UpdateAsync(entity, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.SWLicensesBaseLicensesID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not any row matched the ID.
            await _sWLicensesBaseLicensesRepository.DeleteAsync(x => x.SWLicensesBaseLicensesID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
        #endregion
    }
}
