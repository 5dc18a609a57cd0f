/*
 * Serves RoomType records through an injected generic repository and wraps every result in a
 * JsonResponse. It follows the same read, store and delete flow as the neighbouring services. On
 * store it also stamps audit fields with the current context's user name, and it offers an unpaged
 * projection for select boxes.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Service class for managing room types in the asset desk system.
/// Provides methods for retrieving, storing, and deleting room type information
/// including room type ID, description, and type name details.
/// </summary>
public class RoomTypeService : IRoomTypeService, IScopedDependency
{
    private readonly IRepository<RoomType> _roomTypeRepository;
    /// <summary>
    /// Supplies the user name that StoreAsync writes into the audit columns.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;

    public RoomTypeService(IRepository<RoomType> roomTypeRepository, ICurrentContextService currentContextService)
    {
        _roomTypeRepository = roomTypeRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var result = _roomTypeRepository.GetAsync(x => true, cancellationToken);
        // Counted before paging, so the total always covers all room types. With pageSize -1 every
        // row comes back unordered; otherwise pageIndex 1 and pageSize 25 skip 25 rows and take
        // the next 25, ordered by RoomTypeID.
        int total = result.Count();
        if (pageSize == -1)
        {
            var responseData = await result.ToListAsync();
            return new()
            {
                IsSuccess = true,
                Data = responseData.ToRoomTypeIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        var responseData2 = await result.OrderBy(x => x.RoomTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new()
        {
            IsSuccess = true,
            Data = responseData2.ToRoomTypeIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // No match yields success with null Data; exceptions are caught below and returned as
            // UnhandledException with their message.
            var roomType = await _roomTypeRepository.GetAsync(x => x.RoomTypeID == id, cancellationToken).FirstOrDefaultAsync();
            return new()
            {
                IsSuccess = true,
                Data = roomType != null  ? roomType.ToRoomTypeIOModel() : null
            };
        }
        catch (Exception ex)
        {

            return new()
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.UnhandledException,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(RoomTypeIOModel model, CancellationToken cancellationToken)
    {
        var roomType = model?.ToRoomType();
        // The user name is read even when the model is null, though it is then unused.
        var user = _currentContextService.GetCurrentUserName();
        if (roomType != null)
        {
            // Audit fields are overwritten on every store, whatever the incoming model held;
            // LastUpdate takes local server time from DateTime.Now.
            roomType.LastUpdate = DateTime.Now;
            roomType.LastUpdateUser = user;
            // The same context user name fills both LastUpdateUser and LastUpdateLogOnUser.
            roomType.LastUpdateLogOnUser = user;
            await _roomTypeRepository.UpdateAsync(roomType, cancellationToken);
        }

        // Success is returned even when nothing was written; Data is then null.
        return new()
        {
            IsSuccess = true,
            Data = roomType?.RoomTypeID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not a row with this ID existed.
        await _roomTypeRepository.DeleteAsync(x => x.RoomTypeID == id, cancellationToken);
        return new()
        {
            IsSuccess = true,
        };
    }

    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        // Projects straight from GetQuery with no filter, paging or ordering, and maps TypeName
        // and Description onto the select-list item's name and description fields.
        List<RoomTypeCategorySelectListItem> listOfRoomTypes = await _roomTypeRepository.GetQuery().Select(roomTypeCategory => new RoomTypeCategorySelectListItem()
        {
            RoomTypeID = roomTypeCategory.RoomTypeID,
            RoomType_Name = roomTypeCategory.TypeName,
            RoomType_Description = roomTypeCategory.Description
        }).ToListAsync();

        return new()
        {
            IsSuccess = true,
            Data = listOfRoomTypes
        };
    }
}
