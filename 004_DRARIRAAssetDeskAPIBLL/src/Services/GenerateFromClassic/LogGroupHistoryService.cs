/*
 * Exposes LogGroupHistory records as JsonResponse envelopes. Each method takes the repository's
 * filtered query, narrows or orders it, loads it asynchronously and maps the entities to IO
 * models. The injected repository is the only state the methods share. The ID and asset lookups
 * catch any exception and return IsSuccess false with the exception message. Paging, storing,
 * deleting and the select list let exceptions reach the caller. Asset queries match on DeviceID,
 * and the row with the highest LogGroupHistoryID counts as the most recent.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class LogGroupHistoryService : ILogGroupHistoryService, IScopedDependency
    {
        private readonly IRepository<LogGroupHistory> _logGroupHistoryRepository;

        public LogGroupHistoryService(IRepository<LogGroupHistory> logGroupHistoryRepository)
        {
            _logGroupHistoryRepository = logGroupHistoryRepository;
        }
        /// <summary>
        /// Returns one page of records ordered by ID, or every record when pageSize is -1;
        /// pageIndex is zero-based.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 10)
        {
            var query = _logGroupHistoryRepository.GetAsync(x => true, cancellationToken);

            // The count runs on the unpaged query, so TotalCount is the full table size and the
            // caller can work out the number of pages.
            var total = query.Count();

            // A pageSize of -1 asks for all rows. The response then reports page 0 with a page
            // size equal to the total, so the client sees a single page holding everything.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToLogGroupHistoryIOModel(),

                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps pages stable between calls. For example, pageIndex 2 with
            // pageSize 10 skips 20 rows and returns rows 21 to 30, or fewer on the last page.
            var items = await query
                .OrderBy(x => x.LogGroupHistoryID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = items.ToLogGroupHistoryIOModel(),

                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var items = await _logGroupHistoryRepository.GetAsync(x => x.LogGroupHistoryID == id, cancellationToken).FirstOrDefaultAsync();

                // A missing ID is still a success, with Data set to null, so callers must check
                // Data rather than IsSuccess to detect "not found".
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = items != null ? items.ToLogGroupHistoryIOModel() : null,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DefaultError,
                    Message = ex.Message
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(LogGroupHistoryIOModel model, CancellationToken cancellationToken)
        {
            // A null model yields a null entity. The update is skipped, but the response still
            // reports success with null Data.
            var keyValue = model?.ToLogGroupHistory();

            if (keyValue != null) await _logGroupHistoryRepository.UpdateAsync(keyValue, cancellationToken, true);

            // Data carries the stored entity's ID as it stands after UpdateAsync returns.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = keyValue?.LogGroupHistoryID
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Reports success whether or not any row matched the ID.
            await _logGroupHistoryRepository.DeleteAsync(x => x.LogGroupHistoryID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
        public async Task<JsonResponse> GetLatestByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Sorting by descending ID and taking the first row picks the newest record for
                // the device, or null when the device has none.
                var items = await _logGroupHistoryRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
                    .OrderByDescending(x => x.LogGroupHistoryID)
                    .FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = items?.ToLogGroupHistoryIOModel(),
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DefaultError,
                    Message = ex.Message
                };
            }
        }
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // All records for the device are loaded newest first and flattened into a
                // DataTable. The table is then reshaped into a list of row dictionaries plus a
                // column type map, for the report response model.
                DataTable tableResult = (await _logGroupHistoryRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
                    .OrderByDescending(x => x.LogGroupHistoryID)
                    .ToListAsync()).ToDataTable();

                var report = new RtReportExpandoDataResponseModel
                {
                    Data = (List<Dictionary<string, object>>)ListConverter.ToListDynamic(tableResult),
                    DicColumnTypeCode = ListConverter.ToDicTypeCode(tableResult)
                };

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = report,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DefaultError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            // Builds the distinct, non-blank Description values for use as a dropdown. Blank and
            // whitespace-only descriptions are filtered out before Distinct, so they never appear
            // as options.
            var items = await _logGroupHistoryRepository.GetAsync(x => true, cancellationToken)
                .Select(x => x.Description)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Distinct()
                .ToListAsync();

            // The sort runs in memory after loading, using the default string comparer, so the
            // option order does not depend on the database collation.
            items.Sort();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = items
            };
        }
    }
}
