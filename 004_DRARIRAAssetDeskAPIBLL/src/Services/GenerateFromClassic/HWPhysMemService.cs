/*
 * Provides paged listing, read by id, listing by device, store and delete operations for
 * physical-memory records, and wraps each result in a JsonResponse. Every method works through the
 * one injected repository. Entities become IO models through ToHWPhysMemIOModel on the way out,
 * and IO models become entities through ToHWPhysMem on the way in. The read-by-id and by-device
 * methods turn exceptions into failed responses, while the other methods let exceptions reach the
 * caller.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.EntityFrameworkCore;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWPhysMemService: IHWPhysMemService, IScopedDependency
    {
        private readonly IRepository<HWPhysMem> _hWPhysMemRepository;
        public HWPhysMemService(IRepository<HWPhysMem> hWPhysMemRepository)
        {
            _hWPhysMemRepository = hWPhysMemRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The x => true filter selects every row, and the query runs only when Count or
            // ToListAsync is applied to it.
            var list = _hWPhysMemRepository.GetAsync(x => true, cancellationToken);

            // The count covers all rows and is taken before any paging, so TotalCount is the full
            // row count whichever page is requested.
            var total = list.Count();
            // A pageSize of -1 turns paging off: every row comes back in the query's own order,
            // and PageSize is set to the total so that one page holds everything.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await list.ToListAsync()).ToHWPhysMemIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by HWPhysMemID keeps pages consistent between calls, and pageIndex counts
            // from zero: pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30, and
            // an index past the end gives an empty page.
            var model = await list.OrderBy(x => x.HWPhysMemID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = model.ToHWPhysMemIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown id gives a null model, which still yields IsSuccess true with null
                // Data.
                var model = await _hWPhysMemRepository.GetAsync(x => x.HWPhysMemID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model?.ToHWPhysMemIOModel()
                };
            }
            catch (Exception ex)
            {
                // The failed response carries only the exception message, with the
                // ErrorCodes.ExceptionError code.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ExceptionError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWPhysMemIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves entity null, so nothing is written and the response still
            // reports success with null Data.
            var entity = model?.ToHWPhysMem();

            if (entity is not null)
            {
                // Data below is read from the entity after this call returns, so it shows
                // HWPhysMemID as the entity holds it once UpdateAsync completes.
                await _hWPhysMemRepository.UpdateAsync(entity, cancellationToken);
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity?.HWPhysMemID,
            };
        }


        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Rows are removed by a predicate on HWPhysMemID, and the response reports success
            // without saying whether any row matched.
            await _hWPhysMemRepository.DeleteAsync(x => x.HWPhysMemID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Matching DeviceID against the asset id collects every memory record that belongs
                // to that device.
                var model = await _hWPhysMemRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();

                var result = model?.ToHWPhysMemIOModel();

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
                    ErrorCode = ErrorCodes.ExceptionError,
                    Message = ex.Message
                };
            }
        }
    }
}
