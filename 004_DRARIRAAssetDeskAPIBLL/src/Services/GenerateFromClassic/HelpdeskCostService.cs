/*
 * Reads and writes HelpdeskCost records through one injected repository, wrapping each outcome in
 * a JsonResponse. Listing returns either a page ordered by HelpdeskCostID or every row, always
 * with the total count. Lookups by record ID or by DeviceID return the first match or null data.
 * Lookup failures become error responses. StoreAsync and DeleteAsync pass work directly to the
 * repository and report success once it completes.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HelpdeskCostService : IHelpdeskCostService, IScopedDependency
    {
        private readonly IRepository<HelpdeskCost> _helpdeskCostRepository;
        public HelpdeskCostService(IRepository<HelpdeskCost> helpdeskCostRepository)
        {
            _helpdeskCostRepository = helpdeskCostRepository;
        }

        /// <summary>
        /// pageIndex counts from zero, and pageSize -1 requests all rows. Exceptions here are not
        /// caught and propagate to the caller.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var a = _helpdeskCostRepository.GetAsync(x => true, cancellationToken);
            // Counted synchronously over the unpaged query, so TotalCount is the full row count
            // regardless of the page.
            int total = a.Count();

            // All rows come back without ordering, and PageSize is set to the total.
            if (pageSize == -1) // for all
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await a.ToListAsync()).ToHelpdeskCostIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by key keeps page boundaries stable. For example, pageIndex 1 with pageSize
            // 50 skips 50 rows and returns rows 51 to 100.
            var b = await a.OrderBy(x => x.HelpdeskCostID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = b.ToHelpdeskCostIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID yields a successful response with null Data, not an error.
                var helpdeskcost = await _helpdeskCostRepository.GetAsync(x => x.HelpdeskCostID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = helpdeskcost != null ? helpdeskcost.ToHelpdeskCostIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Any exception, cancellation included, becomes IsSuccess false with its message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Filters on DeviceID. If several costs share the DeviceID, which one is returned
                // is not fixed here, since no ordering is applied.
                var helpdeskcost = await _helpdeskCostRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = helpdeskcost != null ? helpdeskcost.ToHelpdeskCostIOModel() : null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(HelpdeskCostIOModel model, CancellationToken cancellationToken)
        {
            // For a null model nothing is written, and the response reports success with null
            // Data.
            var helpdeskcost = model?.ToHelpdeskCost();

            if (helpdeskcost != null)
            {
                await _helpdeskCostRepository.UpdateAsync(helpdeskcost, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = helpdeskcost?.HelpdeskCostID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned once this completes. Errors from the repository propagate
            // uncaught.
            await _helpdeskCostRepository.DeleteAsync(x => x.HelpdeskCostID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
