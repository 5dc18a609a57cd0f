/*
 * Exposes read and delete operations on user-defined building info records through a repository: a
 * paged or full listing, a lookup by ID, and deletion by ID. Each method returns a JsonResponse,
 * with entities converted to IO models by extension methods. No create or update path is offered
 * here, and only the lookup by ID turns exceptions into a failed response.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserDefInfosBuildingService : IUserDefInfosBuildingService, IScopedDependency
    {

        private readonly IRepository<UserDefInfosBuilding> _userDefInfosBuildingRepository;
        public UserDefInfosBuildingService(IRepository<UserDefInfosBuilding> userDefInfosBuildingRepository)
        {
            _userDefInfosBuildingRepository = userDefInfosBuildingRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
            int pageIndex,
            int pageSize)
        {
            var items = _userDefInfosBuildingRepository.GetAsync(x => true, cancellationToken, null);

            // The total is counted over every row before paging and returned as TotalCount.
            int total = items.Count();

            // A page size of -1 returns all rows unpaged, reporting PageIndex 0 and PageSize equal
            // to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToUserDefInfosBuildingIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Pages are ordered by ID; pageIndex 1 with pageSize 50 skips 50 rows and returns rows
            // 51 to 100.
            var lst = await items.OrderBy(x => x.UserDefInfosBuildingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = lst.ToUserDefInfosBuildingIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID gives null Data in a successful response, not an error.
                var userdefinfosbuilding = await _userDefInfosBuildingRepository.GetAsync(x => x.UserDefInfosBuildingID
                    == id, cancellationToken, null).FirstOrDefaultAsync(); 

                UserDefInfosBuildingIOModel? ioModel = userdefinfosbuilding == null ? null : userdefinfosbuilding.ToUserDefInfosBuildingIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = ioModel
                };
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a failed response with InternalServerError and the
                // exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.InternalServerError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not a row matched, and repository exceptions
            // propagate to the caller.
            await _userDefInfosBuildingRepository.DeleteAsync(x => x.UserDefInfosBuildingID == id,
                cancellationToken,true);
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }

    }
}
