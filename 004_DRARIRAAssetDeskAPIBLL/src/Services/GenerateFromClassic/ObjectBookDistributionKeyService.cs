/*
 * Serves paged and single-record reads, an update-only store and a delete-by-ID for
 * ObjectBookDistributionKey rows through one injected repository. Entities and IO models are
 * converted with the ToObjectBookDistributionKeyIOModel and ToObjectBookDistributionKey extension
 * methods. Every method wraps its outcome in a JsonResponse, but only GetByIdAsync turns
 * exceptions into a failed response; errors in the other methods reach the caller. StoreAsync also
 * reads the current user name from the context service to stamp audit fields.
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
    public class ObjectBookDistributionKeyService : IObjectBookDistributionKeyService, IScopedDependency
    {
        private readonly IRepository<ObjectBookDistributionKey> _objectBookDistributionKeyRepository;
        private readonly ICurrentContextService _currentContextService;
        public ObjectBookDistributionKeyService(IRepository<ObjectBookDistributionKey> objectBookDistributionKeyRepository,
            ICurrentContextService currentContextService)
        {
            _objectBookDistributionKeyRepository = objectBookDistributionKeyRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// A pageSize of -1 returns every row, unsorted, as a single page whose PageSize equals the
        /// row count. Any other value pages by ascending ID: pageIndex 2 with pageSize 10 skips 20
        /// rows and returns rows 21–30. TotalCount is the full row count in both branches, so
        /// pageSize 0 gives empty Data with a nonzero TotalCount.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _objectBookDistributionKeyRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            if (pageSize == -1) return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToObjectBookDistributionKeyIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };

            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.OrderBy(x => x.ObjectBookDistributionKeyID).Skip(pageSize * pageIndex)
                    .Take(pageSize)
                    .ToListAsync()).ToObjectBookDistributionKeyIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// Returns success with null Data when no row has the ID; a thrown exception becomes
        /// IsSuccess false with its message and the LogicalException code.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var item = await _objectBookDistributionKeyRepository.GetAsync(x => x.ObjectBookDistributionKeyID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item?.ToObjectBookDistributionKeyIOModel()
                };
            }
            catch (Exception e)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.LogicalException,
                    Message = e.Message
                };
            }
        }

        /// <summary>
        /// Writes only through UpdateAsync. A null model skips the write and still returns
        /// IsSuccess true with null Data; otherwise Data is the entity's ID.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ObjectBookDistributionKeyIOModel model, CancellationToken cancellationToken)
        {
            var obj = model?.ToObjectBookDistributionKey();
            // now holds the current user name, not a time; it fills both user audit fields, while
            // LastUpdate takes local time from DateTime.Now.
            var now = _currentContextService.GetCurrentUserName();

            if (obj != null)
            {
                obj.LastUpdate = DateTime.Now;
                obj.LastUpdateUser = now;
                obj.LastUpdateLogOnUser = now;
                await _objectBookDistributionKeyRepository.UpdateAsync(obj, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = obj?.ObjectBookDistributionKeyID
            };
        }

        /// <summary>
        /// Deletes by an ID predicate and reports success without checking whether any row matched.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _objectBookDistributionKeyRepository.DeleteAsync(x => x.ObjectBookDistributionKeyID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
