/*
 * Gives paged listing, lookup by ID, store and delete for RoomPlanPoint entities, all through one
 * injected repository, with results wrapped in JsonResponse. Entities are mapped to IO models with
 * ToRoomPlanPointIOModel on the way out, and from them with ToRoomPlanPoint on the way in. The
 * methods share only the repository, and their call order does not matter.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class RoomPlanPointService : IRoomPlanPointService, IScopedDependency
    {
        private readonly IRepository<RoomPlanPoint> _roomPlanPointRepository;
        public RoomPlanPointService(IRepository<RoomPlanPoint> roomPlanPointRepository)
        {
            _roomPlanPointRepository = roomPlanPointRepository;
        }

        /// <summary>
        /// Pages are zero-based, and -1 as pageSize returns all rows. Any exception from the query
        /// goes to the caller.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var items = _roomPlanPointRepository.GetAsync(x => true, cancellationToken);
            // This total counts all rows and is fetched with a separate query from the data.
            var total = items.Count();
            // In the full-list case PageSize is set to the total and PageIndex to 0, and no
            // ordering is applied.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToRoomPlanPointIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // With pageIndex 3 and pageSize 25, 75 rows are skipped and rows 76 to 100 by ID are
            // returned.
            var skipResults = pageSize * pageIndex;
            // Sorting by RoomPlanPointID gives Skip/Take a fixed order, so pages do not overlap or
            // shift between calls.
            var paginated = await items.OrderBy(x => x.RoomPlanPointID).Skip(skipResults).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = paginated.ToRoomPlanPointIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no point has this ID, Data is null but IsSuccess is still true.
                var item = await _roomPlanPointRepository.GetAsync(x => x.RoomPlanPointID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToRoomPlanPointIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Failures are turned into an error response carrying HttpHandlerError and the
                // exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.HttpHandlerError,
                    Message = ex.Message
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(RoomPlanPointIOModel model, CancellationToken cancellationToken)
        {
            // If the model is null nothing is stored, yet the call still returns success with null
            // Data.
            var roomplanpoint = model?.ToRoomPlanPoint();
            if (roomplanpoint != null)
            {
                await _roomPlanPointRepository.UpdateAsync(roomplanpoint, cancellationToken);
            }

            // The returned ID is read from the entity after the repository call.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = roomplanpoint?.RoomPlanPointID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is a success even when no row had this ID.
            await _roomPlanPointRepository.DeleteAsync(x => x.RoomPlanPointID == id, cancellationToken); ;

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
