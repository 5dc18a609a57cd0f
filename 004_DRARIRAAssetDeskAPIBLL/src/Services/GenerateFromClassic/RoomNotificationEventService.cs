/*
 * Provides list, lookup, store and delete operations for RoomNotificationEvent rows, plus a lookup
 * by device, using a repository and a current-context service. The context service supplies the
 * user name that StoreAsync writes into the entity's two last-update user fields before passing it
 * to the repository's UpdateAsync. Responses are JsonResponse objects carrying mapped
 * RoomNotificationEventIOModel data.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class RoomNotificationEventService : IRoomNotificationEventService, IScopedDependency
{
    private readonly IRepository<RoomNotificationEvent> _roomNotificationEventRepository;
    private readonly ICurrentContextService _currentContextService;
    public RoomNotificationEventService(IRepository<RoomNotificationEvent> roomNotificationEventRepository, ICurrentContextService currentContextService)
    {
        _roomNotificationEventRepository = roomNotificationEventRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _roomNotificationEventRepository.GetAsync(x => true, cancellationToken);
        // TotalCount covers every row, since the count runs on the unfiltered query before Skip
        // and Take.
        var total = query.Count();
        // With pageSize -1 all rows are returned in one response, unsorted, with PageSize set to
        // the total.
        if (pageSize == -1)
        {
            return new JsonResponse {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToRoomNotificationEventIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total, };
        }

        // Ordering by ID fixes page contents; pageIndex 0 with pageSize 25 returns the first 25
        // IDs.
        var model = await query.OrderBy(x => x.RoomNotificationEventID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse {
            IsSuccess = true,
            Data = model.ToRoomNotificationEventIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total };
    }

    /// <summary>
    /// No match gives IsSuccess true with null Data; exceptions are caught and turned into the
    /// Exception error code with the exception message.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var data = await _roomNotificationEventRepository.GetAsync(x => x.RoomNotificationEventID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = data?.ToRoomNotificationEventIOModel() };
        }
        catch (Exception e)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.Exception, Message = e.Message };
        }
    }

    public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
    {
        try
        {
            // The asset ID is compared to DeviceID and only the first matching event is returned;
            // no ordering is applied, so with several events for one device this code does not fix
            // which one comes back.
            var data = await _roomNotificationEventRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = data?.ToRoomNotificationEventIOModel() };
        }
        catch (Exception e)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.Exception, Message = e.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(RoomNotificationEventIOModel model, CancellationToken cancellationToken)
    {
        var roomnotificationevent = model?.ToRoomNotificationEvent();
        // The user name is read before the null check, so it is requested even when the model is
        // null.
        var user = _currentContextService.GetCurrentUserName();
        if (roomnotificationevent != null)
        {
            // Both user fields get the same name from the current context, replacing whatever the
            // mapped model carried.
            roomnotificationevent.LastUpdateUser = user;
            roomnotificationevent.LastUpdateLogOnUser = user;

            await _roomNotificationEventRepository.UpdateAsync(roomnotificationevent, cancellationToken, true);
        }

        // Data holds the entity's ID as read after the update call, or null when no model was
        // given.
        return new JsonResponse { IsSuccess = true, Data = roomnotificationevent?.RoomNotificationEventID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _roomNotificationEventRepository.DeleteAsync(x => x.RoomNotificationEventID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
