/*
 * Handles listing, single lookup, storing and deleting of RoomPlan entities over one injected
 * repository, answering each call with a JsonResponse. Reads turn entities into IO models with
 * ToRoomPlanIOModel, and StoreAsync turns an IO model into an entity with ToRoomPlan before
 * passing it to the repository. The methods keep no shared state other than the repository.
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
    public class RoomPlanService : IRoomPlanService, IScopedDependency
    {
        private readonly IRepository<RoomPlan> _roomPlanRepository;
        public RoomPlanService(IRepository<RoomPlan> roomPlanRepository)
        {
            _roomPlanRepository = roomPlanRepository;
        }

        /// <summary>
        /// pageIndex starts at 0, and pageSize -1 means no paging. Exceptions are left for the
        /// caller to handle.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var items = _roomPlanRepository.GetAsync(x => true, cancellationToken);
            // The total is taken over the whole table in its own query, before any page is read.
            var total = items.Count();
            // The unpaged result is not ordered, and it reports PageIndex 0 with PageSize equal to
            // the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToRoomPlanIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // For instance, pageIndex 1 and pageSize 50 skip 50 rows and return the next 50 by ID.
            var skipResults = pageSize * pageIndex;
            // Ordering by RoomPlanID makes Skip/Take return the same rows for the same page on
            // each call.
            var paginated = await items.OrderBy(x => x.RoomPlanID).Skip(skipResults).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = paginated.ToRoomPlanIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID returns success with null Data rather than an error.
                var item = await _roomPlanRepository.GetAsync(x => x.RoomPlanID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToRoomPlanIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Any exception during the lookup becomes a failed response with HttpHandlerError
                // and the exception's message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.HttpHandlerError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(RoomPlanIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write, and the call still returns success with null Data.
            var roomplan = model?.ToRoomPlan();
            if (roomplan != null)
            {
                await _roomPlanRepository.UpdateAsync(roomplan, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = roomplan?.RoomPlanID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // This reports success without checking whether anything was deleted, and repository
            // errors are not caught.
            await _roomPlanRepository.DeleteAsync(x => x.RoomPlanID == id, cancellationToken); ;

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
