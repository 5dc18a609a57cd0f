/*
 * Provides paged listing, lookup by id, save and delete of ComplaintEvent rows through one
 * injected repository, and returns each outcome as a JsonResponse. Reads convert entities with
 * ToComplaintEventIOModel. Saves map the incoming model to an entity, stamp it with the current
 * user name and pass it to UpdateAsync. Only GetByIdAsync turns exceptions into a failed response.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ComplaintEventService : IComplaintEventService, IScopedDependency
    {
        private readonly IRepository<ComplaintEvent> _complaintEventRepository;
        private readonly ICurrentContextService _currentContextService;
        public ComplaintEventService(IRepository<ComplaintEvent> complaintEventRepository, ICurrentContextService currentContextService)
        {
            _complaintEventRepository = complaintEventRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Pages the same way as CommercialDevDataService.GetAsync: pageIndex is zero-based and
        /// pageSize -1 returns every row. For example, pageIndex 1 with pageSize 25 skips 25 rows
        /// and takes the next 25.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _complaintEventRepository.GetAsync(x => true, cancellationToken);
            // Counted once over all rows. It is reused as TotalCount, and also as PageSize when
            // the result is not paged.
            var total = query.Count();
            if (pageSize == -1)
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToComplaintEventIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            // Ordering by ComplaintEventID gives Skip and Take a stable sequence. The query only
            // runs at ToListAsync.
            var querypage = query.OrderBy(x => x.ComplaintEventID).Skip(pageSize * pageIndex)
                .Take(pageSize);
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await querypage.ToListAsync()).ToComplaintEventIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        /// <summary>
        /// When no event has this id, the response succeeds with null Data.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var model = await _complaintEventRepository.GetAsync(x => x.ComplaintEventID == id,
                    cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = model != null ? model.ToComplaintEventIOModel() : null
                };
            }
            catch (Exception ex)
            {
                // Errors from the query become an ApiServerError response that carries the
                // exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ApiServerError,
                    Message = ex.Message
                };
            }
        }
        /// <summary>
        /// No existing row is loaded first: the model goes straight to ToComplaintEvent, and the
        /// result is passed to UpdateAsync.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ComplaintEventIOModel model, CancellationToken cancellationToken)
        {
            var complaintevent = model?.ToComplaintEvent();
            var currentusername = _currentContextService.GetCurrentUserName();
            // A null model skips the save but still returns success, with null Data.
            if (complaintevent != null)
            {
                // Audit fields are assigned after mapping, so they come from the server.
                // DateTime.Now is local server time.
                complaintevent.LastUpdate = DateTime.Now;
                complaintevent.LastUpdateUser = currentusername;
                complaintevent.LastUpdateLogOnUser = currentusername;
                await _complaintEventRepository.UpdateAsync(complaintevent, cancellationToken);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = complaintevent?.ComplaintEventID
            };
        }

        /// <summary>
        /// Reports success once the repository call returns. Exceptions are not caught here.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _complaintEventRepository.DeleteAsync(x => x.ComplaintEventID == id,
                cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }

    }
}
