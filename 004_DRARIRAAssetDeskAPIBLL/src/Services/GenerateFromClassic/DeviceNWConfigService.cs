/*
 * Reads, saves and deletes device network configuration rows through a generic repository, and
 * every method returns its result as a JsonResponse. Reads take a query from the repository and
 * run it with Entity Framework Core, either returning all rows or one page ordered by the row key.
 * Single-row reads catch storage exceptions and report them as DataStorageError. Saves map an
 * input model to an entity, stamp it with the current user name and the local time, and pass it to
 * the repository's update.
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
    public class DeviceNWConfigService : IDeviceNWConfigService, IScopedDependency
    {
        private readonly IRepository<DeviceNWConfig> _deviceNWConfigRepository;
        private readonly ICurrentContextService _currentContextService;

        public DeviceNWConfigService(IRepository<DeviceNWConfig> deviceNWConfigRepository,
            ICurrentContextService currentContextService)
        {
            _deviceNWConfigRepository = deviceNWConfigRepository;
            _currentContextService = currentContextService;
		}
        /// <summary>
        /// pageIndex is zero-based: pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21
        /// to 30. A pageSize of -1 returns every row with no ordering, and reports PageIndex 0 and
        /// a PageSize equal to the total.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            // The predicate x => true matches every row. The query is then run twice, once by
            // Count() and once by ToListAsync(), so the total and the page are fetched in separate
            // queries.
            var query = _deviceNWConfigRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToDeviceNWConfigIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Ordering by the key before Skip and Take gives each page a fixed row order, so
            // successive pageIndex values step through the rows in sequence.
            var data = await query.OrderBy(x => x.DeviceNWConfigID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToDeviceNWConfigIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        /// <summary>
        /// A missing id is not an error: the response still succeeds, with Data set to null. Only
        /// an exception thrown by the query produces IsSuccess false, carrying the exception's
        /// message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var row = await _deviceNWConfigRepository.GetAsync(x=> x.DeviceNWConfigID == id,cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = row != null ? row.ToDeviceNWConfigIOModel() : null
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
        /// This lookup matches the DeviceID column, not the row key. If several rows share a
        /// device, only the first row the query yields is mapped, because no ordering is applied.
        /// </summary>
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                var row = await _deviceNWConfigRepository.GetAsync(x=> x.DeviceID == assetid,cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = row != null ? row.ToDeviceNWConfigIOModel() : null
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
        /// If the model is null, or its mapping yields null, nothing is written and the method
        /// still returns success with Data null. Exceptions from the update are not caught here and
        /// reach the caller.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(DeviceNWConfigIOModel model, CancellationToken cancellationToken)
        {
            var devicenwconfig = model?.ToDeviceNWConfig();
            var currentUser = _currentContextService.GetCurrentUserName();
            if (devicenwconfig != null)
            {
                 // LastUpdate uses local server time. Both user fields get the same name, read
                 // once from the current context.
                 devicenwconfig.LastUpdate = DateTime.Now;
                devicenwconfig.LastUpdateUser = currentUser; 
                devicenwconfig.LastUpdateLogOnUser = currentUser;
                await _deviceNWConfigRepository.UpdateAsync(devicenwconfig, cancellationToken);
            }
            // Data holds the key value on the entity object after the update call.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = devicenwconfig?.DeviceNWConfigID
            };
        }

        /// <summary>
        /// Deletes by a predicate on the row key and returns success without reporting how many
        /// rows matched. Exceptions from the repository propagate to the caller.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _deviceNWConfigRepository.DeleteAsync(x => x.DeviceNWConfigID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
