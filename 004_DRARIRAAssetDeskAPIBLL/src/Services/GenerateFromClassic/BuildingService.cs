/*
 * Provides the building master-data operations behind an API: paged and single reads, full-info
 * reads that add the building's location and address, and stores, deletes and lists per user.
 * Simple reads and writes go through EF-backed repositories. Moves, deletes and the per-user lists
 * call SQL Server stored procedures through the building repository. A store updates the building
 * row first, then renames its tree node, and only then runs the procedure for a location change.
 * StoreFullInfoAsync builds on StoreAsync, so the address is written only after the building store
 * succeeds.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using System.Data;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using System.Reflection;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class BuildingService : IBuildingService, IScopedDependency
    {
        private readonly IRepository<Building> _buildingRepository;
        private readonly IRepository<Address> _addressRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        /// <summary>
        /// Holds LogGroup rows, which act as the tree nodes; StoreAsync renames the one bound to a
        /// building.
        /// </summary>
        private readonly IRepository<LogGroup> _treeNodeRepository;
        /// <summary>
        /// Gives the current user's name for the audit fields and the user id that the per-user
        /// procedures filter on.
        /// </summary>
        private ICurrentContextService _currentContextService;
        public BuildingService(IRepository<Building> buildingRepository, IRepository<Address> addressRepository, IRepository<UserDefInfosSetting> userDefInfosSettingRepository, IRepository<LogGroup> treeNodeRepository, ICurrentContextService currentContextService)
        {
            _buildingRepository = buildingRepository;
            _addressRepository = addressRepository;
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
            _treeNodeRepository = treeNodeRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Count runs synchronously as its own query over the same filter, so TotalCount covers
            // every building whatever page is asked for.
            var list = _buildingRepository.GetAsync(x => true, cancellationToken);
            int total = list.Count();
            // A page size of -1 means "everything": rows come back unordered and unpaged, with
            // PageIndex 0 and PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await list.ToListAsync()).ToBuildingIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Paging is zero-based and ordered by BuildingID so pages stay stable, e.g. pageIndex
            // 2 and pageSize 10 skip 20 rows and return the 21st to 30th building.
            var data = await list.OrderBy(x => x.BuildingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data?.ToBuildingIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// Same paging as the overload above, with the parameters in another order and without the
        /// -1 "return all" case.
        /// </summary>
        public async Task<JsonResponse> GetAsync(int pageIndex, int pageSize, CancellationToken cancellationToken)
        {
            var list = _buildingRepository.GetAsync(x => true, cancellationToken);
            int total = list.Count();
            var data = await list.OrderBy(x => x.BuildingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToBuildingIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Any exception while loading becomes an ERROR_LOADING response that carries the
            // exception message, so callers always get a JsonResponse.
            try
            {
                var query = _buildingRepository.GetAsync(x => x.BuildingID == id, cancellationToken);
                var building = await query.FirstOrDefaultAsync();
                if (building == null)
                {
                    return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.BUILDING_UNKNOWN };
                }
                return new JsonResponse() { IsSuccess = true, Data = building.ToBuildingIOModel() };
            }
            catch (Exception es)
            {
                return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.ERROR_LOADING, Message = es.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(BuildingIOModel model, CancellationToken cancellationToken)
        {
            // A name must be unique within its location; BuildingID 0 marks a new building, so any
            // match counts, while an existing one is not compared with itself.
            bool isExist = await _buildingRepository.GetAsync(x => x.BuildingName == model.BuildingName
                      && x.LocationID == model.LocationID
                      && (model.BuildingID == 0 || x.BuildingID != model.BuildingID), cancellationToken)
                          .AnyAsync(cancellationToken);
            if (isExist)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.CURRENT_NAME_ALREADY_EXISTS };
            }
            Building building = model?.ToBuilding();
            var CurrentUserName = _currentContextService.GetCurrentUserName();
            if (building != null)
            {
                building.LastUpdateUser = CurrentUserName;
                building.LastUpdateLogOnUser = CurrentUserName;
                building.LastUpdate = DateTime.Now;
                // This must run before UpdateAsync: it compares the stored location with the
                // incoming one, which after the update would always be equal.
                bool moved = await _buildingRepository.GetAsync(x => x.BuildingID == building.BuildingID && x.LocationID != building.LocationID, cancellationToken).AnyAsync(cancellationToken);
                await _buildingRepository.UpdateAsync(building, cancellationToken);
                // Its tree node shows the building's name, as the tree's generation names it.
                await _treeNodeRepository.UpdateAsync(x => x.RefType == (int)ConnectedNodeType.Buildings && x.RefID == building.BuildingID, x => new LogGroup { GroupName = building.BuildingName }, cancellationToken);
                // A stored building that changed its location carries its tree node and devices
                // along (with the reason, if given); the procedure reads the new location, so it
                // runs after UpdateAsync.
                if (moved)
                {
                    var storeParms = new List<SqlParameter>() {
                            new SqlParameter("@ConnectedNodeType", (int)ConnectedNodeType.Buildings),
                            new SqlParameter("@ConnectedNodeID", building.BuildingID),
                            new SqlParameter("@Description", model.StoreMovementReason)
                        };
                    await _buildingRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterDataUpdateLogGroupHistoryDescr", storeParms.ToArray());
                }
            }
            // Data holds the BuildingID as it stands after UpdateAsync; StoreFullInfoAsync reads
            // it to link the address.
            return new JsonResponse() { IsSuccess = true, Data = building?.BuildingID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // SelectSuccessOnFinished asks the procedure to return a status row, which the check
            // below reads.
            var parms = new List<SqlParameter>() {
                    new SqlParameter("@RefType", (int)ConnectedNodeType.Buildings),
                    new SqlParameter("@RefID", id),
                    new SqlParameter("@SelectSuccessOnFinished", true)
                };
            var datatable = await _buildingRepository.ExecuteFromStoredProcedure("PA_DELETE_MASTERDATA", parms.ToArray());
            // A first cell equal to 0 means the building was not deleted. No rows, a DBNull cell
            // or any other value all count as success.
            if (datatable.Rows.Count > 0 && datatable.Rows[0][0] != DBNull.Value && (int)datatable.Rows[0][0] == 0)
            {
                // The name is looked up only for the error, so the client can say which building
                // is still in use; an empty string stands in if it is gone.
                string BuildingName = await _buildingRepository.GetAsync(x => x.BuildingID == id, cancellationToken).Select(x => x.BuildingName).FirstOrDefaultAsync(cancellationToken);
                return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.STORELOCATION_OCCUPANYSTORAGELOCATION, Data = BuildingName ?? "" };
            }
            return new JsonResponse() { IsSuccess = true };
        }

        public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
        {
            try
            {
                var UserAdminID = _currentContextService.GetCurrentUserId();
                var parms = new List<SqlParameter>() {
                        new SqlParameter("@UserAdminID", UserAdminID)
                    };
                // The procedure picks the buildings for the current user, and its columns pass
                // through as dynamic rows with a column type map, so new columns need no model
                // change.
                var table = await _buildingRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Building", parms.ToArray());

                RtReportExpandoDataResponseModel rtReportExpandoData = new()
                {
                    Data = table.ToListDynamic(),
                    DicColumnTypeCode = table.ToDicTypeCode()
                };

                // User-defined info settings are extras: if loading them throws,
                // UserDefInfosSettings stays unset and the list still returns as a success.
                try
                {
                    if (_userDefInfosSettingRepository != null)
                    {
                        List<TypeOfTableUserDefInfos> typesTable = [TypeOfTableUserDefInfos.Buildings];
                        // The settings service is created here with this service's repository and
                        // context rather than injected, and it gets the result table to match
                        // settings to its columns.
                        rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(typesTable, table, cancellationToken);
                    }
                }
                catch
                {

                }

                return new JsonResponse() { IsSuccess = true, Data = rtReportExpandoData };
            }
            catch (Exception es)
            {
                return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.ERROR_LOADING, Message = es.Message };
            }
        }

        public async Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // Location is included so the response can show the location's short name without
                // a second query.
                var Building = await _buildingRepository
                    .GetAsync(x => x.BuildingID == id, cancellationToken)
                    .Include(x => x.Location)
                    .FirstOrDefaultAsync();
                if (Building == null)
                {
                    return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.BUILDING_UNKNOWN };
                }
                // An address belongs to a building through ConnectedNodeID plus ConnectedNodeType
                // Buildings; a building without one gets a null AddressInfo, not an error.
                var Address = await _addressRepository
                    .GetAsync(x => x.ConnectedNodeID == id && x.ConnectedNodeType == (int)ConnectedNodeType.Buildings, cancellationToken)
                    .Include(x => x.Country)
                    .FirstOrDefaultAsync();
                var data = new BuildingFullInfoIOModel()
                {
                    BaseInfo = Building.ToBuildingIOModel(),
                    AddressInfo = Address != null ? Address.ToAddressIOModel() : null,
                    Location = Building?.Location?.ShortName
                };
                return new JsonResponse() { IsSuccess = true, Data = data };
            }
            catch (Exception es)
            {
                return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.ERROR_LOADING, Message = es.Message };
            }
        }

        public async Task<JsonResponse> StoreFullInfoAsync(BuildingFullInfoIOModel model, CancellationToken cancellationToken)
        {
            // The building goes first; a failed store, such as a duplicate name, returns its
            // response unchanged and no address is written.
            JsonResponse tmp = await StoreAsync(model.BaseInfo, cancellationToken);
            if (tmp.IsSuccess)
            {
                if (model?.AddressInfo != null && tmp.Data != null && (int)tmp.Data != 0)
                {
                    int BuildingId = tmp.Data != null ? (int)tmp.Data : 0;
                    //Check có thay đổi data kh
                    bool isChanged = false;
                    // The address counts as changed when any property other than LastUpdate
                    // differs, as text, from a freshly created AddressIOModel. If only the street
                    // is filled in, it differs from the default, so the address is written; an
                    // all-default address is skipped.
                    AddressIOModel Original = new AddressIOModel();
                    foreach (PropertyInfo propertyInfo in (typeof(AddressIOModel)).GetProperties())
                    {
                        if (propertyInfo.Name != "LastUpdate"
                            && propertyInfo.GetValue(model?.AddressInfo)?.ToString() != propertyInfo.GetValue(Original)?.ToString())
                        {
                            isChanged = true;
                            break;
                        }
                    }
                    if (isChanged)
                    {
                        var CurrentUserName = _currentContextService.GetCurrentUserName();
                        Address Addr = model?.AddressInfo?.ToAddress();
                        if (Addr != null)
                        {
                            // Missing links are filled from the stored building, so a new address
                            // from the client still attaches to this building.
                            if (Addr.ConnectedNodeType == 0) Addr.ConnectedNodeType = (int)ConnectedNodeType.Buildings;
                            if (!Addr.ConnectedNodeID.HasValue) Addr.ConnectedNodeID = BuildingId;
                            // A null or 0 CountryID is replaced by 7 before saving.
                            if (Addr.CountryID == null || Addr.CountryID == 0) Addr.CountryID = 7;
                            Addr.LastUpdate = DateTime.Now;
                            Addr.LastUpdateUser = CurrentUserName;
                            Addr.LastUpdateLogOnUser = CurrentUserName;
                            await _addressRepository.UpdateAsync(Addr, cancellationToken);
                        }
                    }
                }
            }
            return tmp;
        }

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            var UserAdminID = _currentContextService.GetCurrentUserId();
            var parms = new List<SqlParameter>() {
                    new SqlParameter("@UserAdminID", UserAdminID)
                };
            // Uses the same per-user procedure as GetFullInfoListByUserAdminIDAsync, but maps each
            // row to a typed BuildingSelectListItem for select boxes.
            var table = await _buildingRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Building", parms.ToArray());
            List<BuildingSelectListItem> data = table.ToList<BuildingSelectListItem>();
            return new JsonResponse() { IsSuccess = true, Data = data };
        }
    }
}
