/*
 * Reads, saves and deletes TPM hardware records through one injected repository, wrapping each
 * result in a JsonResponse. Entities become IO models through ToHWTPMIOModel, and IO models become
 * entities through ToHWTPM. Only the two lookup methods catch exceptions, turning them into
 * SYSTEM_ERROR responses; the others let exceptions reach the caller.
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
    public class HWTPMService : IHWTPMService, IScopedDependency
    {
        private readonly IRepository<HWTPM> _hWTPMRepository;
        public HWTPMService(IRepository<HWTPM> hWTPMRepository)
        {
            _hWTPMRepository = hWTPMRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Every row matches, and the query is counted before paging, so TotalCount is the full
            // number of records rather than the page size.
            var result = _hWTPMRepository.GetAsync(x => true, cancellationToken);
            int total = result.Count();
            // A page size of -1 turns paging off: every row is returned, with PageIndex 0 and
            // PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await result.ToListAsync()).ToHWTPMIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            // Pages are zero-based and ordered by HWTPMID, so pageIndex 2 with pageSize 10 skips
            // 20 rows and returns rows 21 to 30.
            var entities = await result.OrderBy(x => x.HWTPMID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = entities.ToHWTPMIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing id still gives IsSuccess true with null Data, so callers detect a miss
                // by checking Data.
                var hWTPM = (await _hWTPMRepository.GetAsync(x => x.HWTPMID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken));
                return new JsonResponse 
                { 
                    IsSuccess = true,
                    Data = hWTPM != null ? hWTPM.ToHWTPMIOModel() : null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SYSTEM_ERROR, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWTPMIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a success response with null Data and no repository call.
            var hWTPM = model?.ToHWTPM();
            if (hWTPM != null)
            {
                // Local server time overwrites any LastUpdate carried over from the model.
                hWTPM.LastUpdate = DateTime.Now;
                await _hWTPMRepository.UpdateAsync(hWTPM, cancellationToken);
            }
            return new JsonResponse { IsSuccess = true, Data = hWTPM?.HWTPMID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported without checking whether any row had this id.
            await _hWTPMRepository.DeleteAsync(x => x.HWTPMID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Takes the first TPM record for the device, and Data is null when the device has
                // none.
                var TPM =  (await _hWTPMRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync(cancellationToken));
                var result = TPM == null ? null : TPM.ToHWTPMIOModel();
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
