/*
 * Lists, fetches and deletes UserDefInfosDevice records through an injected repository, and
 * answers each call with a JsonResponse. Entities go through ToUserDefInfosDeviceIOModel before
 * they are returned. The only state the methods share is the repository.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class UserDefInfosDeviceService : IUserDefInfosDeviceService, IScopedDependency
{
    private readonly IRepository<UserDefInfosDevice> _userDefInfosDeviceRepository;

    public UserDefInfosDeviceService(IRepository<UserDefInfosDevice> userDefInfosDeviceRepository)
    {
        _userDefInfosDeviceRepository = userDefInfosDeviceRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {

        // Every device row matches this filter. The count, the full list and the page all build on
        // this one query.
        var anyStatement = _userDefInfosDeviceRepository.GetAsync(x => true, cancellationToken);

        // The count ignores paging, so a client can work out the number of pages from TotalCount
        // and PageSize.
        var totalRecord = anyStatement.Count();

        // With -1 the whole table is returned in one response, and PageSize is set to the total.
        if (pageSize == -1)
        {
            var items = await anyStatement.ToListAsync();

            return new JsonResponse { IsSuccess = true, Data = items.ToUserDefInfosDeviceIOModel(), PageIndex = 0, PageSize = totalRecord, TotalCount = totalRecord };
        }

        // Paging is done in ID order. For example, pageIndex 3 with pageSize 5 skips 15 rows and
        // yields rows 16 to 20.
        var data = await anyStatement.OrderBy(x => x.UserDefInfosDeviceID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        var result = new JsonResponse
        {
            IsSuccess = true,
            Data = data.ToUserDefInfosDeviceIOModel(),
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

            // No match gives a null entity, and the result is a success with empty Data, not an
            // error.
            var result = await _userDefInfosDeviceRepository.GetAsync(x => x.UserDefInfosDeviceID == id, cancellationToken).FirstOrDefaultAsync();

            var resultData = result?.ToUserDefInfosDeviceIOModel();

            var response = new JsonResponse { IsSuccess = true, Data = resultData };

            return response;
        }
        catch (Exception ex)
        {

            // Any exception is caught and turned into IsSuccess false, with GeneralException and
            // the exception's message.
            return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GeneralException, Message = ex.Message }; ;
        }
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // With no try/catch, exceptions from the delete propagate. The success response does not
        // depend on whether any row was removed.
        await _userDefInfosDeviceRepository.DeleteAsync(x => x.UserDefInfosDeviceID == id, cancellationToken);

        var response = new JsonResponse { IsSuccess = true };

        return response;
    }

}
