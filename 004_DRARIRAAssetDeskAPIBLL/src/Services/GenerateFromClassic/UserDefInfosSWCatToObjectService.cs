/*
 * Serves paged, single-item and delete access to UserDefInfosSWCatToObject rows through the
 * injected repository. Entities are turned into IO models by the
 * ToUserDefInfosSWCatToObjectIOModel extensions, and every outcome is wrapped in a JsonResponse.
 * Each method builds its own repository query and runs it only at Count, ToListAsync or
 * FirstOrDefaultAsync, so calls share no state beyond the repository.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using static DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.Extensions;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserDefInfosSWCatToObjectService : IUserDefInfosSWCatToObjectService, IScopedDependency
    {
        private readonly IRepository<UserDefInfosSWCatToObject> _userDefInfosSWCatToObjectRepository;

        public UserDefInfosSWCatToObjectService(IRepository<UserDefInfosSWCatToObject> userDefInfosSWCatToObjectRepository)
        {
            _userDefInfosSWCatToObjectRepository = userDefInfosSWCatToObjectRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // This query is not awaited and has no filter. It is reused for both the total and the
            // page, so the count runs as its own round trip before any rows are read.
            var result = _userDefInfosSWCatToObjectRepository.GetAsync(x => true, cancellationToken);
            var total = result.Count();

            // A page size of -1 means "everything". All rows come back without ordering, and
            // PageSize reports the total so the client sees a single page.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToUserDefInfosSWCatToObjectIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps page boundaries stable between calls. pageIndex is zero-based,
            // so pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var userDefInfosSWCatToObjectList = await result.OrderBy(x => x.UserDefInfosSWCatToObjectID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = userDefInfosSWCatToObjectList.ToUserDefInfosSWCatToObjectIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID yields null through the null-conditional, so the response is still
                // successful, with Data null.
                var result = (await _userDefInfosSWCatToObjectRepository.GetAsync(x => x.UserDefInfosSWCatToObjectID == id, cancellationToken).FirstOrDefaultAsync())?.ToUserDefInfosSWCatToObjectIOModel();

                return await Task.FromResult(new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                });
            }
            catch (Exception e)
            {
                // Any exception from the lookup or the mapping becomes a failed response carrying
                // only the exception message, so callers must check IsSuccess.
                return await Task.FromResult(new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.NotSuccess,
                    Message = e.Message
                });
            }
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // There is no catch here, so a failing delete surfaces as an exception. The success
            // response does not report how many rows matched.
            await _userDefInfosSWCatToObjectRepository.DeleteAsync(x => x.UserDefInfosSWCatToObjectID == id, cancellationToken: cancellationToken);

            return await Task.FromResult(new JsonResponse
            {
                IsSuccess = true
            });
        }

    }
}
