/*
 * Serves read and delete requests for UserDefInfosFloor rows through one injected repository and
 * wraps each result in a JsonResponse. GetAsync returns either every row or one page ordered by
 * UserDefInfosFloorID. GetByIdAsync returns a single mapped row or null data, and DeleteAsync
 * removes rows by key. Entities are converted with ToUserDefInfosFloorIOModel before they leave
 * the service. Only GetByIdAsync turns exceptions into a failed response; the other two methods
 * let them reach the caller.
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

public class UserDefInfosFloorService : IUserDefInfosFloorService, IScopedDependency
{
    private readonly IRepository<UserDefInfosFloor> _userDefInfosFloorRepository;

    public UserDefInfosFloorService(IRepository<UserDefInfosFloor> userDefInfosFloorRepository)
    {
        _userDefInfosFloorRepository = userDefInfosFloorRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize) 
    {
        // The predicate x => true selects all rows. Count and the later list call each run as
        // their own query over this same source.
        var query = _userDefInfosFloorRepository.GetAsync(x => true, cancellationToken);
        var total = query.Count();
        // A pageSize of -1 turns paging off: all rows come back without ordering, reported as page
        // 0 with PageSize set to the total.
        if (pageSize == -1) 
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToUserDefInfosFloorIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        // pageIndex is zero-based, so pageIndex 2 with pageSize 10 skips 20 rows and returns rows
        // 21 to 30 in ID order.
        var list = await query.OrderBy(x => x.UserDefInfosFloorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();        
        return new JsonResponse { IsSuccess = true, Data = list.ToUserDefInfosFloorIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken) 
    {
        try
        {
           UserDefInfosFloor? userDefInfosFloor = await _userDefInfosFloorRepository.GetAsync(x => x.UserDefInfosFloorID == id, cancellationToken).FirstOrDefaultAsync();
            var data = userDefInfosFloor?.ToUserDefInfosFloorIOModel();
            return new JsonResponse { IsSuccess = true, Data = data };
        }
        catch (System.Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.ServiceException, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken) 
    {
        await _userDefInfosFloorRepository.DeleteAsync(x => x.UserDefInfosFloorID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
