/*
 * Handles reading, paging, saving and deleting budget value rows through a single repository,
 * wrapping each outcome in a JsonResponse. Entities are mapped to IO models with
 * ToBudgetValueIOModel for output and built from them with ToBudgetValue for input. StoreAsync
 * alone reads the current user name, which it writes into each saved row's audit fields.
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
    public class BudgetValueService : IBudgetValueService ,IScopedDependency
    {
        #region FIELDS
        /// <summary>
        /// Repository behind every query and write for budget values.
        /// </summary>
        private readonly IRepository<Model.Entities.GenerateFromClassic.BudgetValue> _budgetValueRepository;

        private readonly ICurrentContextService _currentContextService;
        #endregion

        #region CTOR
        public BudgetValueService(IRepository<Model.Entities.GenerateFromClassic.BudgetValue> budgetValueRepository, ICurrentContextService currentContextService)
        {
            _budgetValueRepository = budgetValueRepository;
            this._currentContextService = currentContextService;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// pageSize -1 returns every budget value; any other size returns the zero-based page
        /// pageIndex, ordered by BudgetValueID.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex,
            int pageSize )
        {
            // The predicate x => true adds no filter, so the count and pages cover every row the
            // repository returns.
            var data = _budgetValueRepository.GetAsync(x => true, cancellationToken: cancellationToken);

            var total = data.Count();

            if (pageSize == -1)
            {
                // In the unpaged reply PageIndex is fixed at 0 and PageSize equals the total, e.g.
                // 42 rows give PageSize 42 and TotalCount 42.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await data.ToListAsync()).ToBudgetValueIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,

                };
            }

            var response = await data.OrderBy(x => x.BudgetValueID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync() ;

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = response.ToBudgetValueIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,

            };
        }

        /// <summary>
        /// Query and mapping exceptions are caught and returned as FailedToGetData with the
        /// exception message; an unknown ID gives success with null Data.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var response = await _budgetValueRepository.GetAsync(x => x.BudgetValueID == id,
                    cancellationToken: cancellationToken)
                    .FirstOrDefaultAsync();

                var data = response?.ToBudgetValueIOModel();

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

        public async Task<JsonResponse> StoreAsync(BudgetValueIOModel model, CancellationToken cancellationToken)
        {
            // Null-conditional mapping means a null model yields a null entity, which skips the
            // save below.
            var budgetvalue = model?.ToBudgetValue();

            var username = _currentContextService.GetCurrentUserName();
            if (budgetvalue != null)
            {

                // Audit fields are set on the mapped entity just before it is saved, using local
                // server time and the current user name in both user fields.
                budgetvalue.LastUpdate = DateTime.Now;
                budgetvalue.LastUpdateUser = username;
                budgetvalue.LastUpdateLogOnUser = username;
                await _budgetValueRepository.UpdateAsync(budgetvalue, cancellationToken, saveNow: true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = budgetvalue?.BudgetValueID
            };

        }

        /// <summary>
        /// The success reply is the same whether or not any row had this ID.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _budgetValueRepository.DeleteAsync(x => x.BudgetValueID == id, cancellationToken, saveNow: true);

            return new JsonResponse() { IsSuccess = true };
        }

        #endregion
    }
}
