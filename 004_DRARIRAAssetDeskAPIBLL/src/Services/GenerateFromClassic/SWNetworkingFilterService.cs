/*
 * Provides paged listing, lookup by ID, store and delete for SWNetworkingFilter rows over a single
 * injected repository, and returns each result as a JsonResponse. Rows leave as IO models through
 * ToSWNetworkingFilterIOModel, and incoming models become entities through ToSWNetworkingFilter.
 * Before writing, StoreAsync fills the audit fields from the current user name. Apart from its two
 * read-only injected fields the class holds no state, and its methods can be called in any order.
 * GetByIdAsync is the only method that catches exceptions; the rest let them propagate.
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
    /// Represents the SW Networking Filter Service.
    ///</summary>
    public class SWNetworkingFilterService : ISWNetworkingFilterService, IScopedDependency
    {
        /// <summary>
        /// This repository is the only data source and sink used by the class.
        /// </summary>
        private readonly IRepository<SWNetworkingFilter> _sWNetworkingFilterRepository;
        /// <summary>
        /// It is read only in StoreAsync, to get the name written into the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SWNetworkingFilterService"/> class.
        ///</summary>
        public SWNetworkingFilterService(
                IRepository<SWNetworkingFilter> sWNetworkingFilterRepository
                ,
        ICurrentContextService currentContextService)
        {
            _sWNetworkingFilterRepository = sWNetworkingFilterRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Gets list of SWNetworkingFilter.
        ///</summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _sWNetworkingFilterRepository
                .GetAsync(x => true, cancellationToken);

            // This counts the full unpaged set, so TotalCount stays the total row count whatever
            // page is requested.
            var total = result.Count();
            // A pageSize of -1 means "no paging": pageIndex is ignored, and with 12 rows the
            // response reports PageIndex 0, PageSize 12 and TotalCount 12.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToSWNetworkingFilterIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }


            // Sorting by ID keeps pages consistent between calls; pageIndex 1 with pageSize 25
            // skips 25 rows and returns rows 26 to 50.
            var list = result
                .OrderBy(x => x.SWNetworkingFilterID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize);

            var list2 = await list.ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = list2.ToSWNetworkingFilterIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        /// <summary>
        /// Gets a SWNetworkingFilter by id.
        ///</summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // No matching ID gives null here rather than an exception.
                var item = await _sWNetworkingFilterRepository
                .GetAsync(x => x.SWNetworkingFilterID == id, cancellationToken).FirstOrDefaultAsync();

                SWNetworkingFilterIOModel? result = null;
                if (item != null)
                    result = item.ToSWNetworkingFilterIOModel();

                // "Not found" is reported as success with null Data, not as a failure.
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Exceptions, including a cancellation exception, are reported as a failed
                // response with SystemException and the exception message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SystemException,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Store a SWNetworkingFilter.
        ///</summary>
        public async Task<JsonResponse> StoreAsync(SWNetworkingFilterIOModel model, CancellationToken cancellationToken)
        {
            // When model is null, item is null, nothing is written, and the method returns success
            // with null Data.
            var item = model?.ToSWNetworkingFilter();
            var currentUsername = _currentContextService.GetCurrentUserName();
            if (item != null)
            {
                // The server-side time and user replace any audit values carried by the model.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUsername;
                item.LastUpdateLogOnUser = currentUsername;
                // New and existing rows both go through UpdateAsync; there is no separate insert
                // call.
                await _sWNetworkingFilterRepository.UpdateAsync(item, cancellationToken, true);
            }

            // The returned ID is read from the entity after the write, or is null when no model
            // was supplied.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.SWNetworkingFilterID
            };

        }

        /// <summary>
        /// Delete a SWNetworkingFilter by id.
        ///</summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whenever DeleteAsync returns normally, regardless of whether a
            // row matched.
            await _sWNetworkingFilterRepository.DeleteAsync(x => x.SWNetworkingFilterID == id, cancellationToken, true);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
