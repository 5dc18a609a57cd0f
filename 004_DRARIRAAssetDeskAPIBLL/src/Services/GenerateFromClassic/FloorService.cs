/*
 * Serves floor master data to the API layer, answering every call with a JsonResponse. Reads and
 * paging go through the floor repository, while deletion and the per-user lists go through stored
 * procedures. StoreAsync saves a floor only when no other floor has its name at the same location
 * and building. After saving, it renames the floor's tree node and records a history entry when
 * the floor has moved. The current user's name stamps saved floors, and the current user's id
 * scopes the lists.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class FloorService : IFloorService, IScopedDependency
    {
        private readonly IRepository<Floor> _floorRepository;
        private readonly IRepository<Location> _locationRepository;
        private readonly IRepository<Building> _buildingRepository;
        private ICurrentContextService _currentContextService;
        private readonly IRepository<LogGroup> _treeNodeRepository;
        private readonly IRepository<UserRoleToLogGroup> _userRoleToTreeNodeRepository;
        private readonly IRepository<UserDefInfosFloor> _userDefInfosFloorRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;

        #region Constructer
        public FloorService(IRepository<Floor> floorRepository,
                            IRepository<Location> locationRepository,
                            IRepository<Building> buildingRepository,
                            IRepository<LogGroup> treeNodeRepository,
                            IRepository<UserRoleToLogGroup> userRoleToTreeNodeRepository,
                            ICurrentContextService currentContextService, 
                            IRepository<UserDefInfosFloor> userDefInfosFloorRepository,
                            IRepository<UserDefInfosSetting> userDefInfosSettingRepository)
        {
            _floorRepository = floorRepository;
            _treeNodeRepository = treeNodeRepository;
            _userRoleToTreeNodeRepository = userRoleToTreeNodeRepository;
            _locationRepository = locationRepository;
            _buildingRepository = buildingRepository;
            _currentContextService = currentContextService;
            _userDefInfosFloorRepository = userDefInfosFloorRepository;
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
        }
        #endregion
        /// <summary>
        /// Returns floors either all at once or one page at a time, with the overall count in
        /// TotalCount.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _floorRepository.GetAsync(x => true, cancellationToken);
            // The total is counted before paging, so TotalCount is the size of the whole floor
            // table and not of the returned page.
            var total = query.Count();
            // A pageSize of -1 returns every floor unordered, with PageIndex 0 and PageSize set to
            // the total.
            if (pageSize == -1)
            {
                var data = await query.ToListAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data?.ToFloorIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Ordering by FloorID keeps the pages stable between calls. For example, pageIndex 2
            // with pageSize 10 skips 20 rows and takes the next 10.
            var lst = await query.OrderBy(x => x.FloorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = lst?.ToFloorIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown id still returns IsSuccess true, with Data null.
                var floor = await _floorRepository.GetAsync(x => x.FloorID == id, cancellationToken).FirstOrDefaultAsync();
                FloorIOModel? floorIO = floor?.ToFloorIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = floorIO
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorInService,
                    Message = ex.Message
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(FloorIOModel model, CancellationToken cancellationToken)
        {
            
            // The duplicate check matches on name, building and location. For a new floor (FloorID
            // 0), any matching row blocks the save. When editing floor 5, row 5 itself is ignored,
            // so saving an unchanged name passes.
            if (!await _floorRepository.GetAsync(x => x.FloorName == model.FloorName
                                                             && x.BuildingID == model.BuildingID
                                                             && x.LocationID == model.LocationID
                                                             && (model.FloorID == 0 || x.FloorID != model.FloorID), cancellationToken).AnyAsync(cancellationToken))
            {
                var floor = model?.ToFloor();
                var currentName = _currentContextService.GetCurrentUserName();
                // If the model converts to null, nothing is written, but the response still
                // reports success with null Data.
                if (floor != null)
                {
                    floor.LastUpdate = DateTime.Now;
                    floor.LastUpdateUser = currentName;
                    floor.LastUpdateLogOnUser = currentName;
                    // This runs before UpdateAsync because it compares the incoming location and
                    // building with the stored row. After the update they would match and the move
                    // would go undetected. It can only be true for an existing FloorID.
                    bool moved = await _floorRepository.GetAsync(x => x.FloorID == floor.FloorID && (x.LocationID != floor.LocationID || x.BuildingID != floor.BuildingID), cancellationToken).AnyAsync(cancellationToken);
                    await _floorRepository.UpdateAsync(floor, cancellationToken, true);
                    // Its tree node shows the floor's name, as the tree's generation names it.
                    await _treeNodeRepository.UpdateAsync(x => x.RefType == (int)ConnectedNodeType.Floor && x.RefID == floor.FloorID, x => new LogGroup { GroupName = floor.FloorName }, cancellationToken);
                    // A stored floor that changed its location or building carries its tree node
                    // and devices along, with the reason if one is given.
                    if (moved)
                    {
                        // The node type is passed as the literal 16, the same value DeleteAsync
                        // sends as @RefType, together with the floor id and the caller's movement
                        // reason.
                        var parameters = new List<SqlParameter>()
                        {
                            new SqlParameter("@ConnectedNodeType", 16),
                            new SqlParameter("@ConnectedNodeID", floor.FloorID),
                            new SqlParameter("@Description", model.StoreMovementReason),
                        };

                        await _floorRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterDataUpdateLogGroupHistoryDescr", parameters.ToArray());
                    }
                }
                

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = floor?.FloorID
                };
            }
            else
            {
                // A name clash returns LogGroupIsDuplicated with no data, and nothing is saved.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.LogGroupIsDuplicated,
                };
            }
        }
        /// <summary>
        /// Deletes a floor through a stored procedure, then decides from the procedure's first
        /// result cell and the floor's continued presence whether the delete was refused.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            var parameter = new List<SqlParameter>()
            {
                new SqlParameter("@RefType", 16),
                new SqlParameter("@RefID", id),
                new SqlParameter("@SelectSuccessOnFinished", true),
            };
            var dataReturn = await _floorRepository.ExecuteFromStoredProcedure("PA_DELETE_MASTERDATA", parameter.ToArray());
            // The delete counts as refused only when the first cell is a non-null 0 and the floor
            // still exists. An empty table, a null cell or any other value falls through to
            // success. The (int) cast assumes the cell holds an int.
            if (dataReturn.Rows.Count > 0 && dataReturn.Rows[0][0] != DBNull.Value && (int)dataReturn.Rows[0][0] == 0)
            {
                // The floor's name is returned so the caller can show which floor could not be
                // deleted. If the floor is gone, the name is null and success is returned.
                var name = await _floorRepository.GetAsync(x => x.FloorID == id, cancellationToken).Select(x => x.FloorName).FirstOrDefaultAsync(cancellationToken);
                if (name != null)
                {
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.LogGroupCanNotDeleted,
                        Data = name ?? ""
                    };
                }
            }
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
        public async Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // Location and Building are loaded in the same query so their names can be read
                // below without further lookups.
                var floor = await _floorRepository.GetAsync(x => x.FloorID == id, cancellationToken).Include(x => x.Location).Include(x => x.Building).FirstOrDefaultAsync();
                // Unlike GetByIdAsync, a missing floor here is an error, reported as
                // TreeNodeNotFound.
                if (floor == null)
                {
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.TreeNodeNotFound,
                    };
                }
                // The location is shown by its ShortName and the building by its BuildingName.
                // Either is null when the related row is absent.
                var item = new FloorFullInfoIOModel
                {
                    BaseInfo = floor?.ToFloorIOModel(),
                    Location = floor?.Location?.ShortName,
                    Building = floor?.Building?.BuildingName
                };
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorInService,
                    Message = ex.Message
                };
            }
        }
        /// <summary>
        /// Builds the floor report for the current user from a stored procedure. The report holds
        /// dynamic rows, the type code of each column, and the user-defined info settings for
        /// floors.
        /// </summary>
        public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
        {
            try
            {
                var parameters = new List<SqlParameter>()
                {
                    new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
                   
                };
                var data = await _floorRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Floor", parameters.ToArray());
                // The raw table is turned into dynamic rows and a column-to-type-code dictionary,
                // so the client can render columns it does not know in advance.
                var result = new RtReportExpandoDataResponseModel { Data = data.ToListDynamic(), DicColumnTypeCode = data.ToDicTypeCode() };
                // Any failure while loading the user-defined settings is swallowed. The report is
                // then returned without UserDefInfosSettings instead of failing as a whole.
                try
                {
                    if (_userDefInfosSettingRepository != null)
                    {
                        // The settings service is built here from this service's own repository
                        // and context. It is asked only for the floor table type and is given the
                        // procedure's result table.
                        UserDefInfosSettingService userDefInfosSettingRepository = new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService);
                        var lstType = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.udi_Floor};
                        result.UserDefInfosSettings = await userDefInfosSettingRepository.GetListUserDefInfosSetting(lstType, data, cancellationToken);
                    }
                }
                catch { }
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorInService,
                    Message = ex.Message
                };
            }
        }
    
        /// <summary>
        /// Uses the same stored procedure as the report, but maps each row to a FloorSelectListItem
        /// for dropdowns. This method has no try/catch, so database errors propagate to the caller
        /// instead of becoming an ErrorInService response.
        /// </summary>
        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            var userAdminID = _currentContextService.GetCurrentUserId();
            var parameters = new List<SqlParameter>()
                {
                    new SqlParameter("@UserAdminID", userAdminID)
                };
            var data = await _floorRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Floor", parameters.ToArray());

            List<FloorSelectListItem> lst = data.ToList<FloorSelectListItem>();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = lst
            };
        }
    }
}
