/*
 * Serves department master data to API callers. It handles paged and single reads through the
 * department repository, saves with a duplicate-name check, and deletes through a stored
 * procedure. Enriched views add cost center, company code and leading-employee data, or return
 * stored-procedure result sets filtered by the current user. Every method wraps its outcome in a
 * JsonResponse carrying IsSuccess plus data or an error code, and four of them turn exceptions
 * into an ApiCommonError response instead of throwing. The only shared state is the injected
 * repositories and the current-context service, which supplies the user name on save and the user
 * id for the stored procedures.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Data;
using static DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.Extensions;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class DepartmentService : IDepartmentService, IScopedDependency
    {
        private readonly IRepository<Department> _departmentRepository;
        private readonly IRepository<CostCenter> _costCenterRepository;
        private readonly IRepository<CompanyCode> _companyCodeRepository;
        private readonly IRepository<Employee> _employeeRepository;
        /// <summary>
        /// Holds LogGroup rows used as tree nodes. StoreAsync renames the node whose RefType is
        /// Department and whose RefID is the saved department's id.
        /// </summary>
        private readonly IRepository<LogGroup> _treeNodeRepository;
        private readonly IRepository<UserRoleToLogGroup> _userRoleToTreeNodeRepository;
        /// <summary>
        /// Used only by GetFullInfoListByUserAdminIDAsync, which hands it to a
        /// UserDefInfosSettingService it creates there.
        /// </summary>
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private readonly IRepository<UserDefInfosDepartment> _userDefInfosDepartmentRepository;
        /// <summary>
        /// Gives StoreAsync the user name for the audit fields, and gives both stored-procedure
        /// calls the user id.
        /// </summary>
        private ICurrentContextService _currentContextService;
        public DepartmentService(IRepository<Department> departmentRepository, IRepository<CostCenter> costCenterRepository,
            IRepository<CompanyCode> companyCodeRepository, IRepository<Employee> employeeRepository, IRepository<LogGroup> treeNodeRepository,
            IRepository<UserRoleToLogGroup> userRoleToTreeNodeRepository, IRepository<UserDefInfosDepartment> userDefInfosDepartmentRepository, IRepository<UserDefInfosSetting> userDefInfosSettingRepository, ICurrentContextService currentContextService)
        {
            _departmentRepository = departmentRepository;
            _costCenterRepository = costCenterRepository;
            _companyCodeRepository = companyCodeRepository;
            _employeeRepository = employeeRepository;
            _treeNodeRepository = treeNodeRepository;
            _userRoleToTreeNodeRepository = userRoleToTreeNodeRepository;
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
            _userDefInfosDepartmentRepository = userDefInfosDepartmentRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The total is counted over the whole unfiltered set before paging, so TotalCount
            // stays the same on every page.
            var query = _departmentRepository.GetAsync(x => true, cancellationToken, null);
            var total = query.Count();
            // A pageSize of -1 returns every row as one page: PageIndex is 0 and PageSize equals
            // the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToDepartmentIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // pageIndex is zero-based. For pageIndex 2 and pageSize 10 the code skips 20 and takes
            // 10, giving rows 21 to 30 in DepartmentID order. The fixed ordering keeps page
            // boundaries stable between calls.
            var list = await query.OrderBy(x => x.DepartmentID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list?.ToDepartmentIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var dbEntry = await _departmentRepository.GetAsync(x => x.DepartmentID == id, cancellationToken, null)
                    .FirstOrDefaultAsync();
                // An unknown id still returns IsSuccess true, with Data null. GetFullInfoByIdAsync
                // reports Department1NotFoundInDb in that case instead.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = dbEntry?.ToDepartmentIOModel(),
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ApiCommonError,
                    Message = ex.Message,
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(DepartmentIOModel model, CancellationToken cancellationToken)
        {
            // Looks for another department with the same name. When DepartmentID is 0 (a new
            // record), any row with that name counts. Otherwise the record's own row is excluded,
            // so re-saving an unchanged name passes. Saving id 5 as "Sales" while id 7 is already
            // "Sales" returns DepartmentNameDublicated.
            var checkDbEntry = _departmentRepository.GetAsync(x => x.DepartmentName == model.DepartmentName &&
                (model.DepartmentID == 0 || x.DepartmentID != model.DepartmentID), cancellationToken, null);
            if (!await checkDbEntry.AnyAsync(cancellationToken))
            {
                var department = model?.ToDepartment();
                var currentUserName = _currentContextService.GetCurrentUserName();
                // If the model maps to no entity, nothing is written, and the response is still a
                // success with Data null.
                if (department != null)
                {
                    // Stamps local time and writes the same user name into both audit user fields.
                    // New and existing departments alike are written through UpdateAsync.
                    department.LastUpdate = DateTime.Now;
                    department.LastUpdateUser = currentUserName;
                    department.LastUpdateLogOnUser = currentUserName;
                    await _departmentRepository.UpdateAsync(department, cancellationToken, true);
                    // Its tree node shows the department's name, as the tree's generation names it.
                    await _treeNodeRepository.UpdateAsync(x => x.RefType == (int)ConnectedNodeType.Department && x.RefID == department.DepartmentID, x => new LogGroup { GroupName = department.DepartmentName }, cancellationToken);
                }
                // On success Data carries the saved department's id.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = department?.DepartmentID
                };
            }
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.DepartmentNameDublicated
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The procedure gets the master-data reference type for departments, the id, and a
            // flag that asks it to select a result when it finishes.
            var pParams = new List<SqlParameter>()
            {
                new SqlParameter("@RefType", (int)StoredProcedureRefType.Department),
                new SqlParameter("@RefID", id),
                new SqlParameter("@SelectSuccessOnFinished", true),
            };
            var dtResult = await _departmentRepository.ExecuteFromStoredProcedure("PA_DELETE_MASTERDATA", pParams.ToArray());
            // Reads the first cell of the first result row. A 0 there, together with the
            // department still existing in the next lookup, is reported as CannotBeDeletedUsedIn,
            // with the department's name in Data.
            if (dtResult.Rows.Count > 0 && dtResult.Rows[0][0] != DBNull.Value && (int)dtResult.Rows[0][0] == 0)
            {
                var departmentName = await _departmentRepository.GetAsync(x => x.DepartmentID == id, cancellationToken, null)
                    .Select(x => x.DepartmentName).FirstOrDefaultAsync(cancellationToken);
                if (departmentName != null)
                {
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.CannotBeDeletedUsedIn,
                        Data = departmentName ?? "",
                    };
                }
            }
            // Every other outcome counts as success: no rows, a null cell, a non-zero value, or
            // the row no longer being found.
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
        {
            try
            {
                // The stored procedure filters the departments by the calling user's id.
                // GetSelectListAsync runs the same procedure.
                var pParams = new List<SqlParameter>()
                {
                    new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
                };
                var result = await _departmentRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Department", pParams.ToArray());
                // Turns the DataTable into a list of dynamic rows plus a map of each column's type
                // code, so callers can render columns they do not know in advance.
                var rtReportExpandoData = new RtReportExpandoDataResponseModel()
                {
                    Data = result.ToListDynamic(),
                    DicColumnTypeCode = result.ToDicTypeCode()
                };

                // The user-defined field settings for the Department table are optional. Any
                // failure while loading them is swallowed, leaving UserDefInfosSettings unset
                // while the report itself still succeeds.
                try
                {
                    if (_userDefInfosSettingRepository != null)
                    {
                        var lstTypeOfTable = new List<TypeOfTableUserDefInfos>() { TypeOfTableUserDefInfos.Department };
                        // The procedure's result table is passed along so the settings can be
                        // matched against the columns it returned.
                        rtReportExpandoData.UserDefInfosSettings = await new UserDefInfosSettingService(_userDefInfosSettingRepository, _currentContextService).GetListUserDefInfosSetting(lstTypeOfTable, result, cancellationToken);
                    }
                }
                catch
                {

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
                    ErrorCode = ErrorCodes.ApiCommonError,
                    Message = ex.Message,
                };
            }
        }

        public async Task<JsonResponse> GetFullInfoModelAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Loads every department without paging or ordering, then maps each row to its IO
                // model one by one.
                var dbEntryList = await _departmentRepository.GetAsync(x => true, cancellationToken, null).ToListAsync();
                var result = new List<DepartmentIOModel>();
                foreach (var dbEntry in dbEntryList)
                {
                    var model = dbEntry.ToDepartmentIOModel();
                    result.Add(model);
                }
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ApiCommonError,
                    Message = ex.Message,
                };
            }
        }

        public async Task<JsonResponse> GetFullInfoByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var dbEntry = await _departmentRepository.GetAsync(x => x.DepartmentID == id, cancellationToken, null)
                    .FirstOrDefaultAsync();
                if (dbEntry == null)
                {
                    return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.Department1NotFoundInDb };
                }

                //Справочник cost center 
                var costCenter = dbEntry.CostCenterID == null ? null :
                    await _costCenterRepository.GetAsync(x => x.CostCenterID == dbEntry.CostCenterID, cancellationToken, null).Include(x => x.CompanyCode).FirstOrDefaultAsync();
                // Joins the name and description with a space. "4711" with description "Sales"
                // gives "4711 Sales", a null description gives "4711", and no cost center gives
                // "".
                var costCenterFullName = costCenter != null ? costCenter.CostCenterName + (costCenter.Description != null ? $" {costCenter.Description}" : "") : "";
                // Built the same way from the company code and its name, and "" when the cost
                // center or its company code is missing.
                var companyCodeFullName = costCenter?.CompanyCode != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.CompanyCodeCode +
                    (costCenter.CompanyCode.CompanyCodeName != null ? $" {costCenter.CompanyCode.CompanyCodeName}" : "") : "";
                // The leader is the department's EmployeeID. A null reference or a missing row
                // leaves every leader field empty.
                var employee = dbEntry.EmployeeID == null ? null :
                   await _employeeRepository.GetAsync(x => x.EmployeeID == dbEntry.EmployeeID, cancellationToken, null).FirstOrDefaultAsync(cancellationToken);
                // Formats the leader as "Name, Prename" and drops the comma part only when Prename
                // is null.
                var leaderName = employee != null ? employee.Name + (employee.Prename != null ? $", {employee.Prename}" : "") : "";

                var model = new DepartmentFullInfoIOModel()
                {
                    BaseInfo = dbEntry.ToDepartmentIOModel(),
                    CostCenterFullName = costCenterFullName,
                    CostCenterName = costCenter != null ? costCenter.CostCenterName : string.Empty,
                    CostCenterDescription = costCenter != null ? costCenter.Description : string.Empty,
                    CompanyCodeFullName = companyCodeFullName,
                    CompanyCodeCode = costCenter?.CompanyCode != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.CompanyCodeCode : string.Empty,
                    CompanyCodeName = costCenter?.CompanyCode != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.CompanyCodeName : string.Empty,
                    CompanyCodeDescription = costCenter?.CompanyCode != null && costCenter.CompanyCode != null ? costCenter.CompanyCode.Description : string.Empty,
                    Leader = leaderName,
                };
                // The select-list entry exists only when the leader was found. Its FullName drops
                // the comma when Prename is null or empty.
                if (employee != null)
                {
                    model.LeaderSelectInfo = new EmployeeSelectListItem()
                    {
                        EmployeeID = employee.EmployeeID,
                        Name = employee.Name,
                        PreName = employee.Prename,
                        FullName = employee.Prename != null && employee.Prename != string.Empty ? employee.Name + ", " + employee.Prename : employee.Name,
                        LocationID = employee.LocationID,
                        BuildingID = employee.BuildingID,
                        DepartmentID = employee.DepartmentID,
                        FloorID = employee.FloorID,
                        RoomID = employee.RoomID
                    };
                }

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = model
                };
            }
            catch (Exception ex)
            {
                // Adds the inner exception's message on a second line, because database errors
                // often carry their detail there.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ApiCommonError,
                    Message = ex.Message + Environment.NewLine + ex.InnerException?.Message,
                };
            }
        }

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            var currentUserId = _currentContextService.GetCurrentUserId();
            var pParams = new List<SqlParameter>()
                {
                    new SqlParameter("@UserAdminID", currentUserId),
                };
            // The rows of the procedure's result are mapped onto DepartmentSelectListItem, and
            // this method does not catch exceptions.
            var list = (await _departmentRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_Department", pParams.ToArray())).ToList<DepartmentSelectListItem>();
            foreach (var item in list)
            {
                // Composes the display names the same way as GetFullInfoByIdAsync. A null name is
                // concatenated as empty, so a null CostCenterName with description "X" becomes "
                // X".
                item.CostCenterFullName = item.CostCenterName + (item.CostCenterDescription != null ? $" {item.CostCenterDescription}" : "");
                item.CompanyCodeFullName = item.CompanyCodeCode + (item.CompanyCodeName != null ? $" {item.CompanyCodeName}" : "");
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list
            };
        }


    }
}
