/*
 * Reads, writes and deletes AfAValues rows through one injected repository and wraps every result
 * in a JsonResponse. GetAsync returns one ordered page with the full table count, or every row
 * when pageSize is -1. GetByIdAsync turns a query failure into an error response. StoreAsync and
 * DeleteAsync act on whatever ID they are given, with no user scoping.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class AfAValuesService : IAfAValuesService, IScopedDependency
    {
        /// <summary>
        /// The only data source for this service.
        /// </summary>
        private readonly IRepository<AfAValues> _afAValuesRepository;

        public AfAValuesService(IRepository<AfAValues> afAValuesRepository)
        {
            _afAValuesRepository = afAValuesRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _afAValuesRepository.GetAsync(x => true, cancellationToken);
            // Counted before paging, so TotalCount covers the whole table.
            int total = query.Count();

            // The value -1 means no paging: all rows come back, PageIndex is 0 and PageSize equals
            // the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToAfAValuesIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // The ID order makes Skip and Take repeatable; pageIndex 0 with pageSize 25 returns
            // the 25 lowest IDs.
            var items = await query.OrderBy(x => x.AfAValuesID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = items.ToAfAValuesIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID is not an error: the response succeeds with null Data.
                var item = await _afAValuesRepository.GetAsync(x => x.AfAValuesID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = item?.ToAfAValuesIOModel()
                };
            }
            catch (Exception ex)
            {
                // Exceptions are reported as INTERNAL_ERROR with their message rather than thrown
                // to the caller.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.INTERNAL_ERROR,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// A null model writes nothing and still returns success with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(AfAValuesIOModel model, CancellationToken cancellationToken)
        {
            var dbmodel = model?.ToAfAValues();

            if (dbmodel != null)
            {
                // Every store goes through UpdateAsync; this method has no separate add branch.
                await _afAValuesRepository.UpdateAsync(dbmodel, cancellationToken, true);
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = dbmodel?.AfAValuesID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned whether or not a row with this ID existed.
            await _afAValuesRepository.DeleteAsync(x => x.AfAValuesID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
    }
}
