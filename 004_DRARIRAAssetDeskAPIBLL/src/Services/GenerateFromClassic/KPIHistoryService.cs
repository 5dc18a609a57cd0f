/*
 * Provides paged listing, single lookups, per-asset lookups, store and delete for KPIHistory
 * records through one injected repository, which is the only state the service holds. Entities are
 * mapped to IO models before they are returned, and every result is wrapped in a JsonResponse. The
 * lookups by id and by asset catch exceptions and return a failed response with ErrorCodes.Custom
 * and the exception message. GetAsync, StoreAsync and DeleteAsync have no catch, so their
 * exceptions reach the caller. Asset lookups match the asset id against DeviceID.
 */
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class KPIHistoryService : IKPIHistoryService, IScopedDependency
    {
        private readonly IRepository<KPIHistory> _kPIHistoryRepository;

        public KPIHistoryService(IRepository<KPIHistory> kPIHistoryRepository)
        {
            _kPIHistoryRepository = kPIHistoryRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var order = _kPIHistoryRepository.GetAsync(x => true, cancellationToken);
            // The count covers the whole unfiltered set, so TotalCount describes every record, not
            // just the page returned.
            var total = order.Count();

            // A pageSize of -1 returns every record, unordered, in one response. PageIndex is
            // forced to 0 and PageSize is set to the total so the paging fields still describe the
            // result.
            if (pageSize == -1) //GetAll
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await order.ToListAsync()).ToKPIHistoryIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Pages are zero-based and ordered by KPIHistoryID, so each page is a fixed slice. For
            // example, pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var query = await order
                .OrderBy(x => x.KPIHistoryID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = query.ToKPIHistoryIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {

                // An unknown id is not an error here: FirstOrDefaultAsync yields null, and the
                // response succeeds with null Data.
                var kpiHistory =  await _kPIHistoryRepository.GetAsync(x=> x.KPIHistoryID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = kpiHistory?.ToKPIHistoryIOModel()
                };
            }
            catch (Exception e)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Custom,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {

                // Only one record comes back even if several share this DeviceID, and no ordering
                // is applied. GetListByAssetIdAsync returns all of them.
                var kpiHistory = await _kPIHistoryRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = kpiHistory?.ToKPIHistoryIOModel()
                };
            }
            catch (Exception e)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Custom,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(KPIHistoryIOModel model, CancellationToken cancellationToken)
        {
            // A null model maps to null, so the repository is not called and the response still
            // reports success with null Data.
            var kpihistory = model?.ToKPIHistory();

            if (kpihistory != null)
                await _kPIHistoryRepository.UpdateAsync(kpihistory, cancellationToken, true);

            // Data is read from the entity after UpdateAsync has run, so it holds whatever
            // KPIHistoryID the entity carries once that call returns.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = kpihistory?.KPIHistoryID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletion uses a predicate on the id. Success is reported whenever the repository
            // call returns.
            await _kPIHistoryRepository.DeleteAsync(x => x.KPIHistoryID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {

                // Returns every record whose DeviceID matches the asset id, mapped as a list. An
                // asset with no records still produces a successful response.
                var model = (await _kPIHistoryRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync())?.ToKPIHistoryIOModel();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model
                };
            }
            catch (Exception e)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Custom,
                    Message = e.Message
                };
            }
        }
    }
}
