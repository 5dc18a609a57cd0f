/*
 * Serves admin group member records as JsonResponse envelopes: a paged or full listing, a lookup
 * by ID, a save, a delete, and a per-device listing joined with the device table to pick up the
 * host name. Reads build a repository query, run it through Entity Framework and map entities to
 * the IO model with the ToSWOSAdminGroupMemberIOModel extension. Writes map the other way and
 * stamp the current user name from the context service before persisting. The ID lookup and the
 * per-device listing turn exceptions into a SYSTEM_ERROR response carrying the exception message,
 * while the listing, store and delete methods let exceptions reach the caller.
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
    public class SWOSAdminGroupMemberService : ISWOSAdminGroupMemberService
    ,IScopedDependency
    {
        private readonly IRepository<SWOSAdminGroupMember> _sWOSAdminGroupMemberRepository;
        /// <summary>
        /// Used only by GetListByAssetIdAsync, where it supplies the device host name.
        /// </summary>
        private readonly IRepository<Device> _deviceRepository;

        private readonly ICurrentContextService _currentContextService;
        public SWOSAdminGroupMemberService(IRepository<SWOSAdminGroupMember> sWOSAdminGroupMemberRepository,IRepository<Device> deviceRepository ,ICurrentContextService currentContextService)
        {
            _sWOSAdminGroupMemberRepository = sWOSAdminGroupMemberRepository;
            _deviceRepository = deviceRepository;
            _currentContextService = currentContextService;
        }
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The match-all filter builds a query over every row; nothing runs until Count or
            // ToListAsync below.
            var result = _sWOSAdminGroupMemberRepository.GetAsync(x => true, cancellationToken);
            // The count is taken on the unpaged query, so TotalCount always reports all rows
            // whatever page is asked for.
            var total = result.Count();
            // A page size of -1 returns the whole table with PageIndex 0 and PageSize set to the
            // row count, so 37 rows give PageSize 37 and TotalCount 37.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync(default)).ToSWOSAdminGroupMemberIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Ordering by ID keeps pages stable between calls; pageIndex is zero-based, so
            // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30, and an index
            // past the end yields an empty list with TotalCount still filled.
            var datas = await result.OrderBy(x => x.SWOSAdminGroupMemberID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(default);
            return new JsonResponse
            {
                IsSuccess = true,
                Data = datas.ToSWOSAdminGroupMemberIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row has this ID, FirstOrDefaultAsync gives null and the ?. passes that
                // on, so the caller gets a successful response with null Data.
                var data = (await _sWOSAdminGroupMemberRepository.GetAsync(x => x.SWOSAdminGroupMemberID == id, cancellationToken).FirstOrDefaultAsync(default))?.ToSWOSAdminGroupMemberIOModel();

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
        public async Task<JsonResponse> StoreAsync(SWOSAdminGroupMemberIOModel model, CancellationToken cancellationToken)
        {

            // A null model gives a null entity, in which case nothing is written and the response
            // is still a success with null Data.
            var swosadmingroupmember = model?.ToSWOSAdminGroupMember();
            string userId = _currentContextService.GetCurrentUserName();
            if (swosadmingroupmember != null)
            {
                // These audit values replace whatever the model carried; the time is local server
                // time and both user fields get the same name.
                swosadmingroupmember.LastUpdate = DateTime.Now;
                swosadmingroupmember.LastUpdateUser = userId;
                swosadmingroupmember.LastUpdateLogOnUser = userId;
                // Every store goes through UpdateAsync, with the ID taken from the incoming model.
                await _sWOSAdminGroupMemberRepository.UpdateAsync(swosadmingroupmember, cancellationToken, true);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = swosadmingroupmember?.SWOSAdminGroupMemberID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is a success once the delete call returns, with no check that a row
            // with this ID existed.
            await _sWOSAdminGroupMemberRepository.DeleteAsync(x => x.SWOSAdminGroupMemberID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // This inner join drops members whose DeviceID has no matching device row;
                // AssetName comes from the device HostName, and the projection runs in the query
                // so only these five fields are read.
                var result = _sWOSAdminGroupMemberRepository.GetQuery().Where(x=>x.DeviceID == assetid).Join(_deviceRepository.GetQuery(), au => au.DeviceID, a => a.DeviceID, (au, a) => new SWOSAdminGroupMemberIOModel
                {
                    DeviceID = a.DeviceID,
                    AdminGroupName = au.AdminGroupName,
                    AssetName = a.HostName,
                    MemberName = au.MemberName,
                    SWOSAdminGroupMemberID = au.SWOSAdminGroupMemberID
                });
                // The joined query executes here, inside the try, so database errors become a
                // SYSTEM_ERROR response.
                var data = await result.ToListAsync();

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
