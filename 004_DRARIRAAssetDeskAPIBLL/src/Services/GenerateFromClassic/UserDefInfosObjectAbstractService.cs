/*
 * Provides list, lookup and delete operations for UserDefInfosObjectAbstract rows, each backed by
 * one injected repository and returning a JsonResponse. GetAsync counts all rows and then returns
 * either the full set or a page ordered by UserDefInfosObjectAbstractID. GetByIdAsync maps a
 * single row, or returns null data when none matches. DeleteAsync removes rows by key. Entities
 * are converted with ToUserDefInfosObjectAbstractIOModel. Only GetByIdAsync converts exceptions
 * into an error response.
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

public class UserDefInfosObjectAbstractService : IUserDefInfosObjectAbstractService, IScopedDependency
{
    private readonly IRepository<UserDefInfosObjectAbstract> _userDefInfosObjectAbstractRepository;

    public UserDefInfosObjectAbstractService(IRepository<UserDefInfosObjectAbstract> userDefInfosObjectAbstractRepository)
    {
        _userDefInfosObjectAbstractRepository = userDefInfosObjectAbstractRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize) 
    {
        var query = _userDefInfosObjectAbstractRepository.GetAsync(x => true, cancellationToken);
        var total = query.Count();
        // The value -1 is the signal for "return everything". Any other pageSize goes through the
        // ordered Skip/Take path below.
        if (pageSize == -1) 
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToUserDefInfosObjectAbstractIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        // Ordering by the ID before Skip keeps page boundaries consistent between calls. For
        // example, pageIndex 1 with pageSize 50 returns rows 51 to 100.
        var list = await query.OrderBy(x => x.UserDefInfosObjectAbstractID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();        
        return new JsonResponse { IsSuccess = true, Data = list.ToUserDefInfosObjectAbstractIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken) 
    {
        try
        {
           // An unknown ID makes FirstOrDefaultAsync return null. That null passes through the
           // null-conditional mapping as null Data, still marked successful.
           UserDefInfosObjectAbstract? userDefInfosObjectAbstract = await _userDefInfosObjectAbstractRepository.GetAsync(x => x.UserDefInfosObjectAbstractID == id, cancellationToken).FirstOrDefaultAsync();
            var data = userDefInfosObjectAbstract?.ToUserDefInfosObjectAbstractIOModel();
            return new JsonResponse { IsSuccess = true, Data = data };
        }
        catch (System.Exception ex)
        {
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.ServiceException, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken) 
    {
        // The response reports success without checking how many rows matched, and a repository
        // exception is not caught here.
        await _userDefInfosObjectAbstractRepository.DeleteAsync(x => x.UserDefInfosObjectAbstractID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
