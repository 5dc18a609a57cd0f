/*
 * Serves employee records to the API: paged and single reads through the employee repository, a
 * save that rejects duplicates, renames the employee's tree nodes and records a change of place, a
 * delete through a stored procedure, and list and detail reads built from stored procedures
 * filtered by the current user's id. Every public method reports its outcome in a JsonResponse
 * through IsSuccess and ErrorCode. Only the two full-info reads and GetByIdAsync catch exceptions;
 * the other methods let them propagate. The current context service supplies the user's name for
 * audit fields and the user's id for filtered procedures.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.License;
using Microsoft.EntityFrameworkCore;
using DRARIRA.ActiveDirectory;
using DRARIRA.AssetDesk.API.Core.Authentication;
 using DRARIRA.AssetDesk.API.Core.Autofac;
 using DRARIRA.AssetDesk.API.Core.Data;
 using DRARIRA.AssetDesk.API.Core.Enums;
 using DRARIRA.AssetDesk.API.Core.Response;
 using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
 using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class EmployeeService : IEmployeeService, IScopedDependency
    {
        private readonly IRepository<Employee> _employeeRepository;
        private readonly IRepository<CostCenter> _costCenterRepository;
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        /// <summary>
        /// LogGroup rows serve as tree nodes; StoreAsync renames the rows whose RefType is Employee
        /// and whose RefID is the employee's id.
        /// </summary>
        private readonly IRepository<LogGroup> _treeNodeRepository;
        private readonly ICurrentContextService _currentContextService;

        public EmployeeService(IRepository<Employee> employeeRepository, IRepository<CostCenter> costCenterRepository, IRepository<UserDefInfosSetting> userDefInfosSettingRepository, IRepository<LogGroup> treeNodeRepository, ICurrentContextService currentContextService)
        {
            _employeeRepository = employeeRepository;
            _costCenterRepository = costCenterRepository;
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
            _treeNodeRepository = treeNodeRepository;
            _currentContextService = currentContextService;
        }
        /// <summary>
        /// The total is counted before paging, so TotalCount is always the full row count. For
        /// example, pageIndex 2 with pageSize 10 skips 20 rows in EmployeeID order and returns rows
        /// 21 to 30.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _employeeRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            // A pageSize of -1 means no paging. All rows come back unordered, and the response
            // reports PageIndex 0 and PageSize equal to the total.
            if (pageSize == -1) return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToEmployeeIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            var employees = await query.OrderBy(x => x.EmployeeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = employees?.ToEmployeeIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An id with no match still succeeds, with Data left null.
                var model = (await _employeeRepository.GetAsync(x => x.EmployeeID == id, cancellationToken).FirstOrDefaultAsync())?.ToEmployeeIOModel();

                return new JsonResponse { IsSuccess = true, Data = model };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralError, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(EmployeeIOModel model, CancellationToken cancellationToken)
        {
            // A record counts as a duplicate only when Name, Prename, UserName and Personalnumber
            // all match. A new model (EmployeeID 0) is blocked by any such match, while an
            // existing one is checked only against other ids. For example, saving employee 5
            // unchanged passes, but saving it with employee 7's four values fails.
            if (!(await _employeeRepository.GetAsync(x => x.Name == model.Name && x.Prename == model.Prename && x.UserName == model.UserName && x.Personalnumber == model.Personalnumber && (model.EmployeeID == 0 || x.EmployeeID != model.EmployeeID), cancellationToken).AnyAsync(cancellationToken)))
            {
                var employee = model?.ToEmployee();
                var currentUserAdminName = _currentContextService.GetCurrentUserName();
                if (employee != null)
                {
                    employee.LastUpdate = DateTime.Now;
                    employee.LastUpdateUser = currentUserAdminName;
                    employee.LastUpdateLogOnUser = currentUserAdminName;
                    // The move check must run before the update, because afterwards the stored row
                    // equals the new values and the check would never find a change. It compares
                    // location, building, floor, room and department.
                    bool moved = await _employeeRepository.GetAsync(x => x.EmployeeID == employee.EmployeeID && (x.LocationID != employee.LocationID || x.BuildingID != employee.BuildingID || x.FloorID != employee.FloorID || x.RoomID != employee.RoomID || x.DepartmentID != employee.DepartmentID), cancellationToken).AnyAsync(cancellationToken);
                    await _employeeRepository.UpdateAsync(employee, cancellationToken);
                    // His tree nodes show his full name ("Name, Prename").
                    await _treeNodeRepository.UpdateAsync(x => x.RefType == (int)ConnectedNodeType.Employee && x.RefID == employee.EmployeeID, x => new LogGroup { GroupName = employee.FullName() }, cancellationToken);
                    // A stored employee whose place changed carries his tree node and devices
                    // along, after the update, with the reason if one is given.
                    if (moved)
                    {
                        // The reason is passed as given, which may be null when none is supplied.
                        var storeMovementReason = new List<Microsoft.Data.SqlClient.SqlParameter> { new Microsoft.Data.SqlClient.SqlParameter("@ConnectedNodeType", 6), new Microsoft.Data.SqlClient.SqlParameter("@ConnectedNodeID", employee.EmployeeID), new Microsoft.Data.SqlClient.SqlParameter("@Description", model.StoreMovementReason) };
                        await _employeeRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterDataUpdateLogGroupHistoryDescr", storeMovementReason.ToArray());
                    }
                }
                // Data carries the saved employee's id, or null when the model converted to
                // nothing.
                return new JsonResponse { IsSuccess = true, Data = employee?.EmployeeID };
            }
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.EmployeeAllreadyExists, };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            var parameters = new List<Microsoft.Data.SqlClient.SqlParameter> {
                new Microsoft.Data.SqlClient.SqlParameter("@RefType", 6),
                new Microsoft.Data.SqlClient.SqlParameter("@RefID", id),
                new Microsoft.Data.SqlClient.SqlParameter("@SelectSuccessOnFinished", true)
            };
            // The procedure is asked to select a result row when it finishes. That row's first
            // column decides the outcome.
            var resultSp = await _employeeRepository.ExecuteFromStoredProcedure("PA_DELETE_MASTERDATA", parameters.ToArray());
            // Only a first value of exactly 0 counts as failure. An empty result, a DBNull value
            // or any other number is reported as success.
            if (resultSp.Rows.Count > 0 && resultSp.Rows[0][0] != DBNull.Value && (int)resultSp.Rows[0][0] == 0)
            {
                // The name is looked up after the failed delete, so the row still exists. A
                // missing row gives an empty string, which lets the client name the employee in
                // its message.
                var employeeName = await _employeeRepository.GetAsync(x => x.EmployeeID == id, cancellationToken).Select(x => x.FullName()).FirstOrDefaultAsync(cancellationToken);
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.EmployeeCouldNotBeDeleted, Data = employeeName ?? "" };
            }
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
        {
            try
            {
                var parameters = new List<Microsoft.Data.SqlClient.SqlParameter> { new Microsoft.Data.SqlClient.SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()) };
                // The rows are kept as dictionaries, together with a map of column type codes, so
                // the client can render columns it does not know in advance.
                var result = await _employeeRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Employee", parameters.ToArray());
                var rtReportExpandoData = new IOModels.Special.Report.RtReportExpandoDataResponseModel
                {
                    Data = (List<Dictionary<string, object>>)result.ToListDynamic(),
                    DicColumnTypeCode = result.ToDicTypeCode()

                };
                // Any failure while loading the user-defined info settings is swallowed. The
                // report is then still returned, without those settings.
                try
                {
                    if (_userDefInfosSettingRepository != null)
                    {
                        var types = new List<TypeOfTableUserDefInfos> { TypeOfTableUserDefInfos.Employee };
                        rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(types, result, cancellationToken);
                    }
                }
                catch
                {

                }
                return new JsonResponse { IsSuccess = true, Data = rtReportExpandoData };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralError, Message = ex.Message };
            }
        }


        public async Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // Department, room, floor, building and location are loaded with the employee so
                // their names can be read below without further queries.
                var employee = await _employeeRepository.GetAsync(x => x.EmployeeID == id, cancellationToken).Include(x => x.Department).Include(x => x.Room).Include(x => x.Floor).Include(x => x.Building).Include(x => x.Location).FirstOrDefaultAsync();
                if (employee == null)
                    return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.EmployeeCouldNotBeFound };
                // The cost center and its company code are fetched only when the employee has a
                // CostCenterID. Otherwise every cost center and company code field falls back to
                // an empty string.
                var costCenter = employee.CostCenterID != null ? await _costCenterRepository.GetAsync(x => x.CostCenterID == employee.CostCenterID, cancellationToken).Include(x => x.CompanyCode).FirstOrDefaultAsync(cancellationToken) : null;
                // The name and the description are joined by a space only when a description
                // exists. For example, "4711" with "Sales" gives "4711 Sales", and "4711" alone
                // stays "4711".
                var costCenterFullName = costCenter != null ? costCenter.CostCenterName + (costCenter.Description != null ? " " + costCenter.Description : "") : "";
                var companyCodeFullName = costCenter != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.CompanyCodeCode + (costCenter.CompanyCode.CompanyCodeName != null ? " " + costCenter.CompanyCode.CompanyCodeName : "") : "";
                var result = new IOModels.Special.EmployeeFullInfoIOModel
                {
                    BaseInfo = employee.ToEmployeeIOModel(),
                    CostCenterFullName = costCenterFullName,
                    CostCenterName = costCenter != null ? costCenter.CostCenterName : string.Empty,
                    CostCenterDescription = costCenter != null ? costCenter.Description : string.Empty,
                    CompanyCodeFullName = companyCodeFullName,
                    CompanyCodeCode = costCenter != null && costCenter.CompanyCode != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.CompanyCodeCode : string.Empty,
                    CompanyCodeName = costCenter != null && costCenter.CompanyCode != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.CompanyCodeName : string.Empty,
                    CompanyCodeDescription = costCenter != null && costCenter.CompanyCode != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.Description : string.Empty,
                    Department = employee.Department?.DepartmentName,
                    Room = employee.Room?.RoomName,
                    Floor = employee.Floor?.FloorName,
                    Building = employee.Building?.BuildingName,
                    Location = employee.Location?.ShortName
                };
                return new JsonResponse { IsSuccess = true, Data = result };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralError, Message = ex.Message };
            }
        }

        /// <summary>
        /// Uses the same procedure and user filter as GetFullInfoListByUserAdminIDAsync, but maps
        /// the rows to select items and fills in their display names here.
        /// </summary>
        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            var currentUserAdminID = _currentContextService.GetCurrentUserId();
            var parameters = new List<Microsoft.Data.SqlClient.SqlParameter> {
                new Microsoft.Data.SqlClient.SqlParameter("@UserAdminID", currentUserAdminID) };
            var result = await _employeeRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Employee", parameters.ToArray());
            var list = result.ToList<IOModels.Special.SelectBox.EmployeeSelectListItem>();
            foreach (var item in list)
            {
                // A prename is appended after a comma only when it is non-empty. "Smith" with
                // "Anna" gives "Smith, Anna", while "Smith" with an empty prename stays "Smith".
                item.FullName = item.PreName != null && item.PreName != String.Empty ? (item.Name + ", " + item.PreName) : item.Name;
                // A null name concatenates as empty, so a row without a cost center yields an
                // empty string rather than null.
                item.CostCenterFullName = item.CostCenterName + (item.CostCenterDescription != null ? " " + item.CostCenterDescription : "");
                item.CompanyCodeFullName = item.CompanyCodeCode + (item.CompanyCodeName != null ? " " + item.CompanyCodeName : "");
            }
            return new JsonResponse { IsSuccess = true, Data = list };
        }
        public async Task<JsonResponse> GetReferences(long id, CancellationToken cancellationToken)
        {
            // The id is wrapped in '#' marks, as in "#12#", which is the form the procedure's
            // @EmployeeIDs parameter receives here.
            var parameters = new List<Microsoft.Data.SqlClient.SqlParameter> { new Microsoft.Data.SqlClient.SqlParameter("@EmployeeIDs", $"#{id}#"), };
            var result = await _employeeRepository.ExecuteFromStoredProcedure("gp_MASTERDATA_Employee_SelectEmployeeWithImportantReferences", parameters.ToArray());
            if (result.Rows.Count > 0)
                return new JsonResponse { IsSuccess = true, Data = result.ToList<EmployeeRefIOModel>() };
            // No referencing rows still counts as success, with Data left null.
            return new JsonResponse { IsSuccess = true };
        }
    }
}
