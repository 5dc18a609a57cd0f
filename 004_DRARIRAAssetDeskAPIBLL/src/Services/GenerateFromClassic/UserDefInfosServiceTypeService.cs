/*
 * Handles listing, single lookup and deletion of UserDefInfosServiceType records. Each call goes
 * through one injected repository and returns a JsonResponse. Listing takes the full count before
 * it loads either every row or one page sorted by UserDefInfosServiceTypeID. Lookup maps the first
 * row with the given id to its IO model, and delete removes by id.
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

public class UserDefInfosServiceTypeService : IUserDefInfosServiceTypeService, IScopedDependency
{
    private readonly IRepository<UserDefInfosServiceType>  _userDefInfosServiceTypeRepository;
    
    public UserDefInfosServiceTypeService(IRepository<UserDefInfosServiceType>  userDefInfosServiceTypeRepository)
    {
        _userDefInfosServiceTypeRepository = userDefInfosServiceTypeRepository;
    }
    
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var queryResult = _userDefInfosServiceTypeRepository.GetAsync(x => true, cancellationToken);
        // The count runs on the full, unpaged query, so TotalCount reflects every row whatever
        // page is asked for.
        int total = queryResult.Count();
        
        // With -1 the whole set is loaded without sorting, PageIndex is reported as 0, and
        // PageSize is reported as the total.
        if(pageSize==-1)
             return new JsonResponse { IsSuccess = true, 
                                        Data = (await queryResult.ToListAsync()).ToUserDefInfosServiceTypeIOModel(), 
                                        PageIndex = 0, 
                                        PageSize = total, 
                                        TotalCount = total };
        else
            return new JsonResponse { IsSuccess = true, 
                                        Data = (await queryResult.OrderBy(x => x.UserDefInfosServiceTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToUserDefInfosServiceTypeIOModel(), 
                                        PageIndex = pageIndex, 
                                        PageSize = pageSize, 
                                        TotalCount = total };
    }  
    
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // If no row matches, the ?. leaves the result null, so the reply is a success with
                // Data null rather than an error.
                var userDefInfosServiceType = (await _userDefInfosServiceTypeRepository.GetAsync(x => x.UserDefInfosServiceTypeID == id, cancellationToken).FirstOrDefaultAsync())?.ToUserDefInfosServiceTypeIOModel();
                
                return new JsonResponse { IsSuccess = true, Data = userDefInfosServiceType };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.SelectFailed, Message = e.Message };
            }
        
        }
    
    public async  Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Exceptions from this delete are not caught. After it finishes, success is returned
            // even if no row had this id.
            await _userDefInfosServiceTypeRepository.DeleteAsync(x => x.UserDefInfosServiceTypeID  == id, cancellationToken );
            return new JsonResponse { IsSuccess = true };
        }
    
}
