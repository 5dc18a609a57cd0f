/*
 * Serves NWConnection records through five operations: a paged list, a lookup by ID, an upsert, a
 * delete by ID and a list filtered by device. Each operation goes through one injected repository
 * and wraps its outcome in a JsonResponse. Entities read from the repository are mapped to IO
 * models with ToNWConnectionIOModel before they are returned, and incoming IO models are mapped
 * back with ToNWConnection before they are written. The two lookup methods catch exceptions and
 * turn them into SystemError responses; the paged list, store and delete methods have no catch
 * block. No state is shared between calls apart from the repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class NWConnectionService : INWConnectionService, IScopedDependency
    {
        /// <summary>
        /// Every method issues its query or write through this single repository.
        /// </summary>
        private readonly IRepository<NWConnection> _nWConnectionRepository;

        public NWConnectionService(IRepository<NWConnection> nWConnectionRepository)
        {
            _nWConnectionRepository = nWConnectionRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The predicate matches every row, so the count below covers the whole table and not
            // just one page.
            var items = _nWConnectionRepository.GetAsync(x => true, cancellationToken);
            var totalCount = items.Count();

            // A page size of -1 turns paging off and returns every row; for example, 37 rows
            // produce PageIndex 0, PageSize 37 and TotalCount 37.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToNWConnectionIOModel(),
                    PageIndex = 0,
                    PageSize = totalCount,
                    TotalCount = totalCount
                };
            }

            // Ordering by ID gives Skip and Take a fixed sequence, so separate page requests
            // neither overlap nor miss rows; for example, pageIndex 2 with pageSize 10 skips 20
            // rows and returns rows 21 to 30.
            var nWConnections = await items.OrderBy(x => x.NWConnectionID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = nWConnections.ToNWConnectionIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = totalCount
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var nWConnection = await _nWConnectionRepository.GetAsync(
                    x => x.NWConnectionID == id, cancellationToken).FirstOrDefaultAsync();

                // When no row has that ID, FirstOrDefaultAsync yields null, so Data is null while
                // IsSuccess stays true; callers recognise "not found" by the null Data.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = nWConnection?.ToNWConnectionIOModel(),
                };
            }
            catch (Exception ex)
            {
                // Any failure in the query or the mapping becomes a SystemError response that
                // carries only the exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SystemError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(NWConnectionIOModel model, CancellationToken cancellationToken)
        {
            var nWConnection = model?.ToNWConnection();
            // A null model produces a null entity, so nothing is written, yet the response below
            // still reports success with null Data.
            if (nWConnection != null)
            {
                await _nWConnectionRepository.UpdateAsync(nWConnection, cancellationToken, saveNow: true);
            }

            // Data holds the ID the entity has after the update call, or null when nothing was
            // stored.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = nWConnection?.NWConnectionID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The delete is filtered by ID and saved at once; the response is built without
            // checking how many rows matched, so a missing ID still reports success.
            await _nWConnectionRepository.DeleteAsync(x => x.NWConnectionID == id, cancellationToken,
                saveNow: true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// Get By AssetId
        /// </summary>
        /// <param name="assetid">Asset Id</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns>A task that represents the asynchronous operation.
        /// The task result contains a JsonResponse with the operation status.</returns>
        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Rows are selected by DeviceID, so the asset ID is compared with the device
                // column; when nothing matches, the result is an empty list rather than an error.
                var datalist = await _nWConnectionRepository.GetAsync(
                    x => x.DeviceID == assetid, cancellationToken).ToListAsync();

                var model = datalist?.ToNWConnectionIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = model,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SystemError,
                    Message = ex.Message
                };
            }
        }
    }
}
