/*
 * Exposes paged listing, lookup by ID, store and delete for ValueAddedText records, each returning
 * its result wrapped in a JsonResponse. Listing, lookup and delete follow the same
 * repository-plus-mapping pattern as the other generated services. Store differs because it stamps
 * audit fields before saving: the time of the update and the user name taken from the injected
 * current-context service. Only GetByIdAsync converts exceptions into a failed response.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ValueAddedTextService : IValueAddedTextService, IScopedDependency
    {
        private readonly IRepository<ValueAddedText> _valueAddedTextRepository;
        private readonly ICurrentContextService _currentContextService;

        public ValueAddedTextService(IRepository<ValueAddedText> valueAddedTextRepository, ICurrentContextService currentContextService)
        {
            _valueAddedTextRepository = valueAddedTextRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // An always-true filter selects every row; the same query is reused for the total
            // count and for the page.
            var valueaddedtextQueryable = _valueAddedTextRepository.GetAsync(x => true, cancellationToken);
            // This synchronous Count is its own query, so TotalCount covers all rows no matter
            // which page is returned.
            int total = valueaddedtextQueryable.Count();

            // A pageSize of -1 returns all rows unpaged and unordered, with PageIndex reported as
            // 0 and PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await valueaddedtextQueryable.ToListAsync()).ToValueAddedTextIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Rows are ordered by ID before Skip and Take; for example, pageIndex 1 with pageSize
            // 25 skips 25 rows and returns rows 26 to 50.
            var data = await valueaddedtextQueryable.OrderBy(x => x.ValueAddedTextID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToValueAddedTextIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };

        }


        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync yields null for an unknown ID, and the ?. on the next line
                // turns that into a successful response with null Data.
                var entity = await _valueAddedTextRepository.GetAsync(x => x.ValueAddedTextID == id, cancellationToken).FirstOrDefaultAsync();
                var model = entity?.ToValueAddedTextIOModel();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model
                };

            }
            catch (Exception ex)
            {
                // Any exception becomes a failed response that carries the exception message, so
                // nothing is thrown to the caller.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Error_EntityUpdateFailed,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ValueAddedTextIOModel? model, CancellationToken cancellationToken)
        {
            var valueaddedtext = model?.ToValueAddedText();
            // The user name is read even when the model is null, although it is used only if there
            // is an entity to save.
            var currentUser = _currentContextService.GetCurrentUserName();

            if(valueaddedtext != null)
            {
                // DateTime.Now records local server time, and the same user name fills both user
                // audit fields, overwriting whatever values the incoming model carried.
                valueaddedtext.LastUpdate = DateTime.Now;
                valueaddedtext.LastUpdateUser = currentUser;
                valueaddedtext.LastUpdateLogOnUser = currentUser;

                await _valueAddedTextRepository.UpdateAsync(valueaddedtext, cancellationToken, true);
            }

            // For a null model nothing is saved, and the response still reports success with null
            // Data.
            return new JsonResponse() {IsSuccess = true,Data = valueaddedtext?.ValueAddedTextID};
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned without checking whether any row matched the ID.
            await _valueAddedTextRepository.DeleteAsync(x => x.ValueAddedTextID == id, cancellationToken, true);
            return new JsonResponse() { IsSuccess = true };
        }
    }
}
