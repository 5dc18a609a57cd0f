/*
 * Provides listing, lookup, save and delete for EmailSignature records through a generic
 * repository, converting entities to IO models and returning each outcome as a JsonResponse. Reads
 * work on the query the repository returns, which listing counts and then reads whole or pages by
 * EmailSignatureID. Saving fills the audit fields from the current user name before the entity
 * goes to the repository. No state is kept between calls besides the injected repository and
 * context service.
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
    public class EmailSignatureService : IEmailSignatureService, IScopedDependency
    {
        private readonly IRepository<EmailSignature> _emailSignatureRepository;
        private readonly ICurrentContextService _currentContextService;


        public EmailSignatureService(IRepository<EmailSignature> emailSignatureRepository, ICurrentContextService currentContextService)
        {
            _emailSignatureRepository = emailSignatureRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The query is built, not awaited; it is counted before the branch, so TotalCount is
            // the full row count on both paths.
            var queryable = _emailSignatureRepository.GetAsync(x => true, cancellationToken);
            var total = queryable.Count();
            // Passing -1 as pageSize fetches all rows without ordering and reports PageIndex 0 and
            // PageSize equal to the total.
            if (pageSize == -1)
            {
                var responseAll = new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await queryable.ToListAsync()).ToEmailSignatureIOModel(),
                    PageIndex = 0, 
                    PageSize = total, 
                    TotalCount = total
                };
                return responseAll;
            }
            // Sorting by ID makes paging repeatable; with pageIndex 1 and pageSize 25 the first 25
            // rows are skipped and rows 26 to 50 come back.
            var entities = await queryable.OrderBy(x => x.EmailSignatureID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            var response = new JsonResponse
            {
                IsSuccess = true,
                Data = entities.ToEmailSignatureIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
            return response;
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID leaves result null because the mapping is skipped, and the response
                // still counts as successful.
                var result = (await _emailSignatureRepository.GetAsync(
                    x => x.EmailSignatureID == id,
                    cancellationToken).FirstOrDefaultAsync())?.ToEmailSignatureIOModel();
                return new() { IsSuccess = true, Data = result };
            }
            catch (Exception e)
            {
                // Exceptions, cancellation among them, are caught and returned as a failed
                // response with the exception message.
                return new() { IsSuccess = false, ErrorCode = ErrorCodes.CustomException, Message = e.Message };
            }
        }
        

        public async Task<JsonResponse> StoreAsync(EmailSignatureIOModel model, CancellationToken cancellationToken)
        {
            // With a null model no entity exists, so no update happens and the response is success
            // with null Data.
            var emailsignature = model?.ToEmailSignature();
            string userId = _currentContextService.GetCurrentUserName();
            if (emailsignature != null)
            {
                // The timestamp is local server time, and one user name fills both user fields.
                emailsignature.LastUpdate = DateTime.Now;
                emailsignature.LastUpdateUser = userId;
                emailsignature.LastUpdateLogOnUser = userId;
                await _emailSignatureRepository.UpdateAsync(emailsignature, cancellationToken);
            }
            return new() { IsSuccess = true, Data = emailsignature?.EmailSignatureID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is success regardless of whether a row with this ID existed.
            await _emailSignatureRepository.DeleteAsync(x => x.EmailSignatureID == id,
                cancellationToken);
            return new() { IsSuccess = true };
        }
    }
}
