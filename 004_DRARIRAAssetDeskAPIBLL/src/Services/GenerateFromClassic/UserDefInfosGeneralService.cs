/*
 * Exposes UserDefInfosGeneral rows to callers as JsonResponse objects, reading and deleting them
 * through a single injected repository. GetAsync lists all rows when pageSize is -1 and otherwise
 * one page ordered by UserDefInfosGeneralID. GetByIdAsync looks up one row by key, and DeleteAsync
 * removes matching rows. Entities are mapped to IO models with ToUserDefInfosGeneralIOModel. Only
 * the lookup by ID catches exceptions.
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

public class UserDefInfosGeneralService : IUserDefInfosGeneralService, IScopedDependency
{
    private readonly IRepository<UserDefInfosGeneral> _userDefInfosGeneralRepository;

    public UserDefInfosGeneralService(IRepository<UserDefInfosGeneral> userDefInfosGeneralRepository)
    {
        _userDefInfosGeneralRepository = userDefInfosGeneralRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize) 
    {
        var query = _userDefInfosGeneralRepository.GetAsync(x => true, cancellationToken);
        // TotalCount carries the full row count whatever page is asked for. For example, 45 rows
        // with pageSize 20 give three pages, and the last page holds 5 rows.
        var total = query.Count();
        if (pageSize == -1) 
        {
            return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToUserDefInfosGeneralIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
        }
        var list = await query.OrderBy(x => x.UserDefInfosGeneralID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();        
        return new JsonResponse { IsSuccess = true, Data = list.ToUserDefInfosGeneralIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken) 
    {
        try
        {
           // FirstOrDefaultAsync yields null when no ID matches. The null-conditional on the next
           // line then leaves Data null while IsSuccess stays true, so a missing row is not
           // reported as an error.
           UserDefInfosGeneral? userDefInfosGeneral = await _userDefInfosGeneralRepository.GetAsync(x => x.UserDefInfosGeneralID == id, cancellationToken).FirstOrDefaultAsync();
            var data = userDefInfosGeneral?.ToUserDefInfosGeneralIOModel();
            return new JsonResponse { IsSuccess = true, Data = data };
        }
        catch (System.Exception ex)
        {
            // Any exception from the query or the mapping is returned as IsSuccess false with
            // ErrorCodes.ServiceException and the exception's message instead of being thrown.
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.ServiceException, Message = ex.Message };
        }
    }
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken) 
    {
        await _userDefInfosGeneralRepository.DeleteAsync(x => x.UserDefInfosGeneralID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
