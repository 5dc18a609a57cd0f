/*
 * Reads, saves and deletes device network connection rows through a generic repository, and wraps
 * each outcome in a JsonResponse. Lists come from one repository query that is either returned
 * whole or cut into a key-ordered page. The single-row lookup turns storage exceptions into a
 * DataStorageError response. Saves stamp the mapped entity with the current user name and the
 * local time before the repository's update.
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
    public class DeviceNWConnectionService : IDeviceNWConnectionService, IScopedDependency
    {
        private readonly IRepository<DeviceNWConnection> _deviceNWConnectionRepository;
        private readonly ICurrentContextService _currentContextService;

        public DeviceNWConnectionService(IRepository<DeviceNWConnection> deviceNWConnectionRepository,
            ICurrentContextService currentContextService)
        {
            _deviceNWConnectionRepository = deviceNWConnectionRepository;
            _currentContextService = currentContextService;
		}
        /// <summary>
        /// For example, pageIndex 3 with pageSize 20 skips 60 rows and returns the next 20 by key.
        /// A pageSize of -1 returns every row, with PageIndex reported as 0.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // Count() and ToListAsync() below each run this query, so the total and the rows are
            // fetched separately.
            var query = _deviceNWConnectionRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToDeviceNWConnectionIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Ordering by DeviceNWConnectionID before Skip and Take gives each page a fixed row
            // order, so successive pages step through the rows in sequence.
            var data = await query.OrderBy(x => x.DeviceNWConnectionID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToDeviceNWConnectionIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        /// <summary>
        /// Not finding the id still returns success, with Data null. Only an exception from the
        /// query sets IsSuccess false and copies the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var row = await _deviceNWConnectionRepository.GetAsync(x=> x.DeviceNWConnectionID == id,cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = row != null ? row.ToDeviceNWConnectionIOModel() : null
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
        /// A null model writes nothing and returns success with Data null. Exceptions thrown by the
        /// update are not caught and reach the caller.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(DeviceNWConnectionIOModel model, CancellationToken cancellationToken)
        {
            var devicenwconnection = model?.ToDeviceNWConnection();
            var currentUser = _currentContextService.GetCurrentUserName();
            if (devicenwconnection != null)
            {
                 // The timestamp is local server time, and both user fields get the same current
                 // user name.
                 devicenwconnection.LastUpdate = DateTime.Now;
                devicenwconnection.LastUpdateUser = currentUser; 
                devicenwconnection.LastUpdateLogOnUser = currentUser;
                await _deviceNWConnectionRepository.UpdateAsync(devicenwconnection, cancellationToken);
            }
            // Data is the connection key held by the entity object after the update.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = devicenwconnection?.DeviceNWConnectionID
            };
        }

        /// <summary>
        /// Deletes by key through a predicate and returns success without any count of removed
        /// rows. Repository exceptions propagate to the caller.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _deviceNWConnectionRepository.DeleteAsync(x => x.DeviceNWConnectionID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
