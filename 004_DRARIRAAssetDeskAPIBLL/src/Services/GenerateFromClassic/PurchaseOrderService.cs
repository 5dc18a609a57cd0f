/*
 * Gives paged listing, lookup by ID, save and delete for PurchaseOrder records over an injected
 * repository. Each outcome comes back as a JsonResponse. Entities leave as PurchaseOrderIOModel,
 * and incoming models are converted to PurchaseOrder before being written. Saved rows get the user
 * name from the current-context service.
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
    public class PurchaseOrderService : IPurchaseOrderService, IScopedDependency
    {
        private readonly IRepository<PurchaseOrder> _purchaseOrderRepository;
        private readonly ICurrentContextService _currentContextService;

        public PurchaseOrderService(IRepository<PurchaseOrder> purchaseOrderRepository, ICurrentContextService currentContextService)
        {
            _purchaseOrderRepository = purchaseOrderRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// The count is taken over the unpaged query, so TotalCount is the full table size. A
        /// pageSize of -1 means no paging: all rows come back unsorted, PageIndex is 0, and
        /// PageSize is the total. Otherwise rows are sorted by PurchaseOrderID. For example,
        /// pageIndex 0 with pageSize 25 returns the first 25.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var tmp_q = _purchaseOrderRepository.GetAsync(x => true, cancellationToken);
            var total = tmp_q.Count();

            if (pageSize == -1)
            {
                var json = new JsonResponse { IsSuccess = true };
                json.Data = (await tmp_q.ToListAsync()).ToPurchaseOrderIOModel();
                json.PageIndex = 0;
                json.PageSize = total;
                json.TotalCount = total;
                return json;
            }

            // Sorting by ID before skipping gives a fixed order, so consecutive pages neither
            // overlap nor leave gaps.
            var tmp_result_list = await tmp_q.OrderBy(x => x.PurchaseOrderID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data      = tmp_result_list.ToPurchaseOrderIOModel(),
                PageIndex = pageIndex,
                PageSize  = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing ID still yields IsSuccess true, with null Data. Failures while querying are
        /// caught and reported as IsSuccess false with ErrorCodes.GENERAL and the exception's
        /// message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _purchaseOrderRepository.GetAsync(x => x.PurchaseOrderID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse { IsSuccess = true, Data = entity?.ToPurchaseOrderIOModel() };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GENERAL, Message = ex.Message };
            }
        }

        /// <summary>
        /// Writes through UpdateAsync after setting LastUpdate to local time and LastUpdateUser and
        /// LastUpdateLogOnUser to the current user name. When the model is null, nothing is
        /// written, and the response is still IsSuccess true with null Data. Exceptions are not
        /// caught here.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(PurchaseOrderIOModel model, CancellationToken cancellationToken)
        {
            var entity      = model?.ToPurchaseOrder();
            var currentUser = _currentContextService.GetCurrentUserName();
            if (entity is not null)
            {
                entity.LastUpdate        = DateTime.Now;
                entity.LastUpdateUser    = currentUser;
                entity.LastUpdateLogOnUser = currentUser;
                await _purchaseOrderRepository.UpdateAsync(entity, cancellationToken);
            }

            return new JsonResponse { IsSuccess = true, Data = entity?.PurchaseOrderID };
        }

        /// <summary>
        /// Removes rows whose PurchaseOrderID equals id. Success is reported once the repository
        /// call returns, and the response does not say how many rows it removed.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _purchaseOrderRepository.DeleteAsync(x => x.PurchaseOrderID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
