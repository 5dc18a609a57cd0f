/*
 * Serves paged listing, single lookup, saving and deletion of DeviceScanner records via an
 * injected generic repository, returning each result as a JsonResponse. ToDeviceScannerIOModel and
 * ToDeviceScanner translate between the stored entity and the IO model exchanged with callers.
 * Beyond the repository the class holds no shared state, so call order does not matter. Only
 * GetByIdAsync converts exceptions into an error response; the rest leave them to the caller.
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
    public class DeviceScannerService : IDeviceScannerService, IScopedDependency
    {
        private readonly IRepository<DeviceScanner> _deviceScannerRepository;

        public DeviceScannerService(IRepository<DeviceScanner> deviceScannerRepository)
        {
            _deviceScannerRepository = deviceScannerRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The count covers all rows and is taken before paging, giving the caller the full
            // total for computing page numbers.
            var query = _deviceScannerRepository.GetAsync(x => true, cancellationToken); var total = query.Count();
            // A page size of -1 returns the whole table unpaged, reported as page 0 with a page
            // size equal to the total row count.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToDeviceScannerIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            // Sorting by ID makes the Skip offset meaningful across calls; pageIndex 1 with
            // pageSize 5 skips 5 rows and returns up to the next 5.
            var data = await query.OrderBy(x => x.DeviceScannerID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = data.ToDeviceScannerIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var data = await _deviceScannerRepository.GetAsync(x => x.DeviceScannerID == id, cancellationToken).FirstOrDefaultAsync();
                // A missing scanner is not an error here: IsSuccess stays true and Data is null.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data != null ? data.ToDeviceScannerIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Exceptions raised while querying are returned as IsSuccess false with
                // EXCEPTION_ERROR and the exception message.
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.EXCEPTION_ERROR, Message = ex.Message };
            }
        } 
        
        public async Task<JsonResponse> StoreAsync(DeviceScannerIOModel model, CancellationToken cancellationToken)
        {
            // A null model leads to no write at all, and the reply is still a success with null
            // Data.
            var data = model?.ToDeviceScanner();
            if (data != null)
            {
                await _deviceScannerRepository.UpdateAsync(data, cancellationToken, true);
            }
            // The ID is taken from the entity after UpdateAsync completes.
            return new JsonResponse { IsSuccess = true, Data = data?.DeviceScannerID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No check is made on whether the delete matched a row before success is returned.
            await _deviceScannerRepository.DeleteAsync(x => x.DeviceScannerID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
