/*
 * Serves country records to callers: a paged list, a single country by ID, save, delete and an
 * unpaged list for selection controls. All data goes through the injected repository, and Country
 * entities are mapped to CountryIOModel objects with extension methods before being returned in a
 * JsonResponse. Saving sets only the LastUpdate timestamp, with no user fields.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class CountryService : ICountryService, IScopedDependency
    {
        private readonly IRepository<Country> _countryRepository;

        public CountryService(IRepository<Country> countryRepository)
        {
            _countryRepository = countryRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // All countries are selected; the Count below covers the whole table and becomes
            // TotalCount for every page.
            var query = _countryRepository.GetAsync(x => true, cancellationToken);

            var total = query.Count();

            // pageSize -1 returns every country at once, reporting PageSize as the total, e.g. 200
            // countries give PageSize 200.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToCountryIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Sorting by CountryID keeps pages stable; Skip is pageSize times the zero-based
            // pageIndex, so pageSize 50 with pageIndex 3 skips 150 rows.
            var lst = await query.OrderBy(x => x.CountryID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (lst).ToCountryIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID gives a null entity and a successful reply with null Data.
                var entity = await _countryRepository.GetAsync(x => x.CountryID == id, cancellationToken).FirstOrDefaultAsync();
                var result = entity?.ToCountryIOModel();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Failures are caught here and sent back with SERVERERROR and the exception text.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SERVERERROR,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(CountryIOModel model, CancellationToken cancellationToken)
        {
            var country = model?.ToCountry();

            if (country != null)
            {
                // The timestamp comes from DateTime.Now, the server's local time.
                country.LastUpdate = DateTime.Now;
                await _countryRepository.UpdateAsync(country, cancellationToken, true);
            }

            // A null model skips the save and returns success with null Data.
            return new JsonResponse()
            {
                IsSuccess = true ,
                Data = country?.CountryID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The reply is a success even when no country has this ID.
            await _countryRepository.DeleteAsync(x => x.CountryID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            // Loads every country with no paging, ordering or count, so the list comes back in
            // whatever order the query returns it.
            var selectList = await _countryRepository.GetAsync(x => true, cancellationToken).ToListAsync();
            var result = selectList?.ToCountryIOModel();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = result
            };
        }
    }
}
