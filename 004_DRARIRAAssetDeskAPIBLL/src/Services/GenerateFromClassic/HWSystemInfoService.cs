/*
 * Serves HWSystemInfo records as JsonResponse results: a paged list, lookup by ID, save, delete,
 * and lookup of one record for a device. Every method uses only the injected repository, with
 * ToHWSystemInfoIOModel and ToHWSystemInfo converting between entity and IO model. The device
 * lookup returns a single record, not a list.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWSystemInfoService : IHWSystemInfoService, IScopedDependency
    {
        private readonly IRepository<HWSystemInfo> _hWSystemInfoRepository;
        public HWSystemInfoService(IRepository<HWSystemInfo> hWSystemInfoRepository)
        {
            _hWSystemInfoRepository = hWSystemInfoRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The whole-table query is counted before paging, so TotalCount reflects all rows
            // whichever page is requested.
            var query = _hWSystemInfoRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            List<HWSystemInfo> entities;
            // A pageSize of -1 returns every row unpaged. PageSize then equals the total and
            // PageIndex is 0.
            if (pageSize == -1)
            {
                return new JsonResponse<object> { IsSuccess = true, Data = (await query.ToListAsync()).ToHWSystemInfoIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else entities = await query.OrderBy(x => x.HWSystemInfoID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            // Pages are zero-based and ordered by HWSystemInfoID. For example, pageIndex 1 with
            // pageSize 25 skips 25 rows and returns up to the next 25.
            return new JsonResponse<object> { IsSuccess = true, Data = entities.ToHWSystemInfoIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID leaves entity null, which yields a successful response with null
                // Data. Only exceptions are turned into EntityError responses.
                var entity = await _hWSystemInfoRepository.GetAsync(x => x.HWSystemInfoID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse<object>() { IsSuccess = true, Data = entity?.ToHWSystemInfoIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse<object>() { IsSuccess = false, ErrorCode = ErrorCodes.EntityError, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWSystemInfoIOModel model, CancellationToken cancellationToken)
        {
            // Passing a null model skips the update entirely and still returns success with null
            // Data.
            var hwsysteminfo = model?.ToHWSystemInfo();

            if (hwsysteminfo != null)
                await _hWSystemInfoRepository.UpdateAsync(hwsysteminfo, cancellationToken);

            // The returned ID is whatever the mapped entity holds after UpdateAsync has finished.
            return new JsonResponse<object> { IsSuccess = true, Data = hwsysteminfo?.HWSystemInfoID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Reports success whether or not a row with this ID existed. Repository exceptions
            // propagate to the caller.
            await _hWSystemInfoRepository.DeleteAsync(x => x.HWSystemInfoID == id, cancellationToken);

            return new JsonResponse() { IsSuccess = true };
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Takes only the first record whose DeviceID matches. If the device has several
                // records, the rest are not returned; if it has none, Data is null with IsSuccess
                // true.
                var result = (await _hWSystemInfoRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
                                                        .FirstOrDefaultAsync())
                                                        ?.ToHWSystemInfoIOModel();

                return new JsonResponse<object>() { IsSuccess = true, Data = result};
            }
            catch (Exception e)
            {

                return new JsonResponse<object>() { IsSuccess = false, ErrorCode = ErrorCodes.EntityError, Message = e.Message };
            }
        }
    }
}
