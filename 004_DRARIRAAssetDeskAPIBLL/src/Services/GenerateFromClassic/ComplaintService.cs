/*
 * Serves paged listing, lookup by ID or by device, store and delete for Complaint records,
 * returning each result in a JsonResponse. All data access goes through the injected Complaint
 * repository. Reads build a predicate query and materialise it with Entity Framework Core.
 * StoreAsync converts the IO model to an entity, stamps the change time and the current user, and
 * hands the entity to the repository's update. DeleteAsync removes rows by ComplaintID. The
 * current-context service is used only to get that user name.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ComplaintService : IComplaintService, IScopedDependency
    {
        private readonly IRepository<Complaint> _complaintRepository;
        private readonly ICurrentContextService _currentContextService;
        public ComplaintService(IRepository<Complaint> complaintRepository, ICurrentContextService currentContextService)
        {
            _complaintRepository = complaintRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Pages complaints ordered by ComplaintID. pageIndex 1 with pageSize 25 skips 25 rows and
        /// returns rows 26 to 50. A pageSize of -1 returns every row unordered and reports
        /// PageIndex 0 and PageSize equal to the total. TotalCount is taken before paging, and
        /// errors are not caught here.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _complaintRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            if (pageSize == -1)
            {
                var result = new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToComplaintIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

                return result;
            }
            var resultList = await query
                .OrderBy(x => x.ComplaintID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = resultList.ToComplaintIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing complaint gives success with null Data. An exception becomes a
        /// TransactionFailed response holding its message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var resultList = await _complaintRepository.GetAsync(x => x.ComplaintID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                                {
                    IsSuccess = true,
                    Data = resultList?.ToComplaintIOModel(),
                };
            }
            catch (System.Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.TransactionFailed,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Matches on DeviceID rather than ComplaintID. If several complaints share the DeviceID,
        /// only one is returned, and because the query has no ordering the code does not determine
        /// which. No match gives success with null Data.
        /// </summary>
        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                var resultList = await _complaintRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = resultList?.ToComplaintIOModel(),
                };
            }
            catch (System.Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.TransactionFailed,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ComplaintIOModel model, CancellationToken cancellationToken)
        {
            // With a null model, item stays null and no write happens, yet the response still
            // reports success with null Data.
            var item = model?.ToComplaint();
            var currentUserName = _currentContextService.GetCurrentUserName();
            
            if (item != null)
            {
                // LastUpdate is the server's local time, and both user stamp fields receive the
                // same current user name.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUserName;
                item.LastUpdateLogOnUser = currentUserName;

                await _complaintRepository.UpdateAsync(item, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = item?.ComplaintID
            };
        }
        
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Returns success regardless of whether a complaint with that ID existed.
            await _complaintRepository.DeleteAsync(x => x.ComplaintID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
