/*
 * Reads, saves and deletes PurchaseOfferItemVendor records through the injected repository,
 * mapping entities to and from IO models and wrapping each outcome in a JsonResponse. The
 * repository is the class's only state, and each method makes its own repository call, so the
 * methods can be called in any order. Unlike the two sibling services, saving here adds no audit
 * stamps.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class PurchaseOfferItemVendorService : IPurchaseOfferItemVendorService, IScopedDependency
    {
        private readonly IRepository<PurchaseOfferItemVendor> _purchaseOfferItemVendorRepository;

        public PurchaseOfferItemVendorService(IRepository<PurchaseOfferItemVendor> purchaseOfferItemVendorRepository)
        {
            _purchaseOfferItemVendorRepository = purchaseOfferItemVendorRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The predicate x => true selects every row, and the same query is both counted and
            // listed below.
            var query = _purchaseOfferItemVendorRepository.GetAsync(x => true, cancellationToken);
            // The total is taken from the unpaged query, so TotalCount is the number of all rows,
            // not the size of the returned page.
            var total = query.Count();

            // A pageSize of -1 turns paging off: every row is returned without ordering, and
            // PageSize is set to the total so the result reads as one page holding everything.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaseOfferItemVendorIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID gives Skip and Take a fixed sequence to cut pages from. For example,
            // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var models = await query.OrderBy(x => x.PurchaseOfferItemVendorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = models.ToPurchaseOfferItemVendorIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID is not treated as an error: FirstOrDefaultAsync yields null, so
                // the response is a success with null Data.
                var entity = await _purchaseOfferItemVendorRepository.GetAsync(x => x.PurchaseOfferItemVendorID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToPurchaseOfferItemVendorIOModel()
                };
            }
            catch (Exception ex)
            {
                // This is the only method that catches exceptions; any failure comes back as
                // UnknownError carrying the exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(PurchaseOfferItemVendorIOModel model, CancellationToken cancellationToken)
        {
            // A null model produces a null entity, which skips the repository call and still
            // returns success with null Data.
            var purchaseOfferItemVendor = model?.ToPurchaseOfferItemVendor();
            
            if (purchaseOfferItemVendor != null)
            {
                await _purchaseOfferItemVendorRepository.UpdateAsync(purchaseOfferItemVendor, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchaseOfferItemVendor?.PurchaseOfferItemVendorID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported however many rows the predicate matched. Only an exception
            // thrown by the repository keeps this from returning success.
            await _purchaseOfferItemVendorRepository.DeleteAsync(x => x.PurchaseOfferItemVendorID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
