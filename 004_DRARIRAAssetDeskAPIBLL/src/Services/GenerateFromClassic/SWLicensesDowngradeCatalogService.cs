/*
 * Handles CRUD for SWLicensesDowngradeCatalog records: a paged or full listing, a lookup by ID, a
 * save that stamps audit columns, and a delete by ID. Each method goes through the injected
 * repository, converts between the entity and SWLicensesDowngradeCatalogIOModel with the To...
 * mapping methods, and packs the result into a JsonResponse. Errors are caught only in
 * GetByIdAsync; elsewhere they propagate to the caller.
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
    public class SWLicensesDowngradeCatalogService : ISWLicensesDowngradeCatalogService, IScopedDependency
    {
        private readonly IRepository<SWLicensesDowngradeCatalog> _sWLicensesDowngradeCatalogRepository;
        private readonly ICurrentContextService? _currentContextService;
        public SWLicensesDowngradeCatalogService(IRepository<SWLicensesDowngradeCatalog> sWLicensesDowngradeCatalogRepository, ICurrentContextService? currentContextService)
        {
            _sWLicensesDowngradeCatalogRepository = sWLicensesDowngradeCatalogRepository;
            _currentContextService = currentContextService;
        }

        #region CRUD Methods
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWLicensesDowngradeCatalogRepository.GetAsync(x => true, cancellationToken);
            // The count runs on the unpaged query, so TotalCount lets a client work out the page
            // count, e.g. 45 rows at pageSize 10 gives 5 pages.
            var total = query.Count();

            // The value -1 returns all rows in one response, with PageSize set to the row count
            // and PageIndex forced to 0.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWLicensesDowngradeCatalogIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Skip is pageSize times the zero-based pageIndex: pageIndex 0 with pageSize 10
            // returns rows 1 to 10 by ascending ID, and pageIndex 1 returns rows 11 to 20.
            var list = await query
                .OrderBy(x => x.SWLicensesDowngradeCatalogID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = list.ToSWLicensesDowngradeCatalogIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync yields null when no row has this ID, and the
                // null-conditional mapping then leaves Data null instead of throwing.
                var entity = await _sWLicensesDowngradeCatalogRepository.GetAsync(x => x.SWLicensesDowngradeCatalogID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToSWLicensesDowngradeCatalogIOModel()
                };
            }
            catch (Exception ex)
            {
                // Exceptions here are reported as IsSuccess false with ErrorCodes.UnknownError and
                // the exception text in Message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWLicensesDowngradeCatalogIOModel? model, CancellationToken cancellationToken)
        {
            var entity = model?.ToSWLicensesDowngradeCatalog();
            // The user name is read before the null check, so it is fetched even when nothing will
            // be saved.
            var currentContextUserDescriptor = _currentContextService.GetCurrentUserName();

            if (entity != null)
            {
                // LastUpdate uses local DateTime.Now, and LastUpdateUser and LastUpdateLogOnUser
                // both receive the same current user name, replacing whatever the model carried.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = currentContextUserDescriptor;
                entity.LastUpdateLogOnUser = currentContextUserDescriptor;
                
                await _sWLicensesDowngradeCatalogRepository.UpdateAsync(entity, cancellationToken);
            }

            // When the model was null the response still succeeds, but Data is null because no
            // entity exists.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.SWLicensesDowngradeCatalogID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The delete is by predicate, and the response does not reflect how many rows were
            // removed.
            await _sWLicensesDowngradeCatalogRepository.DeleteAsync(x => x.SWLicensesDowngradeCatalogID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
        #endregion
    }
}
