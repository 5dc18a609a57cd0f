/*
 * Serves paged lists, lookups by ID, saves and deletes of PurchaseOffer records, converting
 * between entities and IO models and returning each result inside a JsonResponse. Before each
 * save, the service stamps the entity with the current time and with the user name taken from the
 * current context. Each method uses the repository on its own, with no shared state beyond the two
 * injected services.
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
    public class PurchaseOfferService : IPurchaseOfferService, IScopedDependency
    {
        private readonly IRepository<PurchaseOffer> _purchaseOfferRepository;
        /// <summary>
        /// Supplies the user name that StoreAsync writes into both audit user fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public PurchaseOfferService(IRepository<PurchaseOffer> purchaseOfferRepository,
                                    ICurrentContextService currentContextService)
        {
            _purchaseOfferRepository = purchaseOfferRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _purchaseOfferRepository.GetAsync(x => true, cancellationToken);
            // The count covers the whole unpaged query, so TotalCount stays the full row count
            // whatever page is requested.
            var total = query.Count();

            // With pageSize -1 all rows are returned unordered at page 0, and PageSize equals the
            // total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaseOfferIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Pages are cut from rows sorted by PurchaseOfferID. For example, pageIndex 0 with
            // pageSize 25 returns the first 25 IDs, and pageIndex 1 returns the next 25.
            var models = await query.OrderBy(x => x.PurchaseOfferID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = models.ToPurchaseOfferIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row has this ID, Data is null but IsSuccess stays true; callers must
                // check Data to detect a miss.
                var entity = await _purchaseOfferRepository.GetAsync(x => x.PurchaseOfferID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToPurchaseOfferIOModel()
                };
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup become an UnknownError response holding the exception
                // message; the other methods let exceptions propagate.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(PurchaseOfferIOModel model, CancellationToken cancellationToken)
        {
            var purchaseOffer = model?.ToPurchaseOffer();
            // The user name is read even when the model is null, although it is used only when
            // there is an entity to save.
            var currentUser = _currentContextService.GetCurrentUserName();
            
            if (purchaseOffer != null)
            {
                // LastUpdate uses DateTime.Now, which is the server's local time, not UTC.
                purchaseOffer.LastUpdate = DateTime.Now;
                // The same name goes into LastUpdateUser and LastUpdateLogOnUser, overwriting
                // whatever values the model supplied.
                purchaseOffer.LastUpdateUser = currentUser;
                purchaseOffer.LastUpdateLogOnUser = currentUser;
                await _purchaseOfferRepository.UpdateAsync(purchaseOffer, cancellationToken);
            }

            // Data is the PurchaseOfferID as it stands after UpdateAsync, or null if no model was
            // given.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchaseOffer?.PurchaseOfferID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is always a success once the repository call returns, even when no
            // offer had this ID.
            await _purchaseOfferRepository.DeleteAsync(x => x.PurchaseOfferID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
