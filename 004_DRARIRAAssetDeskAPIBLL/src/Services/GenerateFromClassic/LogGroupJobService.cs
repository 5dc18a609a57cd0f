/*
 * Exposes LogGroupJob records as JsonResponse envelopes, following the same query, map and wrap
 * pattern as the history service. The injected repository is the only state. Only the ID lookup
 * catches exceptions and turns them into an IsSuccess false response; the others let exceptions
 * propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Data;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class LogGroupJobService : ILogGroupJobService, IScopedDependency
    {
        private readonly IRepository<LogGroupJob> _logGroupJobRepository;

        public LogGroupJobService(IRepository<LogGroupJob> logGroupJobRepository)
        {
            _logGroupJobRepository = logGroupJobRepository;
        }
        /// <summary>
        /// Returns a zero-based page of jobs ordered by LogGroupJobID, with TotalCount taken from
        /// the unpaged query.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 10)
        {
            var query = _logGroupJobRepository.GetAsync(x => true, cancellationToken);

            var total = query.Count();

            // A pageSize of -1 returns every job as page 0, with PageSize equal to the total
            // count.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToLogGroupJobIOModel(),

                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Skip uses pageSize times pageIndex. For example, pageIndex 1 with pageSize 10
            // returns jobs 11 to 20 in ID order.
            var items = await query
                .OrderBy(x => x.LogGroupJobID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = items.ToLogGroupJobIOModel(),

                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var items = await _logGroupJobRepository.GetAsync(x => x.LogGroupJobID == id, cancellationToken).FirstOrDefaultAsync();

                // An unknown ID gives a successful response with null Data, not an error.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = items != null ? items.ToLogGroupJobIOModel() : null,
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
        public async Task<JsonResponse> StoreAsync(LogGroupJobIOModel model, CancellationToken cancellationToken)
        {
            // When the model is null, nothing is written, yet the response still reports success
            // with null Data.
            var keyValue = model?.ToLogGroupJob();

            if (keyValue != null) await _logGroupJobRepository.UpdateAsync(keyValue, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = keyValue?.LogGroupJobID
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Returns success even when no job has the given ID.
            await _logGroupJobRepository.DeleteAsync(x => x.LogGroupJobID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
