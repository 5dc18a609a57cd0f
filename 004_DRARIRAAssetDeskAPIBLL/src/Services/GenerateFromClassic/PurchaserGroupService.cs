/*
 * Handles purchaser group records through paged or full listing, lookup by ID, save with audit
 * stamping and delete by ID, answering each as a JsonResponse. The repository is the single data
 * path, and the current-context service supplies the user name used when saving.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// PurchaserGroupService
    /// </summary>
    public class PurchaserGroupService : IPurchaserGroupService, IScopedDependency
    {
        #region Fields

        /// <summary>
        /// All queries, updates and deletes here go through this repository, and the class keeps no
        /// state besides its two dependencies.
        /// </summary>
        private readonly IRepository<PurchaserGroup> _purchaserGroupRepository;
        private readonly ICurrentContextService _currentContextService;

        #endregion

        #region Ctor

        public PurchaserGroupService(
            IRepository<PurchaserGroup> purchaserGroupRepository
            ,
            ICurrentContextService currentContextService)
        {
            _purchaserGroupRepository = purchaserGroupRepository;
            _currentContextService = currentContextService;
        }

        #endregion

        /// <summary>
        /// The count runs before the branch, so TotalCount covers all rows in both modes and lets a
        /// client work out the page count. For example, 45 rows at pageSize 20 means pages 0 to 2.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _purchaserGroupRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // Returning everything reports PageIndex 0 and PageSize equal to the total, so the
            // response reads as one page holding every row.
            if (pageSize == -1) // eğer değeri -1 ise, trueyse (tümü seçildiğinde)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaserGroupIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Skip uses pageSize times pageIndex, so pageIndex is zero-based, and ordering by ID
            // keeps successive pages from overlapping.
            var result = await query.OrderBy(x => x.PurchaserGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToPurchaserGroupIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync returns null for an unknown ID, and the null-conditional
                // mapping turns that into a successful response with null Data.
                var query = await _purchaserGroupRepository.GetAsync(x => x.PurchaserGroupID == id,
                    cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = query?.ToPurchaserGroupIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.GeneralException,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(PurchaserGroupIOModel model, CancellationToken cancellationToken)
        {
            var purchasergroup = model?.ToPurchaserGroup();
            var uName = _currentContextService.GetCurrentUserName();
            // Without a mapped entity nothing is written, yet the response still reports success.
            if (purchasergroup != null)
            {
                // The same user name fills both LastUpdateUser and LastUpdateLogOnUser, and
                // LastUpdate uses server local time.
                purchasergroup.LastUpdate = DateTime.Now;
                purchasergroup.LastUpdateUser = uName;
                purchasergroup.LastUpdateLogOnUser = uName;
                await _purchaserGroupRepository.UpdateAsync(purchasergroup, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchasergroup?.PurchaserGroupID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _purchaserGroupRepository.DeleteAsync(x => x.PurchaserGroupID == id,
                cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
