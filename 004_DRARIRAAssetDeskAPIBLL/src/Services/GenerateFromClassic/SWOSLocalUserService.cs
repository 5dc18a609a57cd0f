/*
 * Serves local user records as JsonResponse envelopes: a paged or full listing, a lookup by ID, a
 * save, a delete, and a listing for one device. Reads query the repository, run the query with
 * Entity Framework and map rows through the ToSWOSLocalUserIOModel extension, and writes stamp the
 * current user name before persisting. Unlike the admin group member service, the per-device
 * listing filters on DeviceID alone without reading the device table. The ID lookup and the
 * per-device listing turn exceptions into a SYSTEM_ERROR response, while the other methods let
 * them propagate.
 */
#nullable disable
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
    public class SWOSLocalUserService : ISWOSLocalUserService
    ,IScopedDependency
    {
        private readonly IRepository<SWOSLocalUser> _sWOSLocalUserRepository;
        private readonly ICurrentContextService _currentContextService;
        public SWOSLocalUserService(IRepository<SWOSLocalUser> sWOSLocalUserRepository ,ICurrentContextService currentContextService)
        {
            _sWOSLocalUserRepository = sWOSLocalUserRepository;
            _currentContextService = currentContextService;
        }
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The match-all query runs only when counted or listed below.
            var result = _sWOSLocalUserRepository.GetAsync(x => true, cancellationToken);
            // Counting before paging keeps TotalCount equal to the full row count.
            var total = result.Count();
            // A page size of -1 returns every row, with PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync(default)).ToSWOSLocalUserIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Zero-based paging over ID order: pageIndex 1 with pageSize 25 skips 25 rows and
            // returns rows 26 to 50.
            var datas = await result.OrderBy(x => x.SWOSLocalUserID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(default);
            return new JsonResponse
            {
                IsSuccess = true,
                Data = datas.ToSWOSLocalUserIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID yields a successful response with null Data, not an error.
                var data = (await _sWOSLocalUserRepository.GetAsync(x => x.SWOSLocalUserID == id, cancellationToken).FirstOrDefaultAsync(default))?.ToSWOSLocalUserIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SYSTEM_ERROR,
                    Message = ex.Message
                };
            }

        }
        public async Task<JsonResponse> StoreAsync(SWOSLocalUserIOModel model, CancellationToken cancellationToken)
        {

            // A null model means nothing is saved, yet the response is still a success with null
            // Data.
            var swoslocaluser = model?.ToSWOSLocalUser();
            string userId = _currentContextService.GetCurrentUserName();
            if (swoslocaluser != null)
            {
                // The audit fields are overwritten here with local time and the current user name.
                swoslocaluser.LastUpdate = DateTime.Now;
                swoslocaluser.LastUpdateUser = userId;
                swoslocaluser.LastUpdateLogOnUser = userId;
                // The store always calls UpdateAsync, using the ID carried by the model.
                await _sWOSLocalUserRepository.UpdateAsync(swoslocaluser, cancellationToken, true);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = swoslocaluser?.SWOSLocalUserID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // A success is reported once the call returns, whether or not a row with this ID
            // existed.
            await _sWOSLocalUserRepository.DeleteAsync(x => x.SWOSLocalUserID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Rows are matched on DeviceID alone, so users are listed even when no device row
                // exists, and a device without users gives an empty list.
                var data = (await _sWOSLocalUserRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync())?.ToSWOSLocalUserIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SYSTEM_ERROR,
                    Message = ex.Message
                };
            }
        }
    }
}
