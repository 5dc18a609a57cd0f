/*
 * Serves NWShare records through five operations: a paged list, a lookup by ID, an upsert, a
 * delete by ID and a list filtered by device. Each operation reads or writes through one injected
 * repository and returns a JsonResponse. Results are converted to IO models with ToNWShareIOModel,
 * and incoming IO models are converted back with ToNWShare before they are persisted. Only the two
 * lookup methods catch exceptions and report them as SystemError responses. The repository is the
 * only state the methods share.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class NWShareService : INWShareService, IScopedDependency
    {
        /// <summary>
        /// Every query and write in this class goes through this repository.
        /// </summary>
        private readonly IRepository<NWShare> _nWShareRepository;

        public NWShareService(IRepository<NWShare> nWShareRepository)
        {
            _nWShareRepository = nWShareRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var items = _nWShareRepository.GetAsync(x => true, cancellationToken);
            // The count is taken over the unfiltered query, so TotalCount is the full number of
            // shares whatever page is requested.
            var totalCount = items.Count();

            // A page size of -1 returns everything in a single response whose PageSize equals the
            // total; for example, 12 shares give PageIndex 0 and PageSize 12.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToNWShareIOModel(),
                    PageIndex = 0,
                    PageSize = totalCount,
                    TotalCount = totalCount
                };
            }

            // Sorting by NWShareID keeps page contents stable across requests; for example,
            // pageIndex 0 with pageSize 25 returns the 25 lowest IDs.
            var nWShares = await items.OrderBy(x => x.NWShareID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = nWShares.ToNWShareIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = totalCount
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var nWShare = await _nWShareRepository.GetAsync(
                    x => x.NWShareID == id, cancellationToken).FirstOrDefaultAsync();

                // A missing ID gives null from FirstOrDefaultAsync, so the response succeeds with
                // null Data instead of reporting an error.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = nWShare?.ToNWShareIOModel(),
                };
            }
            catch (Exception ex)
            {
                // Exceptions from the query or mapping are reduced to a SystemError code and the
                // exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SystemError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(NWShareIOModel model, CancellationToken cancellationToken)
        {
            var nWShare = model?.ToNWShare();
            // The write happens only when the model is non-null; a null model skips persistence
            // but still returns IsSuccess true.
            if (nWShare != null)
            {
                await _nWShareRepository.UpdateAsync(nWShare, cancellationToken, saveNow: true);
            }

            // The returned ID is read from the entity after UpdateAsync, or is null when no model
            // was given.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = nWShare?.NWShareID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Removes the rows matching the ID and saves immediately; success is reported without
            // any check of the delete's result.
            await _nWShareRepository.DeleteAsync(x => x.NWShareID == id, cancellationToken,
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
                // The filter compares DeviceID with the asset ID; an asset with no shares yields
                // an empty list inside a successful response.
                var datalist = await _nWShareRepository.GetAsync(
                    x => x.DeviceID == assetid, cancellationToken).ToListAsync();

                var model = datalist?.ToNWShareIOModel();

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
