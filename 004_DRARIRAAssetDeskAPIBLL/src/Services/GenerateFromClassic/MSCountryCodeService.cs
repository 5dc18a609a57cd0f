/*
 * Serves paged lists, single lookups, saves and deletes of country-code records. Each method
 * builds a query or command on the injected repository and wraps the result, mapped to IO models,
 * in a JsonResponse. Reads narrow the repository's GetAsync query with a predicate before
 * materializing it. Writes hand a mapped entity or a predicate to UpdateAsync or DeleteAsync. The
 * class holds no state besides the repository, so its methods need no particular call order.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class MSCountryCodeService : IMSCountryCodeService, IScopedDependency
    {
        private readonly IRepository<MSCountryCode> _mSCountryCodeRepository;
    
        public MSCountryCodeService(IRepository<MSCountryCode> mSCountryCodeRepository)
        {
            _mSCountryCodeRepository = mSCountryCodeRepository;
        }
        
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _mSCountryCodeRepository.GetAsync(x => true, cancellationToken);
            // The count runs over the whole unfiltered query before any paging, so TotalCount
            // reflects every row, not just the returned page.
            var total = query.Count();

            // A page size of -1 means return everything: the full set comes back unordered, with
            // PageIndex 0 and PageSize equal to the total, so it reads as a single page.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToMSCountryCodeIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps pages stable between calls; for example, pageIndex 2 and
            // pageSize 10 skip 20 rows and return rows 21 to 30.
            var data = await query.OrderBy(x => x.MSCountryCodeID).Skip(pageSize * pageIndex)
                                  .Take(pageSize)
                                  .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToMSCountryCodeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Only this method catches exceptions, turning a failed lookup into an unsuccessful
            // response carrying the exception message.
            try
            {
                var item = await _mSCountryCodeRepository.GetAsync(x => x.MSCountryCodeID == id, cancellationToken).FirstOrDefaultAsync();
                // An unknown ID is still a success, with null Data; the cast gives both branches
                // of the conditional the same type.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToMSCountryCodeIOModel() : (MSCountryCodeIOModel?)null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ResponseFromWebApi,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(MSCountryCodeIOModel model, CancellationToken cancellationToken)
        {
            // A null model maps to null, so nothing is saved, yet the response still reports
            // success with null Data; exceptions from mapping or saving are not caught and reach
            // the caller.
            var modelToSave = model?.ToMSCountryCode();

            if (modelToSave != null)
            {
                // Local server time is stamped here and replaces whatever LastUpdate value the
                // caller supplied.
                modelToSave.LastUpdate = DateTime.Now;
                await _mSCountryCodeRepository.UpdateAsync(modelToSave, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = modelToSave?.MSCountryCodeID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response reports success whether or not any row matched the ID.
            await _mSCountryCodeRepository.DeleteAsync(x => x.MSCountryCodeID == id, cancellationToken, true);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
