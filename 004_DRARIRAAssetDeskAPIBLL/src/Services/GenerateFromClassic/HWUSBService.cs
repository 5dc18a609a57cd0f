/*
 * Reads, saves and deletes USB hardware records through one injected repository, returning each
 * result as a JsonResponse. Conversions go through the ToHWUSBIOModel and ToHWUSB extensions. The
 * two lookup methods catch exceptions and return them as SYSTEM_ERROR responses, while listing,
 * storing and deleting let exceptions reach the caller. Unlike the single-record lookup by id, a
 * device's USB records are returned as a whole list.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWUSBService : IHWUSBService, IScopedDependency
    {
        private readonly IRepository<HWUSB> _hWUSBRepository;
        public HWUSBService(IRepository<HWUSB> hWUSBRepository)
        {
            _hWUSBRepository = hWUSBRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The unfiltered query is counted before paging, so TotalCount covers all rows rather
            // than one page.
            var result = _hWUSBRepository.GetAsync(x => true, cancellationToken);
            int total = result.Count();
            // With pageSize -1 every row is returned, PageSize then reports the total, and
            // PageIndex is 0.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await result.ToListAsync()).ToHWUSBIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            // Ordering by HWUSBID keeps zero-based pages stable: pageIndex 1 with pageSize 25
            // skips 25 rows and returns rows 26 to 50.
            var entities = await result.OrderBy(x => x.HWUSBID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = entities.ToHWUSBIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing id yields IsSuccess true with null Data.
                var hWUSB = (await _hWUSBRepository.GetAsync(x => x.HWUSBID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken));
                return new JsonResponse 
                { 
                    IsSuccess = true,
                    Data = hWUSB != null ? hWUSB.ToHWUSBIOModel() : null 
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SYSTEM_ERROR, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWUSBIOModel model, CancellationToken cancellationToken)
        {
            // With a null model nothing is written and Data is null, yet the response still
            // reports success.
            var hWUSB = model?.ToHWUSB();
            if (hWUSB != null)
            {
                await _hWUSBRepository.UpdateAsync(hWUSB, cancellationToken);
            }
            return new JsonResponse { IsSuccess = true, Data = hWUSB?.HWUSBID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Reports success whether or not a row with this id existed.
            await _hWUSBRepository.DeleteAsync(x => x.HWUSBID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Loads every USB record for the device, so a device with none gives an empty list
                // rather than a miss.
                var hWUSB = (await _hWUSBRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync(cancellationToken));
                var result = hWUSB == null ? null : hWUSB.ToHWUSBIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SYSTEM_ERROR, Message = ex.Message };
            }
        }
    }
}
