/*
 * Exposes listing, lookup, store and delete operations for RoomPlanWallElement records over an
 * injected generic repository, and wraps each outcome in a JsonResponse. Reads go through the
 * repository's predicate-based GetAsync, run with EF Core async operators, and are mapped to IO
 * models with the ToRoomPlanWallElementIOModel extensions. Writes map the IO model back to an
 * entity and pass it to UpdateAsync. Only GetByIdAsync turns exceptions into an error response;
 * the other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore; // EF extension methods için
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Service class for managing RoomPlanWallElement entities.
    /// Provides methods for retrieving, storing, updating, and deleting RoomPlanWallElement records.
    /// </summary>
    /// <remarks>
    /// This class implements the IRoomPlanWallElementService interface and utilizes dependency injection
    /// to access the repository for RoomPlanWallElement.
    /// </remarks>
    /// <example>
    /// <code>
    /// var service = new RoomPlanWallElementService(_roomPlanWallElementRepository);
    /// var result = await service.GetAsync(cancellationToken, 0, 10);
    /// if (result.IsSuccess)
    /// {
    ///     // Handle successful response
    /// }
    /// else
    /// {
    ///     // Handle error response
    /// }
    /// </code>
    /// </example>
    /// <seealso cref="IRoomPlanWallElementService"/>
    public class RoomPlanWallElementService : IRoomPlanWallElementService, IScopedDependency
    {
        private readonly IRepository<RoomPlanWallElement> _roomPlanWallElementRepository;

        public RoomPlanWallElementService(IRepository<RoomPlanWallElement> roomPlanWallElementRepository)
        {
            _roomPlanWallElementRepository = roomPlanWallElementRepository;
        }

        /// <summary>
        /// Returns one page ordered by RoomPlanWallElementID, or every row when pageSize is -1;
        /// TotalCount always holds the unpaged row count.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _roomPlanWallElementRepository.GetAsync(x => true, cancellationToken);
            // Counts synchronously in its own query before any page is fetched, so TotalCount
            // covers the whole table rather than the returned page.
            int total = result.Count();
            // -1 means no paging: rows come back in whatever order the query yields, and PageSize
            // reports the total so callers see a single page.
            if (pageSize == -1)
            {
                var responseData = await result.ToListAsync();
                return new()
                {
                    IsSuccess = true,
                    Data = responseData.ToRoomPlanWallElementIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Example: pageIndex 2 and pageSize 10 skip 20 rows and take the next 10, which are
            // rows 21 to 30 by ID; ordering first keeps pages stable between calls.
            var responseData2 = await result.OrderBy(x => x.RoomPlanWallElementID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new()
            {
                IsSuccess = true,
                Data = responseData2.ToRoomPlanWallElementIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID is not an error: the response is successful with null Data.
                var roomPlanWallElement = await _roomPlanWallElementRepository.GetAsync(x => x.RoomPlanWallElementID == id, cancellationToken).FirstOrDefaultAsync();
                return new()
                {
                    IsSuccess = true,
                    Data = roomPlanWallElement != null ? roomPlanWallElement.ToRoomPlanWallElementIOModel() : null
                };
            }
            catch (Exception ex)
            {

                // Any failure, a cancelled query included, is reported as UnhandledException with
                // the exception message instead of being thrown.
                return new()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.UnhandledException,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(RoomPlanWallElementIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write but still returns success with null Data.
            var roomPlanWallElement = model?.ToRoomPlanWallElement();
            if (roomPlanWallElement != null)
            {
                await _roomPlanWallElementRepository.UpdateAsync(roomPlanWallElement, cancellationToken);
            }

            // Data carries the ID read from the mapped entity after UpdateAsync returns.
            return new()
            {
                IsSuccess = true,
                Data = roomPlanWallElement?.RoomPlanWallElementID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes by predicate and reports success without checking whether any row matched
            // the ID.
            await _roomPlanWallElementRepository.DeleteAsync(x => x.RoomPlanWallElementID == id, cancellationToken);
            return new()
            {
                IsSuccess = true,
            };
        }
    }
}
