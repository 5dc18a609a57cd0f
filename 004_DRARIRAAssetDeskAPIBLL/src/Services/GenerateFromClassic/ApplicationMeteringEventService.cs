/*
 * Manages application metering events through one injected repository and returns every result as
 * a JsonResponse. Events can be read one page at a time or all at once, by their own ID, or by the
 * device ID, which the method's parameter calls an asset ID. Stores stamp LastUpdate before
 * handing the mapped entity to UpdateAsync. Deletes remove by event ID. None of the methods scope
 * data to the current user.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ApplicationMeteringEventService : IApplicationMeteringEventService, IScopedDependency
    {
        /// <summary>
        /// Source for every query and write in this service.
        /// </summary>
        private readonly IRepository<ApplicationMeteringEvent> _applicationMeteringEventRepository;

        public ApplicationMeteringEventService(IRepository<ApplicationMeteringEvent> applicationMeteringEventRepository)
        {
            _applicationMeteringEventRepository = applicationMeteringEventRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _applicationMeteringEventRepository.GetAsync(x => true, cancellationToken);
            // The total is taken from the unpaged query, so it stays the same for every page
            // requested.
            var total = query.Count();

            // When pageSize is -1, all events are returned without ordering, and the response
            // describes them as a single page of the total size.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToApplicationMeteringEventIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by event ID keeps pages from overlapping; pageIndex 1 with pageSize 50
            // skips 50 events and returns the next 50.
            var items = await query.OrderBy(x => x.ApplicationMeteringEventID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = items.ToApplicationMeteringEventIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // Returns null Data with success when the ID is unknown; only a thrown exception
                // produces a failure.
                var item = await _applicationMeteringEventRepository.GetAsync(x => x.ApplicationMeteringEventID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = item?.ToApplicationMeteringEventIOModel()
                };
            }
            catch (Exception ex)
            {
                // The exception message is passed back to the caller together with INTERNAL_ERROR.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.INTERNAL_ERROR,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// The asset ID is compared with DeviceID, and only the first matching event is returned;
        /// with no ordering, which one comes back when several match is not fixed.
        /// </summary>
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                var item = await _applicationMeteringEventRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = item?.ToApplicationMeteringEventIOModel()
                };
            }
            catch (Exception ex)
            {
                // Failures here are reported the same way as in GetByIdAsync.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.INTERNAL_ERROR,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// A null model skips the write and returns success with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ApplicationMeteringEventIOModel model, CancellationToken cancellationToken)
        {
            var dbmodel = model?.ToApplicationMeteringEvent();

            if (dbmodel != null)
            {
                // LastUpdate is always overwritten with local server time, so any value sent by
                // the client is ignored.
                dbmodel.LastUpdate = DateTime.Now;
                // Both new and existing events are written through UpdateAsync.
                await _applicationMeteringEventRepository.UpdateAsync(dbmodel, cancellationToken, true);
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = dbmodel?.ApplicationMeteringEventID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No existence check is made; the response reports success even when nothing was
            // deleted.
            await _applicationMeteringEventRepository.DeleteAsync(x => x.ApplicationMeteringEventID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
    }
}
