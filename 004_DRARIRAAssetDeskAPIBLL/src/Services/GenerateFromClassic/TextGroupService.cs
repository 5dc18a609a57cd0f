/*
 * Manages text group records: paged listing, lookup by ID, saving with audit stamps and deletion.
 * Queries go through the TextGroup repository, results are mapped by ToTextGroupIOModel and
 * wrapped in JsonResponse. On save the current user's name from the context service is written to
 * both user audit fields. Only GetByIdAsync turns exceptions into an OperationRelatedError
 * response.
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
    public class TextGroupService : ITextGroupService, IScopedDependency
    {
        private readonly IRepository<TextGroup> _textGroupRepository;
        private readonly ICurrentContextService _currentContextService;

        public TextGroupService(IRepository<TextGroup> textGroupRepository,
            ICurrentContextService currentContextService)
        {
            _textGroupRepository = textGroupRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _textGroupRepository.GetAsync(x => true, cancellationToken);
            // Counted before paging so TotalCount is the full row count.
            int total = query.Count();
            // pageSize -1 means all rows, unordered; otherwise ordered by ID with a zero-based
            // pageIndex, so pageIndex 0 with pageSize 20 returns the first 20 rows.
            var result = pageSize != -1 ? await query.OrderBy(x => x.TextGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync() : await query.ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToTextGroupIOModel(),
                PageIndex = pageSize != -1 ? pageIndex : 0,
                PageSize = pageSize != -1 ? pageSize : total,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID yields null Data with IsSuccess true.
                var result = await _textGroupRepository.GetAsync(x => x.TextGroupID == id, cancellationToken).FirstOrDefaultAsync();
                var response = result?.ToTextGroupIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response,
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.OperationRelatedError,
                    Message = ex.Message
                };
            }
            
        }

        public async Task<JsonResponse> StoreAsync(TextGroupIOModel model, CancellationToken cancellationToken)
        {
            var textgroup = model?.ToTextGroup();
            var currentUser = _currentContextService.GetCurrentUserName();
            if (textgroup != null)
            {
                // Every save overwrites the audit fields with local server time and the current
                // user name.
                textgroup.LastUpdate = DateTime.Now;
                textgroup.LastUpdateUser = currentUser;
                textgroup.LastUpdateLogOnUser = currentUser;
                await _textGroupRepository.UpdateAsync(textgroup, cancellationToken);
            }
            // A null model skips saving and returns success with null Data.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = textgroup?.TextGroupID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No row count is returned, so success does not confirm that the ID existed.
            await _textGroupRepository.DeleteAsync(x => x.TextGroupID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
