/*
 * Serves ObjectBookDistributionKeyPercent records through four operations: a paged list, a lookup
 * by ID, an upsert and a delete by ID. All four work through one injected repository and return a
 * JsonResponse. Entities are mapped to IO models with ToObjectBookDistributionKeyPercentIOModel on
 * the way out and back with ToObjectBookDistributionKeyPercent on the way in. Only the lookup by
 * ID converts exceptions into a SystemError response. The repository is the only state the methods
 * share.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ObjectBookDistributionKeyPercentService : IObjectBookDistributionKeyPercentService, IScopedDependency
    {
        /// <summary>
        /// The only dependency; each method queries or writes through this repository.
        /// </summary>
        private readonly IRepository<ObjectBookDistributionKeyPercent> _objectBookDistributionKeyPercentRepository;

        public ObjectBookDistributionKeyPercentService(IRepository<ObjectBookDistributionKeyPercent> objectBookDistributionKeyPercentRepository)
        {
            _objectBookDistributionKeyPercentRepository = objectBookDistributionKeyPercentRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var items = _objectBookDistributionKeyPercentRepository.GetAsync(x => true, cancellationToken);
            // The count runs over every row, so TotalCount stays the same across all page
            // requests.
            var totalCount = items.Count();

            // With -1 as the page size, every row is returned at once and PageSize is set to the
            // row count, for example 8 rows give PageSize 8 and PageIndex 0.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToObjectBookDistributionKeyPercentIOModel(),
                    PageIndex = 0,
                    PageSize = totalCount,
                    TotalCount = totalCount
                };
            }

            // Skip and Take need the ID ordering to produce repeatable pages; for example,
            // pageIndex 1 with pageSize 50 returns rows 51 to 100 by ID.
            var objectBookDistributionKeyPercents = await items.OrderBy(x => x.ObjectBookDistributionKeyPercentID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = objectBookDistributionKeyPercents.ToObjectBookDistributionKeyPercentIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = totalCount
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var objectBookDistributionKeyPercent = await _objectBookDistributionKeyPercentRepository.GetAsync(
                    x => x.ObjectBookDistributionKeyPercentID == id, cancellationToken).FirstOrDefaultAsync();

                // If no row has the ID, Data is null and IsSuccess is still true.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = objectBookDistributionKeyPercent?.ToObjectBookDistributionKeyPercentIOModel(),
                };
            }
            catch (Exception ex)
            {
                // Errors raised during the lookup are returned as a SystemError with the exception
                // message instead of being thrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SystemError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ObjectBookDistributionKeyPercentIOModel model, CancellationToken cancellationToken)
        {
            var objectBookDistributionKeyPercent = model?.ToObjectBookDistributionKeyPercent();
            // A null model skips the write entirely, and the response still reports success with
            // null Data.
            if (objectBookDistributionKeyPercent != null)
            {
                await _objectBookDistributionKeyPercentRepository.UpdateAsync(objectBookDistributionKeyPercent, cancellationToken, saveNow: true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = objectBookDistributionKeyPercent?.ObjectBookDistributionKeyPercentID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The matching row is deleted and saved immediately; the response reports success
            // without checking whether any row was removed.
            await _objectBookDistributionKeyPercentRepository.DeleteAsync(x => x.ObjectBookDistributionKeyPercentID == id, cancellationToken,
                saveNow: true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
