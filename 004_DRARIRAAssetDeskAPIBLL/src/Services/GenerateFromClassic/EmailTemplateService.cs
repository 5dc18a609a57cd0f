/*
 * Handles listing, lookup, save and delete of EmailTemplate records via a generic repository,
 * turning entities into IO models and wrapping results in a JsonResponse. Listing and lookup use
 * the query the repository returns; listing counts it and then returns it whole or as an
 * ID-ordered page. Saving writes the current user name and local time into the audit fields before
 * the repository update. Beyond the two injected dependencies, calls share no state.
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
    public class EmailTemplateService : IEmailTemplateService, IScopedDependency
    {
        private readonly IRepository<EmailTemplate> _emailTemplateRepository;
        private readonly ICurrentContextService _currentContextService;


        public EmailTemplateService(IRepository<EmailTemplate> emailTemplateRepository, ICurrentContextService currentContextService)
        {
            _emailTemplateRepository = emailTemplateRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // This returns a query rather than a finished result; the count runs before the
            // branch, so TotalCount always holds every row.
            var queryable = _emailTemplateRepository.GetAsync(x => true, cancellationToken);
            var total = queryable.Count();
            // pageSize -1 is the request for everything: unordered rows, PageIndex 0 and PageSize
            // set to the total.
            if (pageSize == -1)
            {
                var responseAll = new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await queryable.ToListAsync()).ToEmailTemplateIOModel(),
                    PageIndex = 0, 
                    PageSize = total, 
                    TotalCount = total
                };
                return responseAll;
            }
            // Ordering by ID gives consistent pages; pageIndex counts from zero, so pageIndex 3
            // with pageSize 5 skips 15 rows and returns rows 16 to 20.
            var entities = await queryable.OrderBy(x => x.EmailTemplateID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            var response = new JsonResponse
            {
                IsSuccess = true,
                Data = entities.ToEmailTemplateIOModel(),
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
                // An unknown ID yields null Data through the null-conditional, still inside a
                // successful response.
                var result = (await _emailTemplateRepository.GetAsync(
                    x => x.EmailTemplateID == id,
                    cancellationToken).FirstOrDefaultAsync())?.ToEmailTemplateIOModel();
                return new() { IsSuccess = true, Data = result };
            }
            catch (Exception e)
            {
                // Every exception, cancellation too, becomes a failed response carrying its
                // message rather than being rethrown.
                return new() { IsSuccess = false, ErrorCode = ErrorCodes.CustomException, Message = e.Message };
            }
        }
        

        public async Task<JsonResponse> StoreAsync(EmailTemplateIOModel model, CancellationToken cancellationToken)
        {
            // A null model means no entity and no write, but the caller still gets success with
            // null Data.
            var emailtemplate = model?.ToEmailTemplate();
            string userId = _currentContextService.GetCurrentUserName();
            if (emailtemplate != null)
            {
                // Local server time is recorded, and both user fields receive the same current
                // user name.
                emailtemplate.LastUpdate = DateTime.Now;
                emailtemplate.LastUpdateUser = userId;
                emailtemplate.LastUpdateLogOnUser = userId;
                await _emailTemplateRepository.UpdateAsync(emailtemplate, cancellationToken);
            }
            return new() { IsSuccess = true, Data = emailtemplate?.EmailTemplateID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No check is made on how many rows were deleted, so a missing ID still returns
            // success.
            await _emailTemplateRepository.DeleteAsync(x => x.EmailTemplateID == id,
                cancellationToken);
            return new() { IsSuccess = true };
        }
    }
}
