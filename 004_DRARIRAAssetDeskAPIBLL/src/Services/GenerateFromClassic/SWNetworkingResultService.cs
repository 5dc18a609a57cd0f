/*
 * Handles paged listing, lookup by ID, store and delete of SWNetworkingResult rows through one
 * injected repository, and packages every outcome as a JsonResponse. Outgoing rows are mapped with
 * ToSWNetworkingResultIOModel, and incoming models are mapped back with ToSWNetworkingResult.
 * StoreAsync writes the current user name and the local time into the audit fields before saving.
 * The class shares no state between calls beyond its two read-only injected fields, and it imposes
 * no order on them. Exceptions are caught only in GetByIdAsync; the other methods pass them to the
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
    /// Represents the SW Networking Result Service.
    ///</summary>
    public class SWNetworkingResultService : ISWNetworkingResultService, IScopedDependency
    {
        /// <summary>
        /// All queries, writes and deletes in this class go through this repository.
        /// </summary>
        private readonly IRepository<SWNetworkingResult> _sWNetworkingResultRepository;
        /// <summary>
        /// Only StoreAsync uses this, to get the user name for the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SWNetworkingResultService"/> class.
        ///</summary>
        public SWNetworkingResultService(
                IRepository<SWNetworkingResult> sWNetworkingResultRepository
                ,
        ICurrentContextService currentContextService)
        {
            _sWNetworkingResultRepository = sWNetworkingResultRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Gets list of SWNetworkingResult.
        ///</summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _sWNetworkingResultRepository
                .GetAsync(x => true, cancellationToken);

            // The count covers the whole unpaged set, so TotalCount differs from the number of
            // items returned on a page.
            var total = result.Count();
            // -1 as pageSize returns all rows and ignores pageIndex; with 5 rows the response
            // reports PageIndex 0, PageSize 5 and TotalCount 5.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToSWNetworkingResultIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }


            // The ID order makes Skip and Take deterministic; pageIndex 0 with pageSize 10 returns
            // the ten lowest IDs.
            var list = result
                .OrderBy(x => x.SWNetworkingResultID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize);

            var list2 = await list.ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = list2.ToSWNetworkingResultIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        /// <summary>
        /// Gets a SWNetworkingResult by id.
        ///</summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // This yields null rather than throwing when no row has the given ID.
                var item = await _sWNetworkingResultRepository
                .GetAsync(x => x.SWNetworkingResultID == id, cancellationToken).FirstOrDefaultAsync();

                SWNetworkingResultIOModel? result = null;
                if (item != null)
                    result = item.ToSWNetworkingResultIOModel();

                // A missing row is a successful response whose Data is null.
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Lookup failures, including a cancellation exception, come back as IsSuccess
                // false with SystemException and the exception message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SystemException,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Store a SWNetworkingResult.
        ///</summary>
        public async Task<JsonResponse> StoreAsync(SWNetworkingResultIOModel model, CancellationToken cancellationToken)
        {
            // A null model produces a null item, so the write is skipped and success is returned
            // with null Data.
            var item = model?.ToSWNetworkingResult();
            var currentUsername = _currentContextService.GetCurrentUserName();
            if (item != null)
            {
                // These assignments replace any audit values present in the model with the local
                // server time and the current user.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUsername;
                item.LastUpdateLogOnUser = currentUsername;
                // Every non-null model is saved through UpdateAsync; no insert call exists here.
                await _sWNetworkingResultRepository.UpdateAsync(item, cancellationToken, true);
            }

            // Data is the entity's ID after the write, or null if no model was passed.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.SWNetworkingResultID
            };

        }

        /// <summary>
        /// Delete a SWNetworkingResult by id.
        ///</summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // IsSuccess is true whenever DeleteAsync returns normally, whether or not a row had
            // this ID.
            await _sWNetworkingResultRepository.DeleteAsync(x => x.SWNetworkingResultID == id, cancellationToken, true);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
