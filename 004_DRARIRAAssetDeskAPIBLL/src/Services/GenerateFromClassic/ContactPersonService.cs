/*
 * Serves paged listing, lookup by ID, store, delete and a select list for ContactPerson records,
 * each wrapped in a JsonResponse. The injected repository backs every method, with queries
 * materialised through Entity Framework Core. StoreAsync maps the IO model to an entity, stamps
 * the change time and the current user from the context service, and passes it to the repository's
 * update. The select list is the only read that filters out rows flagged IsDeleted.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ContactPersonService : IContactPersonService, IScopedDependency
    {
        private readonly IRepository<ContactPerson> _contactPersonRepository;
        private readonly ICurrentContextService _currentContextService;
        public ContactPersonService(IRepository<ContactPerson> contactPersonRepository, ICurrentContextService currentContextService)
        {
            _contactPersonRepository = contactPersonRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Pages contact persons ordered by ContactPersonID, skipping pageSize times pageIndex
        /// rows; pageIndex 3 with pageSize 5 gives rows 16 to 20. A pageSize of -1 returns all rows
        /// unordered, with PageSize set to the total. TotalCount is counted before paging.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _contactPersonRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            if (pageSize == -1)
            {
                var result = new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToContactPersonIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

                return result;
            }
            var resultList = await query
                .OrderBy(x => x.ContactPersonID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = resultList.ToContactPersonIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// An unmatched ID yields success with null Data. Only an exception yields
        /// TransactionFailed with its message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var resultList = await _contactPersonRepository.GetAsync(x => x.ContactPersonID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = resultList?.ToContactPersonIOModel(),
                };
            }
            catch (System.Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.TransactionFailed,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ContactPersonIOModel model, CancellationToken cancellationToken)
        {
            // A null model means nothing is written, though the response still claims success with
            // null Data.
            var item = model?.ToContactPerson();
            var currentUserName = _currentContextService.GetCurrentUserName();
            
            if (item != null)
            {
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUserName;
                item.LastUpdateLogOnUser = currentUserName;

                await _contactPersonRepository.UpdateAsync(item, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ContactPersonID
            };
        }
        
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned whether or not a row matched the ID.
            await _contactPersonRepository.DeleteAsync(x => x.ContactPersonID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
        
        /// <summary>
        /// Returns every contact person whose IsDeleted flag is false, unpaged and as full IO
        /// models. GetAsync and GetByIdAsync apply no IsDeleted filter.
        /// </summary>
        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            var query = await _contactPersonRepository.GetAsync(x => x.IsDeleted == false, cancellationToken).ToListAsync();
            var result = new JsonResponse
            {
                IsSuccess = true,
                Data = query.ToContactPersonIOModel(),
            };

            return result;
        }
    }
}
