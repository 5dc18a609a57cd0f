/*
 * Manages terms of payment records: paged listing, lookup by ID, saving with audit stamps,
 * deletion, and a light list for select boxes. Reads and writes go through the TermsOfPayment
 * repository, entities are mapped by ToTermsOfPaymentIOModel, and results are wrapped in
 * JsonResponse. The current context service supplies the user name written into the audit fields
 * on save. Only GetByIdAsync converts exceptions into an OperationRelatedError response; the other
 * methods let them propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class TermsOfPaymentService : ITermsOfPaymentService, IScopedDependency
    {
        private readonly IRepository<TermsOfPayment> _termsOfPaymentRepository;
        private readonly ICurrentContextService _currentContextService;

        public TermsOfPaymentService(IRepository<TermsOfPayment> termsOfPaymentRepository,
            ICurrentContextService currentContextService)
        {
            _termsOfPaymentRepository = termsOfPaymentRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _termsOfPaymentRepository.GetAsync(x => true, cancellationToken);
            // Taken before paging so TotalCount reflects the whole table.
            int total = query.Count();
            // pageSize -1 returns every row unordered; otherwise rows are ordered by ID and page
            // pageIndex (zero-based) is taken, e.g. pageIndex 1 with pageSize 25 returns rows 26
            // to 50.
            var result = pageSize != -1 ? await query.OrderBy(x => x.TermsOfPaymentID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync() : await query.ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToTermsOfPaymentIOModel(),
                PageIndex = pageSize != -1 ? pageIndex : 0,
                PageSize = pageSize != -1 ? pageSize : total,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID still returns IsSuccess true, with null Data.
                var result = await _termsOfPaymentRepository.GetAsync(x => x.TermsOfPaymentID == id, cancellationToken).FirstOrDefaultAsync();
                var response = result?.ToTermsOfPaymentIOModel();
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

        public async Task<JsonResponse> StoreAsync(TermsOfPaymentIOModel model, CancellationToken cancellationToken)
        {
            var termsofpayment = model?.ToTermsOfPayment();
            // Read even when the model is null, although it is only used when there is an entity
            // to save.
            var currentUser = _currentContextService.GetCurrentUserName();
            if (termsofpayment != null)
            {
                // Audit fields are overwritten on every save with local server time, and both user
                // fields receive the same name from the current context.
                termsofpayment.LastUpdate = DateTime.Now;
                termsofpayment.LastUpdateUser = currentUser;
                termsofpayment.LastUpdateLogOnUser = currentUser;
                await _termsOfPaymentRepository.UpdateAsync(termsofpayment, cancellationToken);
            }
            // IsSuccess is true even for a null model, in which case nothing is saved and Data is
            // null.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = termsofpayment?.TermsOfPaymentID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _termsOfPaymentRepository.DeleteAsync(x => x.TermsOfPaymentID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            // Projects only ID, name and text inside the query, so full entities are not loaded.
            // The list is neither paged nor ordered.
            var result = await _termsOfPaymentRepository.GetAsync(x => true,
                cancellationToken).Select(x => new TermsOfPaymentSelectListItem()
                {
                    TermsOfPaymentID = x.TermsOfPaymentID,
                    TermsName = x.TermsName,
                    TermsText = x.TermsText
                }).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = result
            };
        }
    }
}
