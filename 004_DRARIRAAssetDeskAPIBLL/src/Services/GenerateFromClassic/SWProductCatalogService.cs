/*
 * Serves software product catalog entries from a repository, with the same list, get-by-ID, store
 * and delete flow as SWPageFileUsageService. Every result is wrapped in a JsonResponse. Before
 * each write, the store path stamps the entity with the current time and with the user name from
 * the current context service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWProductCatalogService : ISWProductCatalogService, IScopedDependency
    {
        #region Properties
        private readonly IRepository<SWProductCatalog> _sWProductCatalogRepository;
        /// <summary>
        /// Supplies the user name stamped on stored catalog entries.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        #endregion Properties

        #region Constructor
        public SWProductCatalogService(IRepository<SWProductCatalog> sWProductCatalogRepository, ICurrentContextService currentContextService)
        {
            _sWProductCatalogRepository = sWProductCatalogRepository;
            _currentContextService = currentContextService;
        }
        #endregion Constructor

        #region Methods
        #region GetAllAsync
        /// <summary>
        /// Paged listing with a zero-based pageIndex; a pageSize of -1 returns every row, and
        /// exceptions are not caught.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var swproductcatalog = _sWProductCatalogRepository.GetAsync(x => true, cancellationToken); //Query Data

            // Counted before paging, so TotalCount reflects the whole catalog rather than the page
            // returned.
            var total = swproductcatalog.Count(); //Get Total Query Data

            if (pageSize == -1)//This means that the user wants all data. This is normally used for exporting
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await swproductcatalog.ToListAsync()).ToSWProductCatalogIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Ordering by SWProductCatalogID makes paging repeatable; for example, pageIndex 0
                // with pageSize 25 skips nothing and returns the first 25 entries.
                var swproductcatalogOut = await swproductcatalog.OrderBy(x => x.SWProductCatalogID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = swproductcatalogOut.ToSWProductCatalogIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }
        }
        #endregion GetAllAsync

        #region GetByIdAsync
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID gives success with null Data; only exceptions turn into an
                // OperationError response.
                var result = await _sWProductCatalogRepository.GetAsync(x => x.SWProductCatalogID == id, cancellationToken).FirstOrDefaultAsync();

                var data = result?.ToSWProductCatalogIOModel();

                return new JsonResponse() { IsSuccess = true, Data = data };
            }
            catch (Exception ex)
            {
                return new JsonResponse() { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.OperationError, Message = ex.Message };
            }
        }
        #endregion GetByIdAsync

        #region StoreAsync
        public async Task<JsonResponse> StoreAsync(SWProductCatalogIOModel model, CancellationToken cancellationToken)
        {
            var swproductcatalog = model?.ToSWProductCatalog();

            // The name is fetched even when the model is null, but it is used only when there is
            // an entity to stamp.
            var name = _currentContextService.GetCurrentUserName();

            if (swproductcatalog is not null)
            {
                // LastUpdate is taken from the server's local clock through DateTime.Now, not UTC.
                swproductcatalog.LastUpdate = DateTime.Now;
                // The same current user name is written to both LastUpdateUser and
                // LastUpdateLogOnUser.
                swproductcatalog.LastUpdateUser = name;
                swproductcatalog.LastUpdateLogOnUser = name;
                await _sWProductCatalogRepository.UpdateAsync(swproductcatalog, cancellationToken, true);
            }

            // A null model skips the write and still returns success, with null Data.
            return new JsonResponse { IsSuccess = true, Data = swproductcatalog?.SWProductCatalogID };
        }
        #endregion StoreAsync

        #region DeleteAsync
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletion is by predicate, so an unknown ID still gives a success response.
            await _sWProductCatalogRepository.DeleteAsync(x => x.SWProductCatalogID == id, cancellationToken, true);

            return new JsonResponse { IsSuccess = true };
        }
        #endregion DeleteAsync
        #endregion Methods
    }
}
