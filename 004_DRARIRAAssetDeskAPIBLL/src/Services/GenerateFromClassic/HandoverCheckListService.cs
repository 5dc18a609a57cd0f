/*
 * Lists, looks up by key, saves and deletes handover checklist records through the injected
 * repository and returns each result as a JsonResponse. Entities are mapped to and from
 * HandoverCheckListIOModel by extension methods. Before a save, the entity is stamped with the
 * current local time and the current user name, which is written to both LastUpdateUser and
 * LastUpdateLogOnUser. Exceptions are caught only by the lookup by key, which reports them as
 * Code600; the other methods pass them on to the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class HandoverCheckListService : IHandoverCheckListService, IScopedDependency
    {
        private readonly IRepository<HandoverCheckList> _handoverCheckListRepository;
        private readonly ICurrentContextService _currentContextService;

        public HandoverCheckListService(IRepository<HandoverCheckList> handoverCheckListRepository, ICurrentContextService currentContextService)
        {
            _handoverCheckListRepository = handoverCheckListRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _handoverCheckListRepository.GetAsync(x => true, cancellationToken);
            // The total is counted before paging, so it always reflects every record, not just the
            // returned page.
            var total = query.Count();

            // The sentinel -1 returns all records; the reported PageSize then equals the total,
            // and PageIndex is 0.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToHandoverCheckListIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Ordering by HandoverCheckListID keeps pages consistent between calls; for example,
            // pageIndex 1 with pageSize 50 skips 50 rows and returns up to the next 50.
            var modelList = await query.OrderBy(x => x.HandoverCheckListID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = modelList.ToHandoverCheckListIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync gives null for an unknown id, which comes back as a
                // successful response with null Data.
                var model = await _handoverCheckListRepository.GetAsync(x => x.HandoverCheckListID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse { IsSuccess = true, Data = model?.ToHandoverCheckListIOModel() };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.Code600, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(HandoverCheckListIOModel model, CancellationToken cancellationToken)
        {
            var handoverchecklist = model?.ToHandoverCheckList();
            // The user name is fetched before the null check, so it is read even when there is
            // nothing to save.
            var loggedUserName = _currentContextService.GetCurrentUserName();
            // If the model is null, no update happens and the caller still receives success, with
            // null Data.
            if (handoverchecklist is not null)
            {
                handoverchecklist.LastUpdate = DateTime.Now;
                handoverchecklist.LastUpdateUser = loggedUserName;
                handoverchecklist.LastUpdateLogOnUser = loggedUserName;
                await _handoverCheckListRepository.UpdateAsync(handoverchecklist, cancellationToken, true);
            }
            return new JsonResponse { IsSuccess = true, Data = handoverchecklist?.HandoverCheckListID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned regardless of whether a row with this id existed.
            await _handoverCheckListRepository.DeleteAsync(x => x.HandoverCheckListID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
