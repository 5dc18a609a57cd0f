/*
 * Handles listing, lookup, storing and deleting RoomNotification rows through a repository,
 * converting to and from RoomNotificationIOModel and returning JsonResponse objects. Before
 * storing, it stamps the entity with the current local time and the current user name taken from
 * the context service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class RoomNotificationService : IRoomNotificationService, IScopedDependency
{
    private readonly IRepository<RoomNotification> _roomNotificationRepository;
    private readonly ICurrentContextService _currentContextService;
    public RoomNotificationService(IRepository<RoomNotification> roomNotificationRepository, ICurrentContextService currentContextService)
    {
        _roomNotificationRepository = roomNotificationRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _roomNotificationRepository.GetAsync(x => true, cancellationToken);
        // The total counts all rows before paging is applied.
        var total = query.Count();
        // A pageSize of -1 returns every row unsorted, reporting PageIndex 0 and PageSize equal to
        // the total.
        if (pageSize == -1)
        {
            return new JsonResponse {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToRoomNotificationIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total, };
        }

        // With pageIndex 1 and pageSize 50, rows 51 to 100 in ID order are returned.
        var model = await query.OrderBy(x => x.RoomNotificationID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse {
            IsSuccess = true,
            Data = model.ToRoomNotificationIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // A missing ID gives success with null Data; only exceptions set IsSuccess false.
            var data = await _roomNotificationRepository.GetAsync(x => x.RoomNotificationID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = data?.ToRoomNotificationIOModel() };
        }
        catch (Exception e)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.Exception, Message = e.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(RoomNotificationIOModel model, CancellationToken cancellationToken)
    {
        var roomnotification = model?.ToRoomNotification();
        var user = _currentContextService.GetCurrentUserName();
        if (roomnotification != null)
        {
            // DateTime.Now records server local time, not UTC.
            roomnotification.LastUpdate = DateTime.Now;
            roomnotification.LastUpdateUser = user;
            roomnotification.LastUpdateLogOnUser = user;

            // A null model never reaches this call, and the response below still reports success
            // with null Data.
            await _roomNotificationRepository.UpdateAsync(roomnotification, cancellationToken, true);
        }

        return new JsonResponse { IsSuccess = true, Data = roomnotification?.RoomNotificationID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The response carries no result from the repository call; IsSuccess is set to true once
        // the call returns.
        await _roomNotificationRepository.DeleteAsync(x => x.RoomNotificationID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
