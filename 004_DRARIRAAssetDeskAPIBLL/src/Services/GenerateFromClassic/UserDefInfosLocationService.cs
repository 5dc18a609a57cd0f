/*
 * Reads and deletes UserDefInfosLocation rows through one injected repository and answers every
 * call with a JsonResponse. Paged reads order by UserDefInfosLocationID and report the page, the
 * page size and the full count. A pageSize of -1 returns the whole set in one response. Rows are
 * mapped with ToUserDefInfosLocationIOModel. GetByIdAsync reports failures in the response;
 * GetAsync and DeleteAsync do not catch exceptions.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class UserDefInfosLocationService : IUserDefInfosLocationService, IScopedDependency
{
    private readonly IRepository<UserDefInfosLocation> _userDefInfosLocationRepository;

    public UserDefInfosLocationService(IRepository<UserDefInfosLocation> userDefInfosLocationRepository)
    {
        _userDefInfosLocationRepository = userDefInfosLocationRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize) 
    {
        var query = _userDefInfosLocationRepository.GetAsync(x => true, cancellationToken);
        var total = query.Count();
        // In this unpaged branch, PageSize echoes the row count rather than the requested -1, and
        // PageIndex is fixed at 0.
        if (pageSize == -1) 
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToUserDefInfosLocationIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        // Skip takes pageSize * pageIndex, so page 0 starts at the first row and page 3 of size 25
        // starts at row 76.
        var list = await query.OrderBy(x => x.UserDefInfosLocationID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();        
        return new JsonResponse { IsSuccess = true, Data = list.ToUserDefInfosLocationIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken) 
    {
        try
        {
           // No match gives null from FirstOrDefaultAsync, and the response then carries null Data
           // with IsSuccess true.
           UserDefInfosLocation? userDefInfosLocation = await _userDefInfosLocationRepository.GetAsync(x => x.UserDefInfosLocationID == id, cancellationToken).FirstOrDefaultAsync();
            var data = userDefInfosLocation?.ToUserDefInfosLocationIOModel();
            return new JsonResponse { IsSuccess = true, Data = data };
        }
        catch (System.Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.ServiceException, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken) 
    {
        // IsSuccess is true whether or not a row with this ID existed. Exceptions from the
        // repository are not caught here and reach the caller.
        await _userDefInfosLocationRepository.DeleteAsync(x => x.UserDefInfosLocationID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
