/*
 * Pages, looks up, saves and deletes PurchaseOrderItem records through an injected repository, and
 * wraps each result in a JsonResponse that carries an IsSuccess flag and a Data payload. On the
 * way out, entities are mapped to PurchaseOrderItemIOModel. On the way in, models are mapped back
 * to entities. The current-context service supplies the user name stamped on each saved row.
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
    public class PurchaseOrderItemService : IPurchaseOrderItemService, IScopedDependency
    {
        private readonly IRepository<PurchaseOrderItem> _purchaseOrderItemRepository;
        private readonly ICurrentContextService _currentContextService;

        public PurchaseOrderItemService(IRepository<PurchaseOrderItem> purchaseOrderItemRepository, ICurrentContextService currentContextService)
        {
            _purchaseOrderItemRepository = purchaseOrderItemRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Counts all rows before paging, so TotalCount covers the whole set and not just one page.
        /// A pageSize of -1 returns every row in the order the repository gives, with PageIndex 0
        /// and PageSize equal to the count. Any other size orders rows by PurchaseOrderItemID
        /// first. For example, pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to
        /// 30.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var tmp_q = _purchaseOrderItemRepository.GetAsync(x => true, cancellationToken);
            var total = tmp_q.Count();

            if (pageSize == -1)
            {
                var json = new JsonResponse { IsSuccess = true };
                json.Data = (await tmp_q.ToListAsync()).ToPurchaseOrderItemIOModel();
                json.PageIndex = 0;
                json.PageSize = total;
                json.TotalCount = total;
                return json;
            }

            // Ordering before Skip and Take keeps each page's rows the same from one call to the
            // next.
            var tmp_result_list = await tmp_q.OrderBy(x => x.PurchaseOrderItemID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data      = tmp_result_list.ToPurchaseOrderItemIOModel(),
                PageIndex = pageIndex,
                PageSize  = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// When no row matches, IsSuccess is true and Data is null. Any exception from the query
        /// becomes IsSuccess false with ErrorCodes.GENERAL and the exception's message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _purchaseOrderItemRepository.GetAsync(x => x.PurchaseOrderItemID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse { IsSuccess = true, Data = entity?.ToPurchaseOrderItemIOModel() };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GENERAL, Message = ex.Message };
            }
        }

        /// <summary>
        /// Stamps LastUpdate with local time and both user fields with the current user name, then
        /// passes the entity to UpdateAsync. A null model skips the write but still returns
        /// IsSuccess true with null Data. Exceptions are not caught here, so they reach the caller.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(PurchaseOrderItemIOModel model, CancellationToken cancellationToken)
        {
            var entity      = model?.ToPurchaseOrderItem();
            var currentUser = _currentContextService.GetCurrentUserName();
            if (entity is not null)
            {
                entity.LastUpdate        = DateTime.Now;
                entity.LastUpdateUser    = currentUser;
                entity.LastUpdateLogOnUser = currentUser;
                await _purchaseOrderItemRepository.UpdateAsync(entity, cancellationToken);
            }

            return new JsonResponse { IsSuccess = true, Data = entity?.PurchaseOrderItemID };
        }

        /// <summary>
        /// Deletes by an ID predicate. The response is IsSuccess true whenever the call completes,
        /// whether or not any row matched.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _purchaseOrderItemRepository.DeleteAsync(x => x.PurchaseOrderItemID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
