/*
 * Handles PurchaseProcessItem records through an injected repository: paged reads, reads by ID,
 * saves and deletes. Each result is returned in a JsonResponse. Entities are converted to
 * PurchaseProcessItemIOModel for output. Incoming models become PurchaseProcessItem entities
 * before the repository writes them. The user name for the audit fields comes from the
 * current-context service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class PurchaseProcessItemService : IPurchaseProcessItemService, IScopedDependency
    {
        private readonly IRepository<PurchaseProcessItem> _purchaseProcessItemRepository;
        private readonly ICurrentContextService _currentContextService;

        public PurchaseProcessItemService(IRepository<PurchaseProcessItem> purchaseProcessItemRepository, ICurrentContextService currentContextService)
        {
            _purchaseProcessItemRepository = purchaseProcessItemRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Takes the total before any Skip or Take, so TotalCount always describes every row.
        /// Passing -1 as pageSize returns the whole set in repository order, reported as page 0
        /// with PageSize set to the total. Other sizes order by PurchaseProcessItemID and skip
        /// pageSize times pageIndex rows. For example, size 5 at index 3 skips 15 and returns rows
        /// 16 to 20.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var tmp_q = _purchaseProcessItemRepository.GetAsync(x => true, cancellationToken);
            var total = tmp_q.Count();

            if (pageSize == -1)
            {
                var json = new JsonResponse { IsSuccess = true };
                json.Data = (await tmp_q.ToListAsync()).ToPurchaseProcessItemIOModel();
                json.PageIndex = 0;
                json.PageSize = total;
                json.TotalCount = total;
                return json;
            }

            // The OrderBy before paging makes Skip and Take select the same rows for a given page
            // on each call.
            var tmp_result_list = await tmp_q.OrderBy(x => x.PurchaseProcessItemID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data      = tmp_result_list.ToPurchaseProcessItemIOModel(),
                PageIndex = pageIndex,
                PageSize  = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// Returns IsSuccess true with null Data when the ID is absent. A query exception is turned
        /// into IsSuccess false carrying ErrorCodes.GENERAL and the exception's message rather than
        /// being thrown.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _purchaseProcessItemRepository.GetAsync(x => x.PurchaseProcessItemID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse { IsSuccess = true, Data = entity?.ToPurchaseProcessItemIOModel() };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GENERAL, Message = ex.Message };
            }
        }

        /// <summary>
        /// Fills LastUpdate with local time and both user fields with the current user name, then
        /// calls UpdateAsync. The user name is fetched even when the model is null. In that case no
        /// write occurs, and IsSuccess true is returned with null Data. Exceptions pass to the
        /// caller.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(PurchaseProcessItemIOModel model, CancellationToken cancellationToken)
        {
            var entity      = model?.ToPurchaseProcessItem();
            var currentUser = _currentContextService.GetCurrentUserName();
            if (entity is not null)
            {
                entity.LastUpdate        = DateTime.Now;
                entity.LastUpdateUser    = currentUser;
                entity.LastUpdateLogOnUser = currentUser;
                await _purchaseProcessItemRepository.UpdateAsync(entity, cancellationToken);
            }

            return new JsonResponse { IsSuccess = true, Data = entity?.PurchaseProcessItemID };
        }

        /// <summary>
        /// Deletes through an ID predicate and reports IsSuccess true once the call finishes, with
        /// no Data and no count of affected rows.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _purchaseProcessItemRepository.DeleteAsync(x => x.PurchaseProcessItemID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
