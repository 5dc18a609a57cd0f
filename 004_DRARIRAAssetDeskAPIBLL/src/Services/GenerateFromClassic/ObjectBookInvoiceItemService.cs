/*
 * Serves paged and single-record reads, an update-only store and a delete-by-ID for
 * ObjectBookInvoiceItem rows through one injected repository. Entities and IO models are converted
 * with extension methods. Each method returns a JsonResponse. GetByIdAsync maps exceptions to a
 * failed response, while the listing, store and delete methods let exceptions propagate. No audit
 * fields are set on store.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ObjectBookInvoiceItemService : IObjectBookInvoiceItemService, IScopedDependency
    {
        private readonly IRepository<ObjectBookInvoiceItem> _objectBookInvoiceItemRepository;
        public ObjectBookInvoiceItemService(
            IRepository<ObjectBookInvoiceItem> objectBookInvoiceItemRepository)
        {
            _objectBookInvoiceItemRepository = objectBookInvoiceItemRepository;
        }

        /// <summary>
        /// With pageSize -1 every row comes back unsorted, PageIndex is 0 and PageSize equals the
        /// row count. Any other size sorts by ID and skips pageSize × pageIndex rows: pageIndex 3
        /// with pageSize 5 skips 15 and returns rows 16–20. TotalCount counts all rows in both
        /// branches.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _objectBookInvoiceItemRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            if (pageSize == -1) return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToObjectBookInvoiceItemIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };

            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.OrderBy(x => x.ObjectBookInvoiceItemID).Skip(pageSize * pageIndex)
                    .Take(pageSize)
                    .ToListAsync()).ToObjectBookInvoiceItemIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// No matching row gives success with null Data; an exception gives IsSuccess false, the
        /// LogicalException code and the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var item = await _objectBookInvoiceItemRepository.GetAsync(x => x.ObjectBookInvoiceItemID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item?.ToObjectBookInvoiceItemIOModel()
                };
            }
            catch (Exception e)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.LogicalException,
                    Message = e.Message
                };
            }
        }

        /// <summary>
        /// Writes only through UpdateAsync. A null model skips the write yet returns IsSuccess true
        /// with null Data; otherwise Data is the entity's ID.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ObjectBookInvoiceItemIOModel model, CancellationToken cancellationToken)
        {
            var obj = model?.ToObjectBookInvoiceItem();

            if (obj != null)
            {
                await _objectBookInvoiceItemRepository.UpdateAsync(obj, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = obj?.ObjectBookInvoiceItemID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Reports success whether or not any row had the given ID.
            await _objectBookInvoiceItemRepository.DeleteAsync(x => x.ObjectBookInvoiceItemID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
