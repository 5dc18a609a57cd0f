/*
 * Reads and writes HandoverCheckListToDeviceType records through an injected repository and
 * returns each result as a JsonResponse. Listing gives either one page ordered by the record ID or
 * every row, plus the total count. Lookup by ID returns the first match or null data. StoreAsync
 * first stamps the entity with the current time and the name supplied by the context service, then
 * passes it to the repository. DeleteAsync removes by ID through a predicate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HandoverCheckListToDeviceTypeService : IHandoverCheckListToDeviceTypeService, IScopedDependency
    {
        private readonly IRepository<HandoverCheckListToDeviceType> _handoverCheckListToDeviceTypeRepository;
        /// <summary>
        /// Supplies the user name that StoreAsync writes into the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        public HandoverCheckListToDeviceTypeService(IRepository<HandoverCheckListToDeviceType> handoverCheckListToDeviceTypeRepository, ICurrentContextService currentContextService)
        {
            _handoverCheckListToDeviceTypeRepository = handoverCheckListToDeviceTypeRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// pageIndex is zero-based, and pageSize -1 means every row. Query exceptions propagate to
        /// the caller uncaught.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var a = _handoverCheckListToDeviceTypeRepository.GetAsync(x => true, cancellationToken);
            // This count is a separate synchronous query over the unpaged set, so TotalCount stays
            // the same on every page.
            int total = a.Count();

            // The full list is returned unordered, and PageSize reports the row total.
            if (pageSize == -1) // for all
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await a.ToListAsync()).ToHandoverCheckListToDeviceTypeIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Example: pageIndex 0 with pageSize 25 skips nothing and returns the first 25 rows by
            // ID.
            var b = await a.OrderBy(x => x.HandoverCheckListToDeviceTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = b.ToHandoverCheckListToDeviceTypeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing record still gives a successful response whose Data is null.
                var handoverchecklisttodevicetype = await _handoverCheckListToDeviceTypeRepository.GetAsync(x => x.HandoverCheckListToDeviceTypeID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = handoverchecklisttodevicetype != null ? handoverchecklisttodevicetype.ToHandoverCheckListToDeviceTypeIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Failures, cancellation included, are turned into IsSuccess false carrying the
                // exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(HandoverCheckListToDeviceTypeIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity. In that case no write happens, and the response
            // still succeeds with null Data.
            var handoverchecklisttodevicetype = model?.ToHandoverCheckListToDeviceType();

            // The user name is fetched before the null check, so this call runs even when nothing
            // will be stored.
            var UserName = _currentContextService.GetCurrentUserName();
            if (handoverchecklisttodevicetype != null)
            {
                // DateTime.Now is local server time, not UTC, and overwrites any LastUpdate value
                // the model carried.
                handoverchecklisttodevicetype.LastUpdate = DateTime.Now;
                // The same user name goes into both user audit fields.
                handoverchecklisttodevicetype.LastUpdateUser = UserName;
                handoverchecklisttodevicetype.LastUpdateLogOnUser = UserName;
                await _handoverCheckListToDeviceTypeRepository.UpdateAsync(handoverchecklisttodevicetype, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = handoverchecklisttodevicetype?.HandoverCheckListToDeviceTypeID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The delete is awaited and success is returned. Any exception from the repository is
            // not caught here.
            await _handoverCheckListToDeviceTypeRepository.DeleteAsync(x => x.HandoverCheckListToDeviceTypeID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
