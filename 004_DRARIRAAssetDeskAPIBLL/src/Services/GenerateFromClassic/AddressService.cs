/*
 * Provides paged listing, lookup by id, update and delete of address records through a generic
 * repository, and wraps each result in a JsonResponse. Reads build a query with the repository's
 * GetAsync predicate, materialize it with ToListAsync or FirstOrDefaultAsync, and map entities to
 * IO models with ToAddressIOModel. StoreAsync maps the incoming model back with ToAddress, stamps
 * the last-update fields with the current user name and calls UpdateAsync. In this file only
 * GetByIdAsync turns an exception into a failure response; the other methods let exceptions
 * propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class AddressService : IAddressService, IScopedDependency
    {
        private readonly DRARIRA.AssetDesk.API.Core.Data.IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Address> _addressRepository;
        private readonly ICurrentContextService _currentContextService;

        public AddressService(DRARIRA.AssetDesk.API.Core.Data.IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Address> addressRepository,
            ICurrentContextService currentContextService)
        {
            _addressRepository = addressRepository;
            _currentContextService = currentContextService;
        }

        public async Task<DRARIRA.AssetDesk.API.Core.Response.JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The always-true predicate selects every address; Count runs on the whole set before
            // any paging, so TotalCount is the full row count and not the page size.
            var source = _addressRepository.GetAsync((DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.Address x) => true, cancellationToken);
            int total = source.Count();
            // A pageSize of -1 means no paging: every row is returned, PageIndex is reported as 0
            // and PageSize as the total.
            if (pageSize == -1)
            {
                return new DRARIRA.AssetDesk.API.Core.Response.JsonResponse
                {
                    IsSuccess = true,
                    Data = (await source.ToListAsync()).ToAddressIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // pageIndex is zero-based, for example pageIndex 2 with pageSize 10 skips 20 rows and
            // returns rows 21 to 30; ordering by AddressID keeps pages stable between calls.
            return new DRARIRA.AssetDesk.API.Core.Response.JsonResponse
            {
                IsSuccess = true,
                Data = (await source.OrderBy(x => x.AddressID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync()).ToAddressIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<DRARIRA.AssetDesk.API.Core.Response.JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing id gives null here, which still yields IsSuccess true with null Data,
                // so not-found is not reported as an error.
                Address address = await _addressRepository.GetAsync((Address x) => x.AddressID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = ((address != null) ? address.ToAddressIOModel() : null)
                };
            }
            catch (Exception ex)
            {

                // Any exception from the query is reported as DatabaseNotFound, with the exception
                // text as the message.
                var result =  new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode =ErrorCodes.DatabaseNotFound,
                    Message = ex.Message
                };
                return result;
            }
            
        }


       

        public async Task<DRARIRA.AssetDesk.API.Core.Response.JsonResponse> StoreAsync(AddressIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves address null, so no update happens and the response is still a
            // success with null Data.
            Address address = ((model != null) ? model.ToAddress() : null);
            string currentUserName = _currentContextService.GetCurrentUserName();
            if (address != null)
            {
                // The timestamp uses local server time, and the same user name is written to both
                // user fields.
                address.LastUpdate = DateTime.Now;
                address.LastUpdateUser = currentUserName;
                address.LastUpdateLogOnUser = currentUserName;
                await _addressRepository.UpdateAsync(address, cancellationToken);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = address?.AddressID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned whether or not any row matched the id.
            await _addressRepository.DeleteAsync((Address x) => x.AddressID == id, cancellationToken);
            return new DRARIRA.AssetDesk.API.Core.Response.JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
