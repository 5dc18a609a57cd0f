/*
 * Provides paged, single-record and per-device reads of HWHistorie records, plus store and delete,
 * all through one injected repository. Entities are converted to IO models by extension methods
 * and returned inside JsonResponse objects. Store passes the converted entity to the repository
 * without setting any field on it. Only the by-id and by-device reads catch exceptions.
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
    public class HWHistorieService : IHWHistorieService , IScopedDependency
    {

        /// <summary>
        /// The only data access this class uses; it is assigned once by the constructor.
        /// </summary>
        private readonly IRepository<HWHistorie> _hWHistorieRepository;

        public HWHistorieService(IRepository<HWHistorie> hWHistorieRepository)
        {
            _hWHistorieRepository = hWHistorieRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Everything is counted before any paging, so TotalCount always describes the whole
            // table rather than the page.
            var query = _hWHistorieRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // Passing -1 as pageSize returns every row at once, with PageIndex 0 and PageSize set
            // to the row count.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (
                    await query.ToListAsync()
                    ).ToHWHistorieIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Paging is zero-based and sorted by HWHistorieID. With pageIndex 1 and pageSize 25,
            // rows 26 to 50 come back.
            var hwhistories = await query.OrderBy(x => x.HWHistorieID).Skip(pageSize * pageIndex)
                .Take(pageSize).ToListAsync();


            return new JsonResponse()
            {
                IsSuccess = true,
                Data = 
                hwhistories.ToHWHistorieIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {

                // If no row matches, the result is null. The response still succeeds, with Data
                // left null.
                var hwhistorie = await _hWHistorieRepository.GetAsync(x=> x.HWHistorieID == id, cancellationToken)
                    .FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = 
                    hwhistorie?.ToHWHistorieIOModel()
                    
                };

            }
            catch (Exception ex)
            {
                // Exceptions are reported as ErrorUnknown, with the exception's message passed
                // through.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorUnknown,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWHistorieIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write entirely, yet the method still answers with success and
            // null Data.
            var hwhistorie = model?.ToHWHistorie();
            if (hwhistorie != null)
            {
                // The converted entity goes to the repository as is, with no timestamp or other
                // field added here.
                await _hWHistorieRepository.UpdateAsync(hwhistorie, cancellationToken, true);
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwhistorie?.HWHistorieID
            };

        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned whether or not any row had the given id. Exceptions from the
            // repository reach the caller.
            await _hWHistorieRepository.DeleteAsync(x => x.HWHistorieID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }  
        
        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Loads every history row whose DeviceID matches assetid. An asset with no history
                // gives an empty list, not an error.
                var query = await _hWHistorieRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
                                                          .ToListAsync();

                List<HWHistorieIOModel>? result = query?.ToHWHistorieIOModel();


                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };

            }
            catch (Exception ex)
            {
                // Any failure while loading or converting the list is returned as an ErrorUnknown
                // response with the exception message.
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
