/*
 * Offers the same paged, by-ID and delete operations for UserDefInfosSWCatalog rows. It reads and
 * deletes through the injected repository and maps entities with the
 * ToUserDefInfosSWCatalogIOModel extensions. Results and errors come back as JsonResponse objects,
 * and queries are only executed when counted or materialised.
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
    public class UserDefInfosSWCatalogService : IUserDefInfosSWCatalogService, IScopedDependency
    {
        private readonly IRepository<UserDefInfosSWCatalog> _userDefInfosSWCatalogRepository;

        public UserDefInfosSWCatalogService(IRepository<UserDefInfosSWCatalog> userDefInfosSWCatalogRepository)
        {
            _userDefInfosSWCatalogRepository = userDefInfosSWCatalogRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The unfiltered query is left unexecuted so that the count and the page can both be
            // derived from it. That costs two separate database reads.
            var result = _userDefInfosSWCatalogRepository.GetAsync(x => true, cancellationToken);
            var total = result.Count();

            // With pageSize -1 every row is returned without ordering, PageIndex is 0, and
            // PageSize is set to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToUserDefInfosSWCatalogIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Sorting by UserDefInfosSWCatalogID is what makes Skip/Take pages repeatable.
            // Example: pageIndex 0 and pageSize 25 return the first 25 IDs.
            var userDefInfosSWCatalogList = await result.OrderBy(x => x.UserDefInfosSWCatalogID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = userDefInfosSWCatalogList.ToUserDefInfosSWCatalogIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row has this ID, FirstOrDefaultAsync gives null and Data stays null, yet
                // IsSuccess is true.
                var result = (await _userDefInfosSWCatalogRepository.GetAsync(x => x.UserDefInfosSWCatalogID == id, cancellationToken).FirstOrDefaultAsync())?.ToUserDefInfosSWCatalogIOModel();

                return await Task.FromResult(new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                });
            }
            catch (Exception e)
            {
                // Failures are reported in the response rather than thrown, with
                // ErrorCodes.NotSuccess and the exception text.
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
            // Errors from the delete propagate to the caller, because no try/catch guards this
            // call.
            await _userDefInfosSWCatalogRepository.DeleteAsync(x => x.UserDefInfosSWCatalogID == id, cancellationToken: cancellationToken);

            return await Task.FromResult(new JsonResponse
            {
                IsSuccess = true
            });
        }

    }
}
