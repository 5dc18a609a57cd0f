/*
 * Provides read, store and delete operations for HWMobileSensor records through the injected
 * repository, wrapping every result in a JsonResponse envelope. Reads either page through all rows
 * ordered by ID, fetch one row by ID, or list every row whose DeviceID matches an asset id.
 * StoreAsync stamps the audit fields with the current user from the context service before handing
 * the entity to the repository. Both fields are set once in the constructor and shared by all
 * methods, and no call order is required. GetByIdAsync and GetListByAssetIdAsync turn exceptions
 * into a failed response; the other methods let them propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWMobileSensorService : IHWMobileSensorService, IScopedDependency
    {
        private readonly IRepository<HWMobileSensor> _hWMobileSensorRepository;
        readonly ICurrentContextService _currentContextService;
        public HWMobileSensorService(IRepository<HWMobileSensor> hWMobileSensorRepository, ICurrentContextService currentContextService)
        {
            _hWMobileSensorRepository = hWMobileSensorRepository;
            _currentContextService = currentContextService;
        }
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The predicate matches every row. Count runs before any paging, so TotalCount always
            // reflects the whole table, not the current page.
            var query = _hWMobileSensorRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            // For a pageSize of -1, PageIndex is reported as 0 and PageSize as the total, so the
            // envelope describes a single page holding every row.
            if (pageSize == -1) //Get All try catch escaped
            {
                var list = await query.ToListAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = list.ToHWMobileSensorIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }
            // Ordering by ID gives Skip and Take a stable sequence, and pageIndex is zero-based.
            // For example, pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var data = await query.OrderBy(x => x.HWMobileSensorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            JsonResponse response = new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToHWMobileSensorIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
            return response;
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row has this ID, FirstOrDefaultAsync yields null and the
                // null-conditional leaves Data null while IsSuccess stays true. Callers detect a
                // miss through Data, not IsSuccess.
                var queryrequest = await _hWMobileSensorRepository.GetAsync(x => x.HWMobileSensorID == id, cancellationToken).FirstOrDefaultAsync();
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = true,
                    Data = queryrequest?.ToHWMobileSensorIOModel()
                };
                return response;
            }
            catch (Exception ex)
            {
                // Any exception from the query or the mapping becomes a failed envelope carrying
                // the generic error code and the exception message. Nothing is rethrown.
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GenericError,
                    Message = ex.Message
                };
                return response;
            }
        }
        public async Task<JsonResponse> StoreAsync(HWMobileSensorIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity. In that case no update runs, and the response
            // still reports success with Data null.
            HWMobileSensor hwmobilesensor = model?.ToHWMobileSensor();
            var username = _currentContextService.GetCurrentUserName();
            if (hwmobilesensor != null)
            {
                // The audit fields are overwritten with the server's local time and the current
                // user name, so any values sent in the model are discarded. Both user fields
                // receive the same name.
                hwmobilesensor.LastUpdate = DateTime.Now;
                hwmobilesensor.LastUpdateUser = username;
                hwmobilesensor.LastUpdateLogOnUser = username;
                await _hWMobileSensorRepository.UpdateAsync(hwmobilesensor, cancellationToken, true);
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwmobilesensor?.HWMobileSensorID
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response reports success whether or not any row matched the ID. Repository
            // exceptions are not caught here.
            await _hWMobileSensorRepository.DeleteAsync(x => x.HWMobileSensorID == id, cancellationToken, true);
            JsonResponse response = new JsonResponse()
            {
                IsSuccess = true
            };
            return response;
        }
        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // ToListAsync returns an empty list rather than null when no rows match, so Data
                // then holds the mapping of an empty list.
                var queryrequest = await _hWMobileSensorRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
                var models = queryrequest?.ToHWMobileSensorIOModel();
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = true,
                    Data = models
                };
                return response;
            }
            catch (Exception ex)
            {
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GenericError,
                    Message = ex.Message
                };
                return response;
            }
        }
    }
}
