/*
 * Handles UserDefInfosEmployee rows for the API: all of them or one page, one by id, or a delete
 * by id. Rows are mapped with ToUserDefInfosEmployeeIOModel and returned in a JsonResponse that
 * carries success and paging fields. The single repository field is all the state there is.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class UserDefInfosEmployeeService : IUserDefInfosEmployeeService, IScopedDependency
{
    private readonly IRepository<UserDefInfosEmployee> _userDefInfosEmployeeRepository;

    public UserDefInfosEmployeeService(IRepository<UserDefInfosEmployee> userDefInfosEmployeeRepository)
    {
        _userDefInfosEmployeeRepository = userDefInfosEmployeeRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {

        // Selects every employee row. The same query feeds both the count and the paged fetch.
        var anyStatement = _userDefInfosEmployeeRepository.GetAsync(x => true, cancellationToken);

        // Runs before any Skip or Take, so TotalCount is the size of the whole table.
        var totalRecord = anyStatement.Count();

        // pageSize -1 means "everything", so the page arguments are ignored and PageIndex comes
        // back as 0.
        if (pageSize == -1)
        {
            var items = await anyStatement.ToListAsync();

            return new JsonResponse { IsSuccess = true, Data = items.ToUserDefInfosEmployeeIOModel(), PageIndex = 0, PageSize = totalRecord, TotalCount = totalRecord };
        }

        // Rows are ordered by ID before skipping. For example, pageIndex 1 with pageSize 20 skips
        // 20 rows and returns rows 21 to 40.
        var data = await anyStatement.OrderBy(x => x.UserDefInfosEmployeeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        var result = new JsonResponse
        {
            IsSuccess = true,
            Data = data.ToUserDefInfosEmployeeIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = totalRecord
        };


        return result;
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {

            // The first row with this id, or null when there is none. A null still gives IsSuccess
            // true with null Data.
            var result = await _userDefInfosEmployeeRepository.GetAsync(x => x.UserDefInfosEmployeeID == id, cancellationToken).FirstOrDefaultAsync();

            var resultData = result?.ToUserDefInfosEmployeeIOModel();

            var response = new JsonResponse { IsSuccess = true, Data = resultData };

            return response;
        }
        catch (Exception ex)
        {

            // An exception in the lookup or the mapping is reported as a failure response, not
            // rethrown.
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message }; ;
        }
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Nothing is caught here. A missing id still ends in a success response.
        await _userDefInfosEmployeeRepository.DeleteAsync(x => x.UserDefInfosEmployeeID == id, cancellationToken);

        var response = new JsonResponse { IsSuccess = true };

        return response;
    }
}
