/*
 * Serves paged and single-record reads, an update-only store and a delete-by-ID for
 * ObjectBookEmployee rows through one injected repository. Entities and IO models are converted
 * with extension methods. Results are wrapped in JsonResponse, and only GetByIdAsync catches
 * exceptions; the other methods let them reach the caller. StoreAsync passes the mapped entity to
 * the repository as it is, with no audit fields set.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ObjectBookEmployeeService : IObjectBookEmployeeService, IScopedDependency
    {
        private readonly IRepository<ObjectBookEmployee> _objectBookEmployeeRepository;
        public ObjectBookEmployeeService(
            IRepository<ObjectBookEmployee> objectBookEmployeeRepository)
        {
            _objectBookEmployeeRepository = objectBookEmployeeRepository;
        }

        /// <summary>
        /// pageSize -1 returns all rows, unsorted, with PageIndex 0 and PageSize set to the row
        /// count. Otherwise rows are sorted by ID and Skip takes pageSize × pageIndex: pageIndex 0
        /// with pageSize 25 returns the first 25 rows, and pageIndex 1 returns rows 26–50.
        /// TotalCount always reports every row, not the page length.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _objectBookEmployeeRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            if (pageSize == -1) return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToObjectBookEmployeeIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };

            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.OrderBy(x => x.ObjectBookEmployeeID).Skip(pageSize * pageIndex)
                    .Take(pageSize)
                    .ToListAsync()).ToObjectBookEmployeeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing ID yields success with null Data; any exception is returned as IsSuccess false
        /// with the LogicalException code and the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var item = await _objectBookEmployeeRepository.GetAsync(x => x.ObjectBookEmployeeID == id, cancellationToken)
                    .FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item?.ToObjectBookEmployeeIOModel()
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
        /// Saves only via UpdateAsync. A null model performs no write but still returns IsSuccess
        /// true with null Data; otherwise Data carries the entity's ID.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ObjectBookEmployeeIOModel model, CancellationToken cancellationToken)
        {
            var obj = model?.ToObjectBookEmployee();

            if (obj != null)
            {
                await _objectBookEmployeeRepository.UpdateAsync(obj, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = obj?.ObjectBookEmployeeID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported regardless of how many rows the predicate matched.
            await _objectBookEmployeeRepository.DeleteAsync(x => x.ObjectBookEmployeeID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
