/*
 * Serves PurchaseProcess records through an injected repository with four operations: a paged or
 * full listing, lookup by ID, save and delete, each returning a JsonResponse. Entities are
 * converted to PurchaseProcessIOModel on the way out and built from it on the way in. Saving
 * stamps the update time and the current user name from the context service before the repository
 * call.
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
    public class PurchaseProcessService : IPurchaseProcessService, IScopedDependency
    {
        /// <summary>
        /// Repository whose GetAsync returns a query that the methods refine with LINQ and then run
        /// with EF Core async operators.
        /// </summary>
        private readonly IRepository<PurchaseProcess> _purchaseProcessRepository;
        private readonly ICurrentContextService _currentContextService;


        public PurchaseProcessService(IRepository<PurchaseProcess> purchaseProcessRepository, ICurrentContextService currentContextService)
        {
                    _purchaseProcessRepository = purchaseProcessRepository;
            _currentContextService = currentContextService;
        }

        #region Purchase [ ProcessService ]

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _purchaseProcessRepository.GetAsync(x => true, cancellationToken);
            // Counted on the unpaged query, so TotalCount covers every record and not just the
            // page returned.
            int total = query.Count();
            // A pageSize of -1 returns everything as a single page, with PageIndex 0 and PageSize
            // equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaseProcessIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // pageIndex is zero-based: pageIndex 2 with pageSize 20 skips 40 rows and returns rows
            // 41 to 60, in PurchaseProcessID order.
            var result = await query.OrderBy(x => x.PurchaseProcessID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = result.ToPurchaseProcessIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID makes FirstOrDefaultAsync yield null, and the response still
                // reports success, with null Data.
                var result = await _purchaseProcessRepository.GetAsync(x => x.PurchaseProcessID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result != null ? result.ToPurchaseProcessIOModel() : null
                };
            }
            catch (Exception ex)
            {

                // Any exception during the lookup is reported as NotFound, carrying the
                // exception's message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.NotFound,
                    Message = ex.Message   
                };
            }

        }

        public async Task<JsonResponse> StoreAsync(PurchaseProcessIOModel model, CancellationToken cancellationToken)
        {
            // With a null model the entity is null, so nothing is written and the response still
            // succeeds, with null Data.
            var entity = model?.ToPurchaseProcess();
            var currentUserName = _currentContextService.GetCurrentUserName();
            if (entity != null)
            {
                // These audit values replace whatever the model carried, using the local server
                // time and the current user name.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = currentUserName;
                entity.LastUpdateLogOnUser = currentUserName;
                await _purchaseProcessRepository.UpdateAsync(entity, cancellationToken);
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity?.PurchaseProcessID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported once the repository call completes, and the response carries no
            // count of removed rows.
            await _purchaseProcessRepository.DeleteAsync(x => x.PurchaseProcessID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };

        }

        #endregion
    }
}
