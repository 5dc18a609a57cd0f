/*
 * Serves paged reads, single lookups and deletes of UserDefInfosContract rows through one injected
 * repository. Each result is mapped with ToUserDefInfosContractIOModel and wrapped in a
 * JsonResponse. The repository is its only state, so the methods can be called in any order.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class UserDefInfosContractService : IUserDefInfosContractService, IScopedDependency
{
    private readonly IRepository<UserDefInfosContract> _userDefInfosContractRepository;

    public UserDefInfosContractService(IRepository<UserDefInfosContract> userDefInfosContractRepository)
    {
        _userDefInfosContractRepository = userDefInfosContractRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {

        var query = _userDefInfosContractRepository.GetAsync(x => true, cancellationToken);

        // Counted before paging, so TotalCount is every row, not the size of the page returned.
        var totalRecord = query.Count();

        // A pageSize of -1 turns paging off: all rows come back, PageSize reports the row count
        // and PageIndex is 0.
        if (pageSize == -1)
        {
            var items = await query.ToListAsync();

            return new JsonResponse { IsSuccess = true, Data = items.ToUserDefInfosContractIOModel(), PageIndex = 0, PageSize = totalRecord, TotalCount = totalRecord };
        }

        // pageIndex is zero-based, so pageIndex 2 with pageSize 10 skips 20 rows and returns rows
        // 21 to 30 by ascending ID. The OrderBy keeps the pages stable from one call to the next.
        var data = await query.OrderBy(x => x.UserDefInfosContractID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        var result = new JsonResponse
        {
            IsSuccess = true,
            Data = data.ToUserDefInfosContractIOModel(),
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

            // An unknown id gives null here, so the response is still a success, with null Data.
            var result = await _userDefInfosContractRepository.GetAsync(x => x.UserDefInfosContractID == id, cancellationToken).FirstOrDefaultAsync();

            var resultData = result?.ToUserDefInfosContractIOModel();

            var response = new JsonResponse { IsSuccess = true, Data = resultData };

            return response;
        }
        catch (Exception ex)
        {

            // Any exception from the lookup or the mapping becomes a failure response with
            // GeneralException and the exception's message.
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message }; ;
        }
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // There is no catch, so repository errors reach the caller, and an id that matches no row
        // still gets a success response.
        await _userDefInfosContractRepository.DeleteAsync(x => x.UserDefInfosContractID == id, cancellationToken);

        var response = new JsonResponse { IsSuccess = true };

        return response;
    }

}
