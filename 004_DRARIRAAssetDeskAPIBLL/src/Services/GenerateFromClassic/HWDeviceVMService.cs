/*
 * Provides paged, single-record and per-device reads of HWDeviceVM records, plus store and delete,
 * all through one injected repository. Entities are converted to IO models by extension methods,
 * and each result is wrapped in a JsonResponse. Only GetByIdAsync and GetListByAssetIdAsync catch
 * exceptions and turn them into error responses. The other methods let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Threading;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWDeviceVMService : IHWDeviceVMService, IScopedDependency
    {

        /// <summary>
        /// Every method in this class queries, updates or deletes through this one repository. It
        /// is set once by the constructor.
        /// </summary>
        private readonly IRepository<HWDeviceVM> _hWDeviceVMRepository;

        public HWDeviceVMService(IRepository<HWDeviceVM> hWDeviceVMRepository)
        {
            _hWDeviceVMRepository = hWDeviceVMRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The filter x => true selects every row. The count is taken before paging, so
            // TotalCount reports the full set, not the size of the page.
            var query = _hWDeviceVMRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // A pageSize of -1 turns paging off: every row is returned, PageIndex is reported as 0
            // and PageSize equals the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (
                    await query.ToListAsync()
                    ).ToHWDeviceVMIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Page indexes start at zero, and ordering by HWDeviceVMID keeps page boundaries
            // stable. For example, pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21
            // to 30 in ID order.
            var HWDeviceVMs = await query.OrderBy(x => x.HWDeviceVMID).Skip(pageSize * pageIndex)
                .Take(pageSize).ToListAsync();


            return new JsonResponse()
            {
                IsSuccess = true,
                Data = 
                HWDeviceVMs.ToHWDeviceVMIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // An unknown id is not an error here: FirstOrDefaultAsync yields null, and the
            // response succeeds with null Data.
            try
            {

                var hwdevicevm = await _hWDeviceVMRepository.GetAsync(x=> x.HWDeviceVMID == id, cancellationToken)
                    .FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = 
                    hwdevicevm?.ToHWDeviceVMIOModel()
                    
                };

            }
            catch (Exception ex)
            {
                // Any exception from the query becomes an ErrorUnknown response that carries the
                // exception message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorUnknown,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWDeviceVMIOModel model, CancellationToken cancellationToken)
        {
            // If the model is null, the entity is null and nothing is written. The response still
            // reports success, with null Data.
            var hwdevicevm = model?.ToHWDeviceVM();
            if (hwdevicevm != null)
            {
                // Sets local server time on every store and replaces any LastUpdate value the
                // caller supplied.
                hwdevicevm.LastUpdate = DateTime.Now;
                await _hWDeviceVMRepository.UpdateAsync(hwdevicevm, cancellationToken, true);
            }

            // Data holds the entity's HWDeviceVMID as it reads after the UpdateAsync call.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwdevicevm?.HWDeviceVMID
            };

        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes by predicate and reports success without checking whether any row matched.
            await _hWDeviceVMRepository.DeleteAsync(x => x.HWDeviceVMID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }  
        
        /// <summary>
        /// Collects every VM record whose DeviceID equals the given asset id. If none match, Data
        /// is an empty list. Failures become ErrorUnknown responses.
        /// </summary>
        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                var query = await _hWDeviceVMRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
                                                          .ToListAsync();

                List<HWDeviceVMIOModel>? result = query?.ToHWDeviceVMIOModel();


                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };

            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorUnknown,
                    Message = ex.Message
                };
            }
        }



    }
}
