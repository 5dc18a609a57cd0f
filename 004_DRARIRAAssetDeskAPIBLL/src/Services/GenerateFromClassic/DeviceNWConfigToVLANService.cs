/*
 * Reads, saves and deletes the rows that link device network configurations to VLANs through a
 * generic repository, and returns every result as a JsonResponse. Listing runs the repository
 * query either in full or as one page ordered by the link key. The single-row read turns storage
 * exceptions into a DataStorageError response. Saving converts the input model to an entity, sets
 * the audit fields from the current user and the local clock, and passes the entity to the
 * repository's update.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class DeviceNWConfigToVLANService : IDeviceNWConfigToVLANService, IScopedDependency
    {
        private readonly IRepository<DeviceNWConfigToVLAN> _deviceNWConfigToVLANRepository;
        private readonly ICurrentContextService _currentContextService;

        public DeviceNWConfigToVLANService(IRepository<DeviceNWConfigToVLAN> deviceNWConfigToVLANRepository,
            ICurrentContextService currentContextService)
        {
            _deviceNWConfigToVLANRepository = deviceNWConfigToVLANRepository;
            _currentContextService = currentContextService;
		}
        /// <summary>
        /// With pageIndex 0 and pageSize 25, no rows are skipped and the first 25 by key are
        /// returned. Passing -1 as pageSize returns all rows, with PageSize set to the total.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The count and the row fetch below each run this query separately, so TotalCount
            // comes from its own query.
            var query = _deviceNWConfigToVLANRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToDeviceNWConfigToVLANIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Sorting by DeviceNWConfigToVLANID before paging gives each page a fixed row order,
            // so paging moves through the rows in sequence.
            var data = await query.OrderBy(x => x.DeviceNWConfigToVLANID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToDeviceNWConfigToVLANIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        /// <summary>
        /// When no row has the id, the response is still a success with Data null. A failed query
        /// returns IsSuccess false with the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var row = await _deviceNWConfigToVLANRepository.GetAsync(x=> x.DeviceNWConfigToVLANID == id,cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = row != null ? row.ToDeviceNWConfigToVLANIOModel() : null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DataStorageError,
                    Message = ex.Message
                };
            }
        }
        /// <summary>
        /// A null model produces no write and a successful response with null Data. Exceptions from
        /// mapping or updating are not caught and reach the caller.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(DeviceNWConfigToVLANIOModel model, CancellationToken cancellationToken)
        {
            var devicenwconfigtovlan = model?.ToDeviceNWConfigToVLAN();
            var currentUser = _currentContextService.GetCurrentUserName();
            if (devicenwconfigtovlan != null)
            {
                 // Both the update user and the logon user are set from the single name read
                 // above, and the timestamp is local time.
                 devicenwconfigtovlan.LastUpdate = DateTime.Now;
                devicenwconfigtovlan.LastUpdateUser = currentUser; 
                devicenwconfigtovlan.LastUpdateLogOnUser = currentUser;
                await _deviceNWConfigToVLANRepository.UpdateAsync(devicenwconfigtovlan, cancellationToken);
            }
            // The returned Data is the link key held by the entity after the update.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = devicenwconfigtovlan?.DeviceNWConfigToVLANID
            };
        }

        /// <summary>
        /// Removes the rows matching the key and always reports success if the call returns. The
        /// response does not show whether any row existed.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _deviceNWConfigToVLANRepository.DeleteAsync(x => x.DeviceNWConfigToVLANID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
