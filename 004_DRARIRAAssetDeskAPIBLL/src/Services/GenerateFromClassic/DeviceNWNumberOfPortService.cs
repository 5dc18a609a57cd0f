/*
 * Lists, looks up, saves and deletes DeviceNWNumberOfPort records through an injected generic
 * repository, wrapping each outcome in a JsonResponse. Entities go out through
 * ToDeviceNWNumberOfPortIOModel and come in through ToDeviceNWNumberOfPort, so callers work only
 * with the IO model. The class keeps no state beyond the repository, so its methods can be called
 * in any order. Only the lookup by ID turns exceptions into a failed response; the other methods
 * let them reach the caller.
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
    public class DeviceNWNumberOfPortService : IDeviceNWNumberOfPortService, IScopedDependency
    {
        private readonly IRepository<DeviceNWNumberOfPort> _deviceNWNumberOfPortRepository;

        public DeviceNWNumberOfPortService(IRepository<DeviceNWNumberOfPort> deviceNWNumberOfPortRepository)
        {
            _deviceNWNumberOfPortRepository = deviceNWNumberOfPortRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The total is counted over every row before any paging, so TotalCount lets the caller
            // work out the page count whichever page is asked for.
            var query = _deviceNWNumberOfPortRepository.GetAsync(x => true, cancellationToken); var total = query.Count();
            // A page size of -1 means return all rows unpaged; the response then reports page
            // index 0 and a page size equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToDeviceNWNumberOfPortIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            // Ordering by ID keeps page contents stable between calls; pageIndex is zero-based, so
            // pageIndex 2 with pageSize 10 skips 20 rows and returns up to the next 10.
            var data = await query.OrderBy(x => x.DeviceNWNumberOfPortID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = data.ToDeviceNWNumberOfPortIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var data = await _deviceNWNumberOfPortRepository.GetAsync(x => x.DeviceNWNumberOfPortID == id, cancellationToken).FirstOrDefaultAsync();
                // An ID with no matching row still yields IsSuccess true, with Data left null.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data != null ? data.ToDeviceNWNumberOfPortIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Any exception from the query becomes a failed response carrying EXCEPTION_ERROR
                // and the exception message instead of being rethrown.
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.EXCEPTION_ERROR, Message = ex.Message };
            }
        } 
        
        public async Task<JsonResponse> StoreAsync(DeviceNWNumberOfPortIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the repository call entirely, yet the method still answers
            // IsSuccess true with null Data.
            var data = model?.ToDeviceNWNumberOfPort();
            if (data != null)
            {
                await _deviceNWNumberOfPortRepository.UpdateAsync(data, cancellationToken, true);
            }
            // The ID is read from the entity after UpdateAsync has run, so it is whatever value
            // the entity holds at that point.
            return new JsonResponse { IsSuccess = true, Data = data?.DeviceNWNumberOfPortID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported without checking whether any row matched the ID.
            await _deviceNWNumberOfPortRepository.DeleteAsync(x => x.DeviceNWNumberOfPortID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
