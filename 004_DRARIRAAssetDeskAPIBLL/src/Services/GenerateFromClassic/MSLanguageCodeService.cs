/*
 * Provides paged listing, lookup by ID, saving and deletion of language-code records over an
 * injected repository, returning every result inside a JsonResponse. Queries come from the
 * repository's GetAsync with a predicate, are materialized with EF Core, and are converted to IO
 * models before returning. Saves convert the IO model to an entity, stamp it, and pass it to
 * UpdateAsync, while deletes pass only a predicate. No state is kept apart from the repository.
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
    public class MSLanguageCodeService : IMSLanguageCodeService, IScopedDependency
    {
        private readonly IRepository<MSLanguageCode> _mSLanguageCodeRepository;
    
        public MSLanguageCodeService(IRepository<MSLanguageCode> mSLanguageCodeRepository)
        {
            _mSLanguageCodeRepository = mSLanguageCodeRepository;
        }
        
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _mSLanguageCodeRepository.GetAsync(x => true, cancellationToken);
            // The total is taken from the unpaged query in its own step, so it counts all rows
            // regardless of pageIndex and pageSize.
            var total = query.Count();

            // With pageSize -1 paging is bypassed: all rows are returned in no set order, and
            // PageSize is reported as the total with PageIndex 0.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToMSLanguageCodeIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Sorting by ID before Skip and Take fixes row order across pages; pageIndex 0 with
            // pageSize 25 returns the first 25 rows, and pageIndex 1 the next 25.
            var data = await query.OrderBy(x => x.MSLanguageCodeID).Skip(pageSize * pageIndex)
                                  .Take(pageSize)
                                  .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToMSLanguageCodeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Exceptions raised by the lookup become a failed response with ErrorCode
            // ResponseFromWebApi instead of propagating.
            try
            {
                var item = await _mSLanguageCodeRepository.GetAsync(x => x.MSLanguageCodeID == id, cancellationToken).FirstOrDefaultAsync();
                // When no row has the ID, the call still succeeds and Data is null.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToMSLanguageCodeIOModel() : (MSLanguageCodeIOModel?)null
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

        public async Task<JsonResponse> StoreAsync(MSLanguageCodeIOModel model, CancellationToken cancellationToken)
        {
            // If the model is null, no update happens and the response is a success with null
            // Data.
            var modelToSave = model?.ToMSLanguageCode();

            if (modelToSave != null)
            {
                // The stored timestamp is always the server's local time at the moment of saving.
                modelToSave.LastUpdate = DateTime.Now;
                await _mSLanguageCodeRepository.UpdateAsync(modelToSave, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = modelToSave?.MSLanguageCodeID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No row count is checked, so deleting an absent ID also returns success.
            await _mSLanguageCodeRepository.DeleteAsync(x => x.MSLanguageCodeID == id, cancellationToken, true);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
