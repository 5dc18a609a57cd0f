/*
 * Serves HWStorage records as JsonResponse results: a paged list, lookup by ID, all records for
 * one device, save and delete. Every method works through the single injected repository, and the
 * ToHWStorageIOModel and ToHWStorage extensions convert between entity and IO model. The methods
 * share no state beyond that repository and can be called in any order.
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
    public class HWStorageService : IHWStorageService, IScopedDependency
    {
        private readonly IRepository<HWStorage> _hWStorageRepository;
        public HWStorageService(IRepository<HWStorage> hWStorageRepository)
        {
            _hWStorageRepository = hWStorageRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The match-all predicate makes the query cover the whole table. It is counted here,
            // before any paging, so TotalCount always reports every row and not just the returned
            // page.
            var query = _hWStorageRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            List<HWStorage> entities;
            // A pageSize of -1 turns paging off. Every row is returned, PageIndex is reported as 0
            // and PageSize as the row count, so 37 rows give PageSize 37 and TotalCount 37.
            if (pageSize == -1)
            {
                return new JsonResponse<object> { IsSuccess = true, Data = (await query.ToListAsync()).ToHWStorageIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else entities = await query.OrderBy(x => x.HWStorageID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            // Paging is zero-based over rows ordered by HWStorageID. For example, pageIndex 2 with
            // pageSize 10 skips 20 rows and returns rows 21 to 30.
            return new JsonResponse<object> { IsSuccess = true, Data = entities.ToHWStorageIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID is not an error. FirstOrDefaultAsync yields null, so Data is null
                // while IsSuccess stays true. Only a thrown exception produces the EntityError
                // response carrying the exception message.
                var entity = await _hWStorageRepository.GetAsync(x => x.HWStorageID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse<object>() { IsSuccess = true, Data = entity?.ToHWStorageIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse<object>() { IsSuccess = false, ErrorCode = ErrorCodes.EntityError, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(HWStorageIOModel model, CancellationToken cancellationToken)
        {
            // A null model maps to null. Nothing is written, yet the response still reports
            // success with null Data.
            var hwstorage = model?.ToHWStorage();

            if (hwstorage != null)
                await _hWStorageRepository.UpdateAsync(hwstorage, cancellationToken);

            // Data carries the HWStorageID read from the mapped entity once UpdateAsync has
            // completed.
            return new JsonResponse<object> { IsSuccess = true, Data = hwstorage?.HWStorageID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported without checking whether any row matched the ID. Exceptions from
            // the repository are not caught here and reach the caller.
            await _hWStorageRepository.DeleteAsync(x => x.HWStorageID == id, cancellationToken);

            return new JsonResponse() { IsSuccess = true };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Collects every storage record whose DeviceID equals the asset ID. An asset with
                // no records therefore gives an empty result rather than an error.
                var result = (await _hWStorageRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
                .ToListAsync())?.ToHWStorageIOModel();

                return new JsonResponse<object>() { IsSuccess = true, Data = result };
            }
            catch (Exception e)
            {

                return new JsonResponse<object>() { IsSuccess = false, ErrorCode = ErrorCodes.EntityError, Message = e.Message };
            }
        }

    }
}
