/*
 * Serves list, lookup, save and delete requests for purchaser group employee records, wrapping
 * each result in a JsonResponse and routing all data access through one injected repository.
 * Listing returns either every row or one ID-ordered page plus the total count. Saving stamps the
 * current user and local time before the repository update. Only the lookup by ID turns exceptions
 * into a failure response.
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
    /// PurchaserGroupEmployeeService
    /// </summary>
    public class PurchaserGroupEmployeeService : IPurchaserGroupEmployeeService, IScopedDependency
    {
        #region Fields

        private readonly IRepository<PurchaserGroupEmployee> _purchaserGroupEmployeeRepository;
        /// <summary>
        /// Only StoreAsync reads this, and it writes the current user name into both audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        #endregion

        #region Ctor

        public PurchaserGroupEmployeeService(
            IRepository<PurchaserGroupEmployee> purchaserGroupEmployeeRepository
            ,
            ICurrentContextService currentContextService)
        {
            _purchaserGroupEmployeeRepository = purchaserGroupEmployeeRepository;
            _currentContextService = currentContextService;
        }

        #endregion

        /// <summary>
        /// TotalCount counts every row, whatever page is returned. For example, pageIndex 2 with
        /// pageSize 20 skips 40 rows and returns rows 41 to 60 by ID, while pageSize -1 returns all
        /// rows instead.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _purchaserGroupEmployeeRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            if (pageSize == -1) // eğer değeri -1 ise, trueyse (tümü seçildiğinde)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToPurchaserGroupEmployeeIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Ordering by ID before Skip and Take keeps page boundaries stable across requests;
            // paging without an order could repeat or drop rows between pages.
            var result = await query.OrderBy(x => x.PurchaserGroupEmployeeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToPurchaserGroupEmployeeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        /// <summary>
        /// An unknown ID gives a success with null Data. Only an exception during the query or the
        /// mapping gives IsSuccess false, with GeneralException and the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var query = await _purchaserGroupEmployeeRepository.GetAsync(x => x.PurchaserGroupEmployeeID == id,
                    cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = query?.ToPurchaserGroupEmployeeIOModel()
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

        /// <summary>
        /// A null model skips the update but still answers IsSuccess true with null Data; otherwise
        /// Data is the entity's ID as it stands after the update call.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(PurchaserGroupEmployeeIOModel model, CancellationToken cancellationToken)
        {
            var purchasergroupemployee = model?.ToPurchaserGroupEmployee();
            var uName = _currentContextService.GetCurrentUserName();
            if (purchasergroupemployee != null)
            {
                purchasergroupemployee.LastUpdate = DateTime.Now;
                purchasergroupemployee.LastUpdateUser = uName;
                purchasergroupemployee.LastUpdateLogOnUser = uName;
                await _purchaserGroupEmployeeRepository.UpdateAsync(purchasergroupemployee, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = purchasergroupemployee?.PurchaserGroupEmployeeID
            };
        }

        /// <summary>
        /// Success is reported without checking whether any row matched, and exceptions from the
        /// repository are not caught.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _purchaserGroupEmployeeRepository.DeleteAsync(x => x.PurchaserGroupEmployeeID == id,
                cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
