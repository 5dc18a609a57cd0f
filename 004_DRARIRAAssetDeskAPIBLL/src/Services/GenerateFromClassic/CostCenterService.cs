/*
 * Manages cost center records: a paged listing, a single lookup that adds the leader employee's
 * details, saving with a per-company-code name uniqueness check, deletion, and two lists built
 * from a stored procedure that is filtered by the current user's id. Results are wrapped in
 * JsonResponse objects. The current context service supplies the user name stamped on saves and
 * the user id passed to the procedure.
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

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class CostCenterService(IRepository<CostCenter> costCenterRepository, IRepository<CompanyCode> companyCodeRepository, IRepository<Employee> employeeRepository, ICurrentContextService currentContextService) : ICostCenterService, IScopedDependency
{
    private readonly IRepository<CostCenter> _costCenterRepository = costCenterRepository;
    private readonly IRepository<CompanyCode> _companyCodeRepository = companyCodeRepository;
    private readonly IRepository<Employee> _employeeRepository = employeeRepository;
    private ICurrentContextService _currentContextService = currentContextService;

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The always-true filter selects every cost center, and the query stays composable, so
        // counting and paging below run against it.
        var query = _costCenterRepository.GetAsync(x => true, cancellationToken);

        // The total is taken before paging, so TotalCount reports all rows, not just the returned
        // page.
        var total = query.Count();
        // A page size of -1 returns every row unpaged, reporting page index 0 and the total as the
        // page size.
        if (pageSize == -1)
            return new JsonResponse() { IsSuccess = true, Data = (await query.ToListAsync()).ToCostCenterIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

        // Ordering by CostCenterID keeps pages stable; for example, pageIndex 2 with pageSize 10
        // skips 20 rows and returns rows 21 to 30.
        var resultList = await query.OrderBy(x => x.CostCenterID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken: default);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = resultList?.ToCostCenterIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // When no row matches, Data is null but the response still reports success.
            var result = await _costCenterRepository.GetAsync(x => x.CostCenterID == id, cancellationToken)
            .FirstOrDefaultAsync(cancellationToken);

            var costCenter = result?.ToCostCenterIOModel();

            if (costCenter != null)
            {
                // The leader lookup runs only when the cost center references an employee.
                if (costCenter.EmployeeID.HasValue)
                {
                    var employeeInfo = await _employeeRepository.GetAsync(x => x.EmployeeID == costCenter.EmployeeID, cancellationToken).FirstOrDefaultAsync(cancellationToken);
                    // FullName is "Name, Prename" when Prename is non-empty, otherwise just Name;
                    // for Name "A" and Prename "B" it becomes "A, B".
                    if (employeeInfo != null)
                        costCenter.LeaderSelectInfo = new EmployeeSelectListItem() { EmployeeID = employeeInfo.EmployeeID, Name = employeeInfo.Name, PreName = employeeInfo.Prename, FullName = (employeeInfo.Prename != null && employeeInfo.Prename != string.Empty ? employeeInfo.Name + ", " + employeeInfo.Prename : employeeInfo.Name), LocationID = employeeInfo.LocationID, BuildingID = employeeInfo.BuildingID, DepartmentID = employeeInfo.DepartmentID, FloorID = employeeInfo.FloorID, RoomID = employeeInfo.RoomID };
                }

            }

            return new JsonResponse() { IsSuccess = true, Data = costCenter };
        }
        catch (Exception ex)
        {
            // Any exception becomes an InvalidRequest error that carries the exception message
            // instead of being rethrown.
            return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.InvalidRequest, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(CostCenterIOModel model, CancellationToken cancellationToken)
    {
        // A name counts as taken only within the same company code; for an existing record
        // (non-zero CostCenterID) its own row is excluded, so saving it unchanged does not clash
        // with itself.
        if (!await _costCenterRepository.GetAsync(x => x.CostCenterName == model.CostCenterName && x.CompanyCodeID == model.CompanyCodeID && (model.CostCenterID == 0 || x.CostCenterID != model.CostCenterID), cancellationToken).AnyAsync(cancellationToken))
        {
            var costCenter = model?.ToCostCenter();
            var currentUserName = _currentContextService.GetCurrentUserName();

            if (costCenter != null)
            {
                // The audit fields are stamped with local time and the current user name before
                // persisting.
                costCenter.LastUpdate = DateTime.Now;
                costCenter.LastUpdateUser = currentUserName;
                costCenter.LastUpdateLogOnUser = currentUserName;

                // The same UpdateAsync call handles both new records (ID 0) and existing ones.
                await _costCenterRepository.UpdateAsync(costCenter, cancellationToken);
            }

            // Data returns the saved entity's CostCenterID.
            return new JsonResponse() { IsSuccess = true, Data = costCenter?.CostCenterID };
        }
        else
        {
            return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.CostCenterNameIsExist };
        }

    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported unconditionally, without checking whether a row with that id
        // existed.
        await _costCenterRepository.DeleteAsync(x => x.CostCenterID == id, cancellationToken);

        return new JsonResponse() { IsSuccess = true };
    }

    public async Task<JsonResponse> GetFullInfoListByUserAdminIDAsync(CancellationToken cancellationToken)
    {
        try
        {
            // The procedure receives the current user's id as @UserAdminID.
            var result = new List<SqlParameter>()
            {
                new("@UserAdminID",_currentContextService.GetCurrentUserId())
            };

            var resultTable = await _costCenterRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_CostCenter", result.ToArray());

            // Rows are returned as dynamic objects along with a map of column type codes, so the
            // caller can render the columns the procedure returns without a fixed model.
            var costCenterList = new RtReportExpandoDataResponseModel()
            {
                Data = resultTable.ToListDynamic(),
                DicColumnTypeCode = resultTable.ToDicTypeCode()
            };

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = costCenterList
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse() { IsSuccess = false, ErrorCode = ErrorCodes.InvalidRequest, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
    {
        long userAdminId = _currentContextService.GetCurrentUserId();

        var param = new List<SqlParameter>() { new SqlParameter("@UserAdminID", userAdminId) };

        // This uses the same procedure as the full-info list but maps the rows onto typed
        // select-list items.
        var dataTable = (await _costCenterRepository.ExecuteFromStoredProcedure("ADW_Organisation_MasterData_CostCenter", param.ToArray()));

        var costCenterSelectList = dataTable.ToList<CostCenterSelectListItem>();

        foreach (var costCenterSelectItem in costCenterSelectList)
        {
            // Display names join the code or name with its description only when that description
            // is not null; for example, "4000" and "Sales" become "4000 Sales", and a null
            // description leaves just "4000".
            costCenterSelectItem.CostCenterFullName = costCenterSelectItem.CostCenterName + (costCenterSelectItem.CostCenterDescription != null ? " " + costCenterSelectItem.CostCenterDescription : "");
            costCenterSelectItem.CompanyCodeFullName = costCenterSelectItem.CompanyCodeCode + (costCenterSelectItem.CompanyCodeName != null ? " " + costCenterSelectItem.CompanyCodeName : "");
        }

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = costCenterSelectList
        };
    }
}
