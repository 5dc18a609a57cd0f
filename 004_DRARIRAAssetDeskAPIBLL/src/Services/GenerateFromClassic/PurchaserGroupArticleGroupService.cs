/*
 * Lists, looks up, saves and deletes PurchaserGroupArticleGroup records through an injected
 * repository, wrapping each result in a JsonResponse. Entities are mapped to
 * PurchaserGroupArticleGroupIOModel for output and built from it for saving. Before a save, the
 * entity's update time and user fields are stamped with the user name from the context service.
 * The two injected services are the only state the methods share.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.Core.Enums;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class PurchaserGroupArticleGroupService : IPurchaserGroupArticleGroupService, IScopedDependency
    {
        /// <summary>
        /// Repository whose GetAsync returns a query that the methods below filter, order and page
        /// before running it asynchronously.
        /// </summary>
        private readonly IRepository<PurchaserGroupArticleGroup> _purchaserGroupArticleGroupRepository;
        /// <summary>
        /// Used only by StoreAsync, to supply the user name written into the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;


        public PurchaserGroupArticleGroupService(IRepository<PurchaserGroupArticleGroup> purchaserGroupArticleGroupRepository, ICurrentContextService currentContextService)
        {
                    _purchaserGroupArticleGroupRepository = purchaserGroupArticleGroupRepository;
            _currentContextService = currentContextService;
        }

        #region Purchase [ Group ]

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _purchaserGroupArticleGroupRepository.GetAsync(x => true, cancellationToken);
            // The total is taken before any paging, so it stays the same on every page of the
            // listing.
            int total = query.Count();
            // -1 disables paging: all rows come back, PageIndex is 0 and PageSize is set to the
            // row count.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaserGroupArticleGroupIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Pages start at index 0: pageIndex 3 with pageSize 10 skips 30 rows and takes rows 31
            // to 40, in PurchaserGroupArticleGroupID order.
            var result = await query.OrderBy(x => x.PurchaserGroupArticleGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = result.ToPurchaserGroupArticleGroupIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID is not treated as an error: the response succeeds and Data is null.
                var result = await _purchaserGroupArticleGroupRepository.GetAsync(x => x.PurchaserGroupArticleGroupID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result != null ? result.ToPurchaserGroupArticleGroupIOModel() : null
                };
            }
            catch (Exception ex)
            {

                // Every exception from the lookup maps to the NotFound error code, whatever its
                // cause, with the exception's message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.NotFound,
                    Message = ex.Message   
                };
            }

        }

        public async Task<JsonResponse> StoreAsync(PurchaserGroupArticleGroupIOModel model, CancellationToken cancellationToken)
        {
            // A null model produces no entity, so the repository is not called and Data comes back
            // null with IsSuccess true.
            var entity = model?.ToPurchaserGroupArticleGroup();
            var currentUserName = _currentContextService.GetCurrentUserName();
            if (entity != null)
            {
                // Set after conversion, so these overwrite any audit values sent in the model; the
                // time is local server time.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = currentUserName;
                entity.LastUpdateLogOnUser = currentUserName;
                await _purchaserGroupArticleGroupRepository.UpdateAsync(entity, cancellationToken);
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity?.PurchaserGroupArticleGroupID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response reports success as soon as the repository call returns and holds no
            // information about which rows were removed.
            await _purchaserGroupArticleGroupRepository.DeleteAsync(x => x.PurchaserGroupArticleGroupID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };

        }

        #endregion
    }
}
