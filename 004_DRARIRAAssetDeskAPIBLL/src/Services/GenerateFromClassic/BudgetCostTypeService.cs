/*
 * Serves paged lists, single lookups, saves and deletes of budget cost type rows through one
 * repository, returning every result as a JsonResponse. Rows are mapped to IO models on the way
 * out with ToBudgetCostTypeIOModel and back to entities with ToBudgetCostType on the way in. The
 * current-context service is used only by StoreAsync, to stamp the editing user.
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
    public class BudgetCostTypeService : IBudgetCostTypeService ,IScopedDependency
    {
        #region FIELDS
        /// <summary>
        /// All reads and writes in this class go through this repository.
        /// </summary>
        private readonly IRepository<Model.Entities.GenerateFromClassic.BudgetCostType> _budgetCostTypeRepository;

        private readonly ICurrentContextService _currentContextService;
        #endregion

        #region CTOR
        public BudgetCostTypeService(IRepository<Model.Entities.GenerateFromClassic.BudgetCostType> budgetCostTypeRepository, ICurrentContextService currentContextService)
        {
            _budgetCostTypeRepository = budgetCostTypeRepository;
            this._currentContextService = currentContextService;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Returns one page plus the total row count, or every row when pageSize is -1.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex,
            int pageSize )
        {
            var data = _budgetCostTypeRepository.GetAsync(x => true, cancellationToken: cancellationToken);

            // Counted over the whole unpaged set, so TotalCount is the same for every page.
            var total = data.Count();

            // With -1 the rows come back unordered and PageSize reports the total, so the reply
            // reads as one page holding everything.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await data.ToListAsync()).ToBudgetCostTypeIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,

                };
            }

            // Ordering by ID keeps pages stable; pageIndex 2 with pageSize 10 skips 20 rows and
            // returns rows 21 to 30.
            var response = await data.OrderBy(x => x.BudgetCostTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync() ;

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = response.ToBudgetCostTypeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,

            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var response = await _budgetCostTypeRepository.GetAsync(x => x.BudgetCostTypeID == id,
                    cancellationToken: cancellationToken)
                    .FirstOrDefaultAsync();

                var data = response?.ToBudgetCostTypeIOModel();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data
                };
            }
            catch (Exception ex)
            {
                // Query or mapping failures become a FailedToGetData reply carrying the exception
                // message rather than propagating.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.FailedToGetData,
                    Message = ex.Message
                };
            }

        }

        public async Task<JsonResponse> StoreAsync(BudgetCostTypeIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the write but still returns IsSuccess true with null Data.
            var budgetcosttype = model?.ToBudgetCostType();

            var username = _currentContextService.GetCurrentUserName();
            if (budgetcosttype != null)
            {

                budgetcosttype.LastUpdate = DateTime.Now;
                budgetcosttype.LastUpdateUser = username;
                budgetcosttype.LastUpdateLogOnUser = username;
                await _budgetCostTypeRepository.UpdateAsync(budgetcosttype, cancellationToken, saveNow: true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = budgetcosttype?.BudgetCostTypeID
            };

        }

        /// <summary>
        /// The reply is IsSuccess true and does not say whether a row matched.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _budgetCostTypeRepository.DeleteAsync(x => x.BudgetCostTypeID == id, cancellationToken, saveNow: true);

            return new JsonResponse() { IsSuccess = true };
        }

        #endregion
    }
}
