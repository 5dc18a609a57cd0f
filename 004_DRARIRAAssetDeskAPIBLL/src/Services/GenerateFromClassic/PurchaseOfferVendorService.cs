/*
 * Handles PurchaseOfferVendor records: it lists them in pages or all at once, finds one by ID,
 * saves one with audit fields filled in, and deletes by ID. Every method goes through the injected
 * repository and returns a JsonResponse whose Data holds IO models or an ID. The current-context
 * service is consulted only while saving, to stamp the acting user. No state is kept between calls
 * apart from the two injected services.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class PurchaseOfferVendorService : IPurchaseOfferVendorService, IScopedDependency
    {
        private readonly IRepository<PurchaseOfferVendor> _purchaseOfferVendorRepository;
        /// <summary>
        /// Provides the user name recorded on every saved vendor row.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public PurchaseOfferVendorService(IRepository<PurchaseOfferVendor> purchaseOfferVendorRepository,
                                           ICurrentContextService currentContextService)
        {
            _purchaseOfferVendorRepository = purchaseOfferVendorRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Always-true predicate: the query spans every PurchaseOfferVendor row before counting
            // and paging.
            var query = _purchaseOfferVendorRepository.GetAsync(x => true, cancellationToken);
            // Counted before paging, so TotalCount reflects every row even when only one page is
            // returned.
            var total = query.Count();

            // Passing -1 as pageSize returns the full set unordered; PageIndex is forced to 0 and
            // PageSize to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaseOfferVendorIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Sorting by PurchaseOfferVendorID before skipping gives pages a fixed order. For
            // example, pageIndex 3 with pageSize 5 skips 15 rows and returns rows 16 to 20, or
            // fewer on the last page.
            var models = await query.OrderBy(x => x.PurchaseOfferVendorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = models.ToPurchaseOfferVendorIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync returns null for an unmatched ID, which surfaces as a
                // successful response with null Data rather than as an error.
                var entity = await _purchaseOfferVendorRepository.GetAsync(x => x.PurchaseOfferVendorID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToPurchaseOfferVendorIOModel()
                };
            }
            catch (Exception ex)
            {
                // Any exception here is reported as UnknownError with its message instead of being
                // thrown to the caller.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(PurchaseOfferVendorIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves the entity null, so nothing is stamped or stored, yet the
            // response still reports success.
            var purchaseOfferVendor = model?.ToPurchaseOfferVendor();
            var currentUser = _currentContextService.GetCurrentUserName();
            
            if (purchaseOfferVendor != null)
            {
                // The audit time is local server time from DateTime.Now.
                purchaseOfferVendor.LastUpdate = DateTime.Now;
                purchaseOfferVendor.LastUpdateUser = currentUser;
                // Both user fields receive the same current user name, replacing any values mapped
                // from the model.
                purchaseOfferVendor.LastUpdateLogOnUser = currentUser;
                await _purchaseOfferVendorRepository.UpdateAsync(purchaseOfferVendor, cancellationToken);
            }

            // Returns the entity's ID as read after UpdateAsync, or null when no model was passed.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchaseOfferVendor?.PurchaseOfferVendorID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletion by predicate reports success even if no row matched; only an exception from
            // the repository prevents it.
            await _purchaseOfferVendorRepository.DeleteAsync(x => x.PurchaseOfferVendorID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
