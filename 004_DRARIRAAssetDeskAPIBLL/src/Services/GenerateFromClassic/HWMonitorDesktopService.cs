/*
 * Provides read, store and delete operations for HWMonitorDesktop records through the injected
 * repository, returning each outcome as a JsonResponse. GetAsync pages through the table ordered
 * by ID, or returns everything when pageSize is -1. GetByIdAsync and GetByAssetIdAsync each return
 * at most one mapped row. StoreAsync fills the audit columns from the current user before
 * updating, and DeleteAsync removes rows by ID. The repository and context service are assigned
 * once in the constructor and used by every method without a required order. Only the two
 * single-row lookups catch exceptions; the rest let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HWMonitorDesktopService : IHWMonitorDesktopService, IScopedDependency
    {
        private readonly IRepository<HWMonitorDesktop> _hWMonitorDesktopRepository;
        readonly ICurrentContextService _currentContextService;
        public HWMonitorDesktopService(IRepository<HWMonitorDesktop> hWMonitorDesktopRepository, ICurrentContextService currentContextService)
        {
            _hWMonitorDesktopRepository = hWMonitorDesktopRepository;
            _currentContextService = currentContextService;
        }
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The always-true filter selects the full table. Counting it first means TotalCount is
            // the table size regardless of which page is requested.
            var query = _hWMonitorDesktopRepository.GetAsync(x => true, cancellationToken);
            int total = query.Count();
            // The -1 branch skips ordering and paging. It reports PageIndex 0 and uses the row
            // count as PageSize, so the result reads as one page containing all rows.
            if (pageSize == -1) //Get All try catch escaped
            {
                var list = await query.ToListAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = list.ToHWMonitorDesktopIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }
            // Skip takes pageSize times pageIndex, so indexing starts at 0. For example, pageSize
            // 25 and pageIndex 1 skip 25 rows and return rows 26 to 50 in ID order.
            var data = await query.OrderBy(x => x.HWMonitorDesktopID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            JsonResponse response = new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToHWMonitorDesktopIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };

            
            return response;
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID leaves queryrequest null, which yields a successful response whose
                // Data is null rather than a failure.
                var queryrequest = await _hWMonitorDesktopRepository.GetAsync(x => x.HWMonitorDesktopID == id, cancellationToken).FirstOrDefaultAsync();
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = true,
                    Data = queryrequest?.ToHWMonitorDesktopIOModel()
                };
                return response;
            }
            catch (Exception ex)
            {
                // Exceptions are converted into IsSuccess false with the generic error code and
                // the exception's message instead of propagating.
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GenericError,
                    Message = ex.Message
                };
                return response;
            }
        }
        public async Task<JsonResponse> StoreAsync(HWMonitorDesktopIOModel model, CancellationToken cancellationToken)
        {
            // Without a model there is no entity to store. The update is skipped, yet the method
            // still returns IsSuccess true with null Data.
            HWMonitorDesktop hwmonitordesktop = model?.ToHWMonitorDesktop();
            var username = _currentContextService.GetCurrentUserName();
            if (hwmonitordesktop != null)
            {
                // These assignments replace whatever the client sent: LastUpdate takes local
                // server time, and both user columns take the same current user name.
                hwmonitordesktop.LastUpdate = DateTime.Now;
                hwmonitordesktop.LastUpdateUser = username;
                hwmonitordesktop.LastUpdateLogOnUser = username;
                await _hWMonitorDesktopRepository.UpdateAsync(hwmonitordesktop, cancellationToken, true);
            }

            // Data returns the entity's HWMonitorDesktopID as read after the update call, or null
            // when nothing was stored.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = hwmonitordesktop?.HWMonitorDesktopID
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned even if no row has this ID. Any repository failure escapes
            // uncaught.
            await _hWMonitorDesktopRepository.DeleteAsync(x => x.HWMonitorDesktopID == id, cancellationToken, true);
            JsonResponse response = new JsonResponse()
            {
                IsSuccess = true
            };
            return response;
        }
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Unlike the sensor service's list lookup, this returns only the first row whose
                // DeviceID matches. No ordering is applied, so when several rows match, the row
                // returned depends on the database. A missing match leaves Data null with
                // IsSuccess true.
                var queryrequest = await _hWMonitorDesktopRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                var model = queryrequest?.ToHWMonitorDesktopIOModel();
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model
                };
                return response;
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the mapping is reported as a failed envelope
                // with the generic error code and the exception's message.
                JsonResponse response = new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GenericError,
                    Message = ex.Message
                };
                return response;
            }
        }
    }
}
