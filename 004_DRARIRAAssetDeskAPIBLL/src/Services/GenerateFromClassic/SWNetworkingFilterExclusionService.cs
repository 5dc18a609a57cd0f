/*
 * Serves list, single-item, store and delete requests for SWNetworkingFilterExclusion rows through
 * one injected repository, and wraps each outcome in a JsonResponse. Entities are converted to IO
 * models with ToSWNetworkingFilterExclusionIOModel on the way out, and models are converted back
 * with ToSWNetworkingFilterExclusion on the way in. StoreAsync stamps the audit fields with the
 * user name from the current context service before it writes. The methods keep no state of their
 * own beyond the two read-only injected fields, and they need no call order between them. Only
 * GetByIdAsync turns exceptions into a failed response; the other methods let exceptions reach the
 * caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Represents the SW Networking Filter Exclusion Service.
    ///</summary>
    public class SWNetworkingFilterExclusionService : ISWNetworkingFilterExclusionService, IScopedDependency
    {
        /// <summary>
        /// Every read, write and delete in this class goes through this repository.
        /// </summary>
        private readonly IRepository<SWNetworkingFilterExclusion> _sWNetworkingFilterExclusionRepository;
        /// <summary>
        /// Only StoreAsync uses this, to get the user name it writes into the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SWNetworkingFilterExclusionService"/> class.
        ///</summary>
        public SWNetworkingFilterExclusionService(
                IRepository<SWNetworkingFilterExclusion> sWNetworkingFilterExclusionRepository
                ,
        ICurrentContextService currentContextService)
        {
            _sWNetworkingFilterExclusionRepository = sWNetworkingFilterExclusionRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Gets list of SWNetworkingFilterExclusion.
        ///</summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _sWNetworkingFilterExclusionRepository
                .GetAsync(x => true, cancellationToken);

            // The count is taken before paging, so TotalCount is the size of the whole set rather
            // than of the returned page.
            var total = result.Count();
            // A pageSize of -1 returns everything and ignores pageIndex; with 37 rows the response
            // reports PageIndex 0, PageSize 37 and TotalCount 37.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToSWNetworkingFilterExclusionIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }


            // Ordering by ID gives Skip and Take a fixed sequence; pageIndex 2 with pageSize 10
            // skips 20 rows and returns rows 21 to 30 by ID.
            var list = result
                .OrderBy(x => x.SWNetworkingFilterExclusionID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize);

            var list2 = await list.ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = list2.ToSWNetworkingFilterExclusionIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        /// <summary>
        /// Gets a SWNetworkingFilterExclusion by id.
        ///</summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync yields null when no row has this ID, and that is not treated
                // as an error.
                var item = await _sWNetworkingFilterExclusionRepository
                .GetAsync(x => x.SWNetworkingFilterExclusionID == id, cancellationToken).FirstOrDefaultAsync();

                SWNetworkingFilterExclusionIOModel? result = null;
                if (item != null)
                    result = item.ToSWNetworkingFilterExclusionIOModel();

                // A missing row still returns IsSuccess true with null Data, so callers must check
                // Data to detect "not found".
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, including a cancellation exception, becomes a
                // failed response with SystemException and the exception message instead of
                // propagating.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SystemException,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Store a SWNetworkingFilterExclusion.
        ///</summary>
        public async Task<JsonResponse> StoreAsync(SWNetworkingFilterExclusionIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves item null, which skips the write and still returns success with
            // null Data.
            var item = model?.ToSWNetworkingFilterExclusion();
            var currentUsername = _currentContextService.GetCurrentUserName();
            if (item != null)
            {
                // The audit fields are overwritten with server-side values, so any values that
                // came through the model are replaced; LastUpdate uses the server's local time.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUsername;
                item.LastUpdateLogOnUser = currentUsername;
                // There is no separate insert path; every non-null model is written through
                // UpdateAsync.
                await _sWNetworkingFilterExclusionRepository.UpdateAsync(item, cancellationToken, true);
            }

            // Data holds the entity's ID as read after UpdateAsync returns, or null when no model
            // was given.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.SWNetworkingFilterExclusionID
            };

        }

        /// <summary>
        /// Delete a SWNetworkingFilterExclusion by id.
        ///</summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response does not depend on how many rows matched; if DeleteAsync returns
            // normally, IsSuccess is true.
            await _sWNetworkingFilterExclusionRepository.DeleteAsync(x => x.SWNetworkingFilterExclusionID == id, cancellationToken, true);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
