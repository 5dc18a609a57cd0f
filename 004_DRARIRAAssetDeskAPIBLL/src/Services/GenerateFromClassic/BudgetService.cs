/*
 * Gives callers paged and single reads plus save and delete for budget rows, each answer wrapped
 * in a JsonResponse. Data moves through the budget repository, mapped by ToBudgetIOModel on reads
 * and ToBudget on writes. Only StoreAsync touches the current-context service, reading the user
 * name it writes into the audit fields.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class BudgetService : IBudgetService ,IScopedDependency
    {
        #region FIELDS
        private readonly IRepository<Model.Entities.GenerateFromClassic.Budget> _budgetRepository;

        /// <summary>
        /// Source of the user name stamped onto saved budgets.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        #endregion

        #region CTOR
        public BudgetService(IRepository<Model.Entities.GenerateFromClassic.Budget> budgetRepository, ICurrentContextService currentContextService)
        {
            _budgetRepository = budgetRepository;
            this._currentContextService = currentContextService;
        }
        #endregion

        #region METHODS
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex,
            int pageSize )
        {
            var data = _budgetRepository.GetAsync(x => true, cancellationToken: cancellationToken);

            // The count runs before paging, so it reflects all budgets whatever page is asked for.
            var total = data.Count();

            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await data.ToListAsync()).ToBudgetIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,

                };
            }

            // Rows skipped equal pageSize times pageIndex, so pageIndex is zero-based: index 0
            // with size 25 returns the first 25 by BudgetID.
            var response = await data.OrderBy(x => x.BudgetID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync() ;

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = response.ToBudgetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,

            };
        }

        /// <summary>
        /// Fetches the first budget with this ID, or null when none exists.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var response = await _budgetRepository.GetAsync(x => x.BudgetID == id,
                    cancellationToken: cancellationToken)
                    .FirstOrDefaultAsync();

                // A missing budget is not an error: the reply is IsSuccess true with null Data.
                var data = response?.ToBudgetIOModel();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.FailedToGetData,
                    Message = ex.Message
                };
            }

        }

        /// <summary>
        /// Maps the model, stamps audit fields and saves straight away through UpdateAsync with
        /// saveNow true.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(BudgetIOModel model, CancellationToken cancellationToken)
        {
            var budget = model?.ToBudget();

            var username = _currentContextService.GetCurrentUserName();
            if (budget != null)
            {

                // Local server time is stored, and LastUpdateUser and LastUpdateLogOnUser both get
                // the same name.
                budget.LastUpdate = DateTime.Now;
                budget.LastUpdateUser = username;
                budget.LastUpdateLogOnUser = username;
                await _budgetRepository.UpdateAsync(budget, cancellationToken, saveNow: true);
            }

            // Data is the budget's ID as read after saving, or null when no model was given.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = budget?.BudgetID
            };

        }

        /// <summary>
        /// Deletes by ID and saves at once, always replying IsSuccess true.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _budgetRepository.DeleteAsync(x => x.BudgetID == id, cancellationToken, saveNow: true);

            return new JsonResponse() { IsSuccess = true };
        }

        #endregion
    }
}
