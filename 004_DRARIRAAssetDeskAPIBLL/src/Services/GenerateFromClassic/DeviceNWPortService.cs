/*
 * Provides paged listing, lookup by ID, saving and deletion of DeviceNWPort records on top of an
 * injected generic repository, with every result returned inside a JsonResponse. Conversion
 * between entity and IO model is done by ToDeviceNWPortIOModel and ToDeviceNWPort. No state is
 * shared between calls apart from the repository itself. Exceptions are caught only in
 * GetByIdAsync; elsewhere they propagate to the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class DeviceNWPortService : IDeviceNWPortService, IScopedDependency
    {
        private readonly IRepository<DeviceNWPort> _deviceNWPortRepository;

        public DeviceNWPortService(IRepository<DeviceNWPort> deviceNWPortRepository)
        {
            _deviceNWPortRepository = deviceNWPortRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Counting happens on the unfiltered query before paging, so TotalCount is the full
            // row count regardless of the page returned.
            var query = _deviceNWPortRepository.GetAsync(x => true, cancellationToken); var total = query.Count();
            // Passing -1 as the page size returns every row in one response, reported as page 0
            // with a page size equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToDeviceNWPortIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            // Rows are sorted by ID before Skip and Take so pages do not overlap or shift; with
            // pageIndex 0 and pageSize 25 the first 25 IDs are returned.
            var data = await query.OrderBy(x => x.DeviceNWPortID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = data.ToDeviceNWPortIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var data = await _deviceNWPortRepository.GetAsync(x => x.DeviceNWPortID == id, cancellationToken).FirstOrDefaultAsync();
                // When no port has this ID the response is still successful, only with null Data.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data != null ? data.ToDeviceNWPortIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Failures during the lookup come back as IsSuccess false with EXCEPTION_ERROR and
                // the exception text rather than as a thrown exception.
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.EXCEPTION_ERROR, Message = ex.Message };
            }
        } 
        
        public async Task<JsonResponse> StoreAsync(DeviceNWPortIOModel model, CancellationToken cancellationToken)
        {
            // For a null model nothing is written and the response is a success with null Data.
            var data = model?.ToDeviceNWPort();
            if (data != null)
            {
                await _deviceNWPortRepository.UpdateAsync(data, cancellationToken, true);
            }
            // The returned ID comes from the entity once the repository call has finished.
            return new JsonResponse { IsSuccess = true, Data = data?.DeviceNWPortID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is a success whether or not a row with this ID existed.
            await _deviceNWPortRepository.DeleteAsync(x => x.DeviceNWPortID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
