/*
 * Manages rooms: it lists them page by page, reads one by id, stores them with a check for
 * duplicate names, deletes them through a stored procedure, and returns per-user reports and
 * select lists built from another stored procedure. Each method works through its injected
 * repositories and returns a JsonResponse. Most methods turn exceptions into a failed response.
 * The current context service supplies the user name stamped on stored rooms and the user id
 * passed to the report procedures. When a room is stored, the room row is written first, then its
 * tree node is renamed, and a move is recorded only after both.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using DRARIRA.ActiveDirectory;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.License;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class RoomService : IRoomService, IScopedDependency
{
    private readonly IRepository<Model.Entities.GenerateFromClassic.Room> _roomRepository;
    private readonly IRepository<Model.Entities.GenerateFromClassic.Location> _locationRepository;
    private readonly IRepository<Model.Entities.GenerateFromClassic.Building> _buildingRepository;
    private readonly IRepository<Model.Entities.GenerateFromClassic.Floor> _floorRepository;
    private readonly IRepository<Model.Entities.GenerateFromClassic.CompStock> _compStockRepository;
    /// <summary>
    /// LogGroup rows act as tree nodes; a room's node is the one whose RefType is the Room tree
    /// node type and whose RefID is the RoomID.
    /// </summary>
    private readonly IRepository<Model.Entities.GenerateFromClassic.LogGroup> _treeNodeRepository;
    private readonly IRepository<Model.Entities.GenerateFromClassic.UserRoleToLogGroup> _userRoleToTreeNodeRepository;
    private readonly IRepository<Model.Entities.GenerateFromClassic.UserDefInfosRoom> _userDefInfosRoomRepository;
    private readonly IRepository<Model.Entities.GenerateFromClassic.UserDefInfosSetting> _userDefInfosSettingRepository;

    private readonly ICurrentContextService _currentContextService;
    public RoomService(   
        IRepository<Model.Entities.GenerateFromClassic.Room> roomRepository
        , IRepository<Model.Entities.GenerateFromClassic.Location> locationRepository
        , IRepository<Model.Entities.GenerateFromClassic.Building> buildingRepository
        , IRepository<Model.Entities.GenerateFromClassic.Floor> floorRepository
        , IRepository<Model.Entities.GenerateFromClassic.CompStock> compStockRepository
        , IRepository<Model.Entities.GenerateFromClassic.UserRoleToLogGroup> userRoleToTreeNodeRepository
        , IRepository<Model.Entities.GenerateFromClassic.UserDefInfosRoom> userDefInfosRoomRepository
        , IRepository<Model.Entities.GenerateFromClassic.UserDefInfosSetting> userDefInfosSettingRepository
        , IRepository<Model.Entities.GenerateFromClassic.LogGroup> treeNodeRepository

        , ICurrentContextService currentContextService)
    {
        _roomRepository = roomRepository;
        _userRoleToTreeNodeRepository = userRoleToTreeNodeRepository;
        _locationRepository = locationRepository;
        _buildingRepository = buildingRepository;
        _floorRepository = floorRepository;
        _compStockRepository = compStockRepository;

        _treeNodeRepository = treeNodeRepository;
        _userDefInfosRoomRepository = userDefInfosRoomRepository;
        _userDefInfosSettingRepository = userDefInfosSettingRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The query is built once and reused, so the total below counts every room before any
        // paging is applied.
        var itemsQuery = _roomRepository.GetAsync(x => true, cancellationToken);

        var total = itemsQuery.Count();

        // A page size of -1 returns every room in query order, with no ordering or paging;
        // PageSize is reported as the total and PageIndex as 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await itemsQuery.ToListAsync()).ToRoomIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Ordering by RoomID keeps pages stable between calls; for example, pageIndex 2 with
        // pageSize 10 skips 20 rooms and takes the next 10, the 21st to 30th by id.
        var items = await itemsQuery.OrderBy(x => x.RoomID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = items?.ToRoomIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // When no room has this id, the item is null and the response still succeeds, with
            // null Data.
            var item = await (_roomRepository.GetAsync(x => x.RoomID == id, cancellationToken)).FirstOrDefaultAsync(cancellationToken);

            var ioModel = item?.ToRoomIOModel();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = ioModel
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.GetByIdAsync_Exception,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(RoomIOModel model, CancellationToken cancellationToken)
    {
        // A room counts as a duplicate when another room has the same name on the same floor,
        // building and location. With RoomID 0, for a new room, any such room matches. Otherwise
        // the room itself is excluded, so saving room 5 under its current name does not clash with
        // itself.
        var exist = await _roomRepository.GetAsync(x =>
                x.RoomName == model.RoomName
                && x.FloorID == model.FloorID
                && x.BuildingID == model.BuildingID
                && x.LocationID == model.LocationID
                && (model.RoomID == 0 || x.RoomID != model.RoomID)
            , cancellationToken
        ).AnyAsync(cancellationToken);

        if (!exist)
        {
            var room = model?.ToRoom();
            if (room != null)
            {
                var userName = _currentContextService.GetCurrentUserName();
                // DateTime.Now gives local server time; the same user name goes into both user
                // fields.
                room.LastUpdate = DateTime.Now;
                room.LastUpdateUser = userName;
                room.LastUpdateLogOnUser = userName;

                // This check must run before UpdateAsync, because once the new location, building
                // and floor are saved, the stored row equals the room and the query finds nothing.
                // When no stored row has this RoomID, moved stays false.
                bool moved = await _roomRepository.GetAsync(x => x.RoomID == room.RoomID && (x.LocationID != room.LocationID || x.BuildingID != room.BuildingID || x.FloorID != room.FloorID), cancellationToken).AnyAsync(cancellationToken);
                await _roomRepository.UpdateAsync(room, cancellationToken, true);
                // Its tree node shows the room's name, as the tree's generation names it.
                await _treeNodeRepository.UpdateAsync(x => x.RefType == (int)TreeNodeType.Room && x.RefID == room.RoomID, x => new Model.Entities.GenerateFromClassic.LogGroup { GroupName = room.RoomName }, cancellationToken);

                // A stored room that changed its location, building or floor carries its tree node
                // and devices along, with the reason if one is given.
                if (moved)
                {
                    // The procedure gets the room's node type and id and the reason from
                    // StoreMovementReason, which may be null when no reason is given.
                    var parameters = new List<SqlParameter>()
                    {
                        new("@ConnectedNodeType", (int)TreeNodeType.Room),
                        new("@ConnectedNodeID", room.RoomID),
                        new("@Description", model.StoreMovementReason)
                    };

                    await _roomRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterDataUpdateLogGroupHistoryDescr", parameters.ToArray());
                }
            }

            // Data carries the RoomID of the room after UpdateAsync, or null when the model
            // produced no room.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = room?.RoomID
            };
        }

        // A duplicate returns a failure with no Data, and nothing is written.
        return new JsonResponse()
        {
            IsSuccess = false,
            ErrorCode = ErrorCodes.StoreAsync_ExistRecordWithSameValues,
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _roomRepository.GetAsync(x => x.RoomID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            
            
            // Only rooms whose SystemEntry is exactly false go on to deletion. A missing room, a
            // null flag or a system entry falls through to the RoomIsNotEmpty failure at the end.
            if (item?.SystemEntry?.Equals(false) == true)
            {
                // Any CompStock row still pointing at this room blocks the deletion before the
                // procedure is called.
                var existCompStock = await _compStockRepository.GetAsync(x => x.RoomID == id, cancellationToken).AnyAsync(cancellationToken);
                if (!existCompStock)
                {
                    // The procedure is asked to select a result on finishing, which the check
                    // below reads.
                    var parameters = new List<SqlParameter>
                    {
                        new("@RefType", (int)TreeNodeType.Room),
                        new("@RefID", id),
                        new("@SelectSuccessOnFinished", true)
                    };
                    var result =
                        await _buildingRepository.ExecuteFromStoredProcedure("PA_DELETE_MASTERDATA",
                            parameters.ToArray());
                    // Only a first cell holding 0 is treated as a refusal. No rows, a DBNull cell
                    // or any other value counts as success.
                    if (result.Rows.Count > 0 && result.Rows[0][0] != DBNull.Value && (int)result.Rows[0][0] == 0)
                    {
                        return new JsonResponse()
                        {
                            IsSuccess = false,
                            ErrorCode = ErrorCodes.DeleteAsync_RoomIsNotEmpty,
                            Data = item.RoomName ?? ""
                        };
                    }

                    return new JsonResponse()
                    {
                        IsSuccess = true
                    };
                }

                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.DeleteAsync_RoomIsNotEmpty,
                    Data = item.RoomName ?? ""
                };
            }

            // Here item may be null, so the name falls back to an empty string.
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.DeleteAsync_RoomIsNotEmpty,
                Data = item?.RoomName ?? ""
            };
        }
        catch (Exception ex)
        {
            // Exceptions from the query or the procedure return a failure with the exception
            // message instead of being thrown.
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.DeleteAsync_Exception,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // The room type, location, building and floor are loaded with the room so that their
            // names can be read below without more queries.
            var item = await _roomRepository.GetAsync(x => x.RoomID == id, cancellationToken)
                .Include(x => x.RoomType)
                .Include(x => x.Location)
                .Include(x => x.Building)
                .Include(x => x.Floor)
                .FirstOrDefaultAsync();

            // Unlike GetByIdAsync, a missing room here gives a failure with DataNotFound rather
            // than a success with null Data.
            if (item == null)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GetFullInfoByIdAsync_DataNotFound
                };
            }

            // Each related name is null when its navigation is null, so a room with no floor gets
            // a null Floor rather than an error.
            var ioModel = new RoomFullInfoIOModel()
            {
                BaseInfo = item?.ToRoomIOModel(),
                RoomType_Name = item?.RoomType?.TypeName,
                Location = item?.Location?.ShortName,
                Building = item?.Building?.BuildingName,
                Floor = item?.Floor?.FloorName
            };

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = ioModel
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.GetByIdAsync_Exception,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
    {
        try
        {
            var parameters = new List<SqlParameter>
            {
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            // The procedure is filtered by the current user's id, and its table becomes dynamic
            // rows plus a map of column type codes.
            var dt = await _roomRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Room", parameters.ToArray());

            var rtReportExpandoData = new RtReportExpandoDataResponseModel()
            {
                Data = dt.ToListDynamic(),
                DicColumnTypeCode = dt.ToDicTypeCode()
            };

            // User-defined settings are optional extras: any failure in reading them is swallowed,
            // and the report is still returned without UserDefInfosSettings.
            try
            {
                if (_userDefInfosSettingRepository != null)
                {
                    var types = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Room };
                    // A UserDefInfosSettingService is built here from this service's settings
                    // repository and context. It receives the result table and the Room table
                    // type.
                    var userDefInfosSettingService = new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService);
                    var userDefInfosSetting = await userDefInfosSettingService.GetListUserDefInfosSetting(types, dt, cancellationToken);
                    rtReportExpandoData.UserDefInfosSettings = userDefInfosSetting;
                }
            }
            catch
            {
                // ignored
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = rtReportExpandoData
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.GetByIdAsync_Exception,
                Message = ex.Message
            };
        }
    }
    
    #region Select box
    /// <summary>
    /// The same stored procedure as the full report is used, but its rows are mapped to
    /// RoomSelectListItem. There is no try/catch here, so exceptions reach the caller instead of a
    /// failed response.
    /// </summary>
    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        var userAdminID = _currentContextService.GetCurrentUserId();
        var parameters = new List<SqlParameter>
        {
            new("@UserAdminID", userAdminID)
        };

        var items = (await _roomRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Room", parameters.ToArray())).ToList<RoomSelectListItem>();

        return new JsonResponse()
        {
            Data = items,
            IsSuccess = true
        };
    }
    #endregion
}
