/*
 * Offers paged or full listing, ID lookup, saving and deleting of PurchaserGroupArticle records
 * over an injected repository, returning a JsonResponse from each. Records pass out as
 * PurchaserGroupArticleIOModel objects and come in as that model, converted to an entity before
 * storage. A save first stamps the update time and the current user name from the context service
 * onto the entity.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.Core.Enums;


namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class PurchaserGroupArticleService : IPurchaserGroupArticleService, IScopedDependency
    {
        /// <summary>
        /// Repository whose GetAsync returns a query that is refined with LINQ here and executed
        /// with EF Core async operators.
        /// </summary>
        private readonly IRepository<PurchaserGroupArticle> _purchaserGroupArticleRepository;
        /// <summary>
        /// Provides the current user name that StoreAsync writes into both last-update user fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;


        public PurchaserGroupArticleService(IRepository<PurchaserGroupArticle> purchaserGroupArticleRepository, ICurrentContextService currentContextService)
        {
                    _purchaserGroupArticleRepository = purchaserGroupArticleRepository;
            _currentContextService = currentContextService;
        }

        #region Purchase [ Articles ]

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _purchaserGroupArticleRepository.GetAsync(x => true, cancellationToken);
            // Counting before Skip and Take keeps TotalCount equal to the full record count, so a
            // client can work out the number of pages.
            int total = query.Count();
            // pageSize -1 requests the full list, reported as one page with PageIndex 0 and
            // PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaserGroupArticleIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // With a zero-based pageIndex of 1 and pageSize 25, Skip(25) and Take(25) return rows
            // 26 to 50 in PurchaserGroupArticleID order.
            var result = await query.OrderBy(x => x.PurchaserGroupArticleID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = result.ToPurchaserGroupArticleIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync yields null for an unknown ID, which still produces a
                // successful response with null Data.
                var result = await _purchaserGroupArticleRepository.GetAsync(x => x.PurchaserGroupArticleID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result != null ? result.ToPurchaserGroupArticleIOModel() : null
                };
            }
            catch (Exception ex)
            {

                // Exceptions raised during the lookup come back as NotFound with the exception's
                // message, instead of propagating.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.NotFound,
                    Message = ex.Message   
                };
            }

        }

        public async Task<JsonResponse> StoreAsync(PurchaserGroupArticleIOModel model, CancellationToken cancellationToken)
        {
            // A null model yields a null entity, so no write happens and the caller gets success
            // with null Data.
            var entity = model?.ToPurchaserGroupArticle();
            var currentUserName = _currentContextService.GetCurrentUserName();
            if (entity != null)
            {
                // These audit values are set after conversion and replace any sent in the model,
                // using local server time.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = currentUserName;
                entity.LastUpdateLogOnUser = currentUserName;
                await _purchaserGroupArticleRepository.UpdateAsync(entity, cancellationToken);
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity?.PurchaserGroupArticleID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned once the repository call completes, with no count of deleted
            // rows in the response.
            await _purchaserGroupArticleRepository.DeleteAsync(x => x.PurchaserGroupArticleID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };

        }

        #endregion
    }
}
