/*
 * Lists, reads, saves and deletes PriceListItem records through an injected repository, and wraps
 * every result in a JsonResponse. Saving also stamps the record with the current time and the user
 * name supplied by the context service. Entities and IO models are converted with
 * ToPriceListItemIOModel and ToPriceListItem. Only the single-record read turns exceptions into a
 * failed response; the other methods let them propagate.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using Microsoft.AspNetCore.Http;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class PriceListItemService : IPriceListItemService, IScopedDependency
    {
        private readonly IRepository<PriceListItem> _priceListItemRepository;
        /// <summary>
        /// Supplies the user name written into the audit fields on save.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public PriceListItemService(IRepository<PriceListItem> priceListItemRepository, ICurrentContextService currentContextService)
        {
            _priceListItemRepository = priceListItemRepository;
            _currentContextService = currentContextService;

        }

        /// <summary>
        /// Returns one page of records and the full row count; a pageSize of -1 turns paging off.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _priceListItemRepository.GetAsync(x => true, cancellationToken);
            // The count runs over the whole query before paging, so TotalCount is the number of
            // all rows.
            var total = query.Count();

            // With -1, every row is returned without ID ordering, and PageSize is set to the total
            // so the client sees a single page.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPriceListItemIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID gives Skip and Take a stable sequence. pageIndex is zero-based:
            // pageSize 25 and pageIndex 1 skip 25 rows and return rows 26 to 50.
            var data = await query.OrderBy(x => x.PriceListItemID).Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToPriceListItemIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID is not an error: Data is null and IsSuccess stays true.
                var data = await _priceListItemRepository.GetAsync(x => x.PriceListItemID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToPriceListItemIOModel()
                };
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the mapping is returned as a failed response
                // carrying the exception message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.InternalalServerError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(PriceListItemIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the update but still reports success with null Data. The user
            // name is fetched in either case.
            var pricelistitem = model?.ToPriceListItem();
            var username = _currentContextService.GetCurrentUserName();
            if (pricelistitem != null)
            {
                // The audit fields are set here, so any values the client sent for them are
                // overwritten. LastUpdate uses local server time, and both user fields get the
                // same name.
                pricelistitem.LastUpdate = DateTime.Now;
                pricelistitem.LastUpdateUser = username;
                pricelistitem.LastUpdateLogOnUser = username;
                await _priceListItemRepository.UpdateAsync(pricelistitem, cancellationToken, true);
            }

            // Data carries the entity's ID as read after UpdateAsync has returned.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = pricelistitem?.PriceListItemID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The delete's outcome is not inspected, so success is reported whether or not a row
            // matched the ID.
            await _priceListItemRepository.DeleteAsync(x => x.PriceListItemID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
