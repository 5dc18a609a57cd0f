/*
 * Gives read access to UserDefInfosDepartment rows, page by page or one at a time, and deletes
 * rows by id, all through a single repository. Each result is converted by
 * ToUserDefInfosDepartmentIOModel and returned inside a JsonResponse. Nothing is kept between
 * calls except the injected repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class UserDefInfosDepartmentService : IUserDefInfosDepartmentService, IScopedDependency
{
    private readonly IRepository<UserDefInfosDepartment> _userDefInfosDepartmentRepository;

    public UserDefInfosDepartmentService(IRepository<UserDefInfosDepartment> userDefInfosDepartmentRepository)
    {
        _userDefInfosDepartmentRepository = userDefInfosDepartmentRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {

        // The always-true filter selects every department row. The count and the page below are
        // both built from this one query.
        var anyStatement = _userDefInfosDepartmentRepository.GetAsync(x => true, cancellationToken);

        // Taken on the unpaged query, so TotalCount stays the same whichever page is asked for.
        var totalRecord = anyStatement.Count();

        // -1 is the value that means "all rows". The reply then reports PageIndex 0 and a PageSize
        // equal to the total count.
        if (pageSize == -1)
        {
            var items = await anyStatement.ToListAsync();

            return new JsonResponse { IsSuccess = true, Data = items.ToUserDefInfosDepartmentIOModel(), PageIndex = 0, PageSize = totalRecord, TotalCount = totalRecord };
        }

        // For example, pageIndex 0 and pageSize 25 skip nothing and return the first 25 rows by
        // ascending ID. Any other pageSize is used exactly as given.
        var data = await anyStatement.OrderBy(x => x.UserDefInfosDepartmentID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        var result = new JsonResponse
        {
            IsSuccess = true,
            Data = data.ToUserDefInfosDepartmentIOModel(),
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

            // FirstOrDefaultAsync returns null when no row has this id, and the null passes
            // through the ?. as null Data.
            var result = await _userDefInfosDepartmentRepository.GetAsync(x => x.UserDefInfosDepartmentID == id, cancellationToken).FirstOrDefaultAsync();

            var resultData = result?.ToUserDefInfosDepartmentIOModel();

            var response = new JsonResponse { IsSuccess = true, Data = resultData };

            return response;
        }
        catch (Exception ex)
        {

            // Failures are reported in the response rather than thrown, with the exception message
            // passed on to the caller.
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message }; ;
        }
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Errors are not caught here. Success is reported even when no row had this id.
        await _userDefInfosDepartmentRepository.DeleteAsync(x => x.UserDefInfosDepartmentID == id, cancellationToken);

        var response = new JsonResponse { IsSuccess = true };

        return response;
    }

}
