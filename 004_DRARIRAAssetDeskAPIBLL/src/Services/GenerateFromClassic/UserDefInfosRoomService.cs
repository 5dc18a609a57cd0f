/*
 * Reads and deletes UserDefInfosRoom records through an injected repository and reports each
 * outcome as a JsonResponse. The list call counts every row, then returns either all of them or
 * one page sorted by UserDefInfosRoomID. The id lookup converts the first match to its IO model,
 * and the delete call removes rows whose id matches. No state is held besides the repository.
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

public class UserDefInfosRoomService : IUserDefInfosRoomService, IScopedDependency
{
    private readonly IRepository<UserDefInfosRoom>  _userDefInfosRoomRepository;
    
    public UserDefInfosRoomService(IRepository<UserDefInfosRoom>  userDefInfosRoomRepository)
    {
        _userDefInfosRoomRepository = userDefInfosRoomRepository;
    }
    
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var queryResult = _userDefInfosRoomRepository.GetAsync(x => true, cancellationToken);
        int total = queryResult.Count();
        
        if(pageSize==-1)
             return new JsonResponse { IsSuccess = true, 
                                        Data = (await queryResult.ToListAsync()).ToUserDefInfosRoomIOModel(), 
                                        PageIndex = 0, 
                                        PageSize = total, 
                                        TotalCount = total };
        else
            return new JsonResponse { IsSuccess = true, 
                                        Data = (await queryResult.OrderBy(x => x.UserDefInfosRoomID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToUserDefInfosRoomIOModel(), 
                                        PageIndex = pageIndex, 
                                        PageSize = pageSize, 
                                        TotalCount = total };
    }  
    
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync yields null when no row has this id, and ?. passes that null
                // on. A missing record therefore still gives IsSuccess true with Data null.
                var userDefInfosRoom = (await _userDefInfosRoomRepository.GetAsync(x => x.UserDefInfosRoomID == id, cancellationToken).FirstOrDefaultAsync())?.ToUserDefInfosRoomIOModel();
                
                return new JsonResponse { IsSuccess = true, Data = userDefInfosRoom };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.SelectFailed, Message = e.Message };
            }
        
        }
    
    public async  Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // There is no try block here, so an exception from the repository delete reaches the
            // caller. When the delete completes, success is reported without checking how many
            // rows matched.
            await _userDefInfosRoomRepository.DeleteAsync(x => x.UserDefInfosRoomID  == id, cancellationToken );
            return new JsonResponse { IsSuccess = true };
        }
    
}
