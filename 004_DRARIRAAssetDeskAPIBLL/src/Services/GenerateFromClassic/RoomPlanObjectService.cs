/*
 * Provides listing, lookup, store and delete operations for RoomPlanObject entities through one
 * injected repository, and wraps each outcome in a JsonResponse. Reads take the repository's
 * query, filter it by RoomPlanObjectID or DeviceID or page it, and map the entities to IO models
 * with ToRoomPlanObjectIOModel. StoreAsync goes the other way with ToRoomPlanObject. The
 * repository is the only state the methods share, and they need no set call order.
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
    public class RoomPlanObjectService : IRoomPlanObjectService, IScopedDependency
    {
        private readonly IRepository<RoomPlanObject> _roomPlanObjectRepository;
        public RoomPlanObjectService(IRepository<RoomPlanObject> roomPlanObjectRepository)
        {
            _roomPlanObjectRepository = roomPlanObjectRepository;
        }

        /// <summary>
        /// Page numbers start at zero, and a pageSize of -1 asks for every row. Exceptions are not
        /// caught here and reach the caller.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var items = _roomPlanObjectRepository.GetAsync(x => true, cancellationToken);
            // The count covers every row, not just the requested page. It runs as its own query
            // before the page is read.
            var total = items.Count();
            // This branch reports PageIndex 0 and a PageSize equal to the total. Rows come back in
            // whatever order the store gives, because no ordering is applied.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToRoomPlanObjectIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // For example, pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30 by
            // ID.
            var skipResults = pageSize * pageIndex;
            // Ordering by ID before Skip/Take keeps each row on the same page from one request to
            // the next.
            var paginated = await items.OrderBy(x => x.RoomPlanObjectID).Skip(skipResults).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = paginated.ToRoomPlanObjectIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // The first row with the given ID is returned, or null if no row has it. A null
                // result still counts as a success.
                var item = await _roomPlanObjectRepository.GetAsync(x => x.RoomPlanObjectID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToRoomPlanObjectIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed response with HttpHandlerError and the
                // exception's message, instead of being thrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.HttpHandlerError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // The match is on DeviceID. If several objects share a device, no order is
                // applied, so which row comes first is left to the store.
                var item = await _roomPlanObjectRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToRoomPlanObjectIOModel() : null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.HttpHandlerError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(RoomPlanObjectIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity, so nothing is written, and the response still
            // reports success with null Data.
            var roomplanobject = model?.ToRoomPlanObject();
            if (roomplanobject != null)
            {
                await _roomPlanObjectRepository.UpdateAsync(roomplanobject, cancellationToken);
            }

            // Data carries the entity's ID as read after UpdateAsync returns.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = roomplanobject?.RoomPlanObjectID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not a row matched. Errors from the repository are not
            // caught.
            await _roomPlanObjectRepository.DeleteAsync(x => x.RoomPlanObjectID == id, cancellationToken); ;

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
