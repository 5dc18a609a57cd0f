/*
 * Reads and writes HWBaseBoard records through one injected repository and wraps each result in a
 * JsonResponse. Listing returns either one page ordered by HWBaseBoardID or every row, always with
 * the full count. Lookups by record ID or by DeviceID return the first match, or null data if
 * none. StoreAsync and DeleteAsync hand an entity or a predicate straight to the repository.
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
    public class HWBaseBoardService : IHWBaseBoardService, IScopedDependency
    {
        private readonly IRepository<HWBaseBoard> _hWBaseBoardRepository;
        public HWBaseBoardService(IRepository<HWBaseBoard> hWBaseBoardRepository)
        {
            _hWBaseBoardRepository = hWBaseBoardRepository;
        }

        /// <summary>
        /// pageIndex is zero-based, and a pageSize of -1 returns every row instead of a page.
        /// Exceptions from these queries are not caught here, so they reach the caller rather than
        /// becoming an error response.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var a = _hWBaseBoardRepository.GetAsync(x => true, cancellationToken);
            // Count() runs its own synchronous query before any paging, so TotalCount covers all
            // rows whichever page is asked for.
            int total = a.Count();

            // This branch applies no ordering, and it sets PageSize to the total so the caller
            // sees one page holding everything.
            if (pageSize == -1) // for all
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await a.ToListAsync()).ToHWBaseBoardIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by the key keeps pages consistent between calls. For example, pageIndex 2
            // with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var b = await a.OrderBy(x => x.HWBaseBoardID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = b.ToHWBaseBoardIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID is not an error: the response still succeeds, with null Data.
                var hwbaseboard = await _hWBaseBoardRepository.GetAsync(x => x.HWBaseBoardID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = hwbaseboard != null ? hwbaseboard.ToHWBaseBoardIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Any failure, including a cancellation exception, becomes IsSuccess false with
                // the exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWBaseBoardIOModel model, CancellationToken cancellationToken)
        {
            // A null model maps to null, so nothing is written, yet the response still reports
            // success with null Data.
            var hwbaseboard = model?.ToHWBaseBoard();

            if (hwbaseboard != null)
            {
                await _hWBaseBoardRepository.UpdateAsync(hwbaseboard, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = hwbaseboard?.HWBaseBoardID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported once the repository call completes. An exception from that call
            // is not caught here.
            await _hWBaseBoardRepository.DeleteAsync(x => x.HWBaseBoardID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Matches on DeviceID. With no ordering, this code does not fix which row is
                // returned when several rows share a DeviceID.
                var hwbaseboard = await _hWBaseBoardRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                var outModel = hwbaseboard != null ? hwbaseboard.ToHWBaseBoardIOModel() : null;

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = outModel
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
    }
}
