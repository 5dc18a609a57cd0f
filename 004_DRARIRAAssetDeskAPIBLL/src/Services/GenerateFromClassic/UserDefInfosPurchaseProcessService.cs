/*
 * Serves read and delete requests for UserDefInfosPurchaseProcess records through one injected
 * repository and wraps every result in a JsonResponse. Listing counts all rows first, then loads
 * either all of them or one page ordered by UserDefInfosPurchaseProcessID. A lookup by id maps the
 * first match to its IO model, and deletion removes rows by id. The class holds no state besides
 * the repository, so its calls need no particular order.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class UserDefInfosPurchaseProcessService : IUserDefInfosPurchaseProcessService, IScopedDependency
{
    private readonly IRepository<UserDefInfosPurchaseProcess>  _userDefInfosPurchaseProcessRepository;
    
    public UserDefInfosPurchaseProcessService(IRepository<UserDefInfosPurchaseProcess>  userDefInfosPurchaseProcessRepository)
    {
        _userDefInfosPurchaseProcessRepository = userDefInfosPurchaseProcessRepository;
    }
    
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The predicate x => true matches every row. The query is run twice: once for the count
        // and once for the list.
        var queryResult = _userDefInfosPurchaseProcessRepository.GetAsync(x => true, cancellationToken);
        int total = queryResult.Count();
        
        // A pageSize of -1 turns paging off. Every row is returned unsorted, with PageIndex 0 and
        // PageSize set to the total, so the reply reads as one full page.
        if(pageSize==-1)
             return new JsonResponse { IsSuccess = true, 
                                        Data = (await queryResult.ToListAsync()).ToUserDefInfosPurchaseProcessIOModel(), 
                                        PageIndex = 0, 
                                        PageSize = total, 
                                        TotalCount = total };
        else
            return new JsonResponse { IsSuccess = true, 
                                        Data = (await queryResult.OrderBy(x => x.UserDefInfosPurchaseProcessID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToUserDefInfosPurchaseProcessIOModel(), 
                                        PageIndex = pageIndex, 
                                        PageSize = pageSize, 
                                        TotalCount = total };
    }  
    
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var userDefInfosPurchaseProcess = (await _userDefInfosPurchaseProcessRepository.GetAsync(x => x.UserDefInfosPurchaseProcessID == id, cancellationToken).FirstOrDefaultAsync())?.ToUserDefInfosPurchaseProcessIOModel();
                
                return new JsonResponse { IsSuccess = true, Data = userDefInfosPurchaseProcess };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.SelectFailed, Message = e.Message };
            }
        
        }
    
    public async  Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _userDefInfosPurchaseProcessRepository.DeleteAsync(x => x.UserDefInfosPurchaseProcessID  == id, cancellationToken );
            return new JsonResponse { IsSuccess = true };
        }
    
}
