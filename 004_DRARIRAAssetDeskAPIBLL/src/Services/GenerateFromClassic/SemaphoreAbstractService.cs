/*
 * Exposes CRUD operations for SemaphoreAbstract records over one injected repository, wrapping
 * every result in a JsonResponse. Reads start from the repository's GetAsync query, which each
 * method filters, pages or materialises itself. Writes convert the IO model to the entity with
 * ToSemaphoreAbstract before calling the repository, and reads convert back with
 * ToSemaphoreAbstractIOModel. Only GetByIdAsync turns exceptions into a failed response; the other
 * methods let them propagate to the caller.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SemaphoreAbstractService : ISemaphoreAbstractService, IScopedDependency
    {
        private readonly IRepository<SemaphoreAbstract> _semaphoreAbstractRepository;

        public SemaphoreAbstractService(IRepository<SemaphoreAbstract> semaphoreAbstractRepository)
        {
            _semaphoreAbstractRepository = semaphoreAbstractRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var semaphoreAbstracts = _semaphoreAbstractRepository.GetAsync(x => true, cancellationToken);
            // The count runs over all rows before paging, so TotalCount is the same whichever page
            // is requested.
            var total = semaphoreAbstracts.Count();
            // A pageSize of -1 means no paging: every row comes back unordered, and PageSize is
            // reported as the total so the caller sees a single page.
            if (pageSize == -1)
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await semaphoreAbstracts.ToListAsync()).ToSemaphoreAbstractIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            // Ordering by ID keeps pages consistent between requests; with pageIndex 2 and
            // pageSize 10, Skip(20).Take(10) returns the 21st to 30th rows.
            var semaphoreAbstractsList = await semaphoreAbstracts
                                    .OrderBy(x => x.SemaphoreAbstractID)
                                    .Skip(pageSize * pageIndex)
                                            .Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = semaphoreAbstractsList.ToSemaphoreAbstractIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row matches, Data is null but IsSuccess stays true, so callers must
                // check Data to detect a missing record.
                var semaphoreAbstract = await _semaphoreAbstractRepository.GetAsync(x => x.SemaphoreAbstractID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = semaphoreAbstract?.ToSemaphoreAbstractIOModel()
                };
            }
            catch(Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ObjectValidations,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SemaphoreAbstractIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the repository call and still yields a success with null Data.
            var semaphoreAbstract = model?.ToSemaphoreAbstract();
            if (semaphoreAbstract != null)
            { 
                await _semaphoreAbstractRepository.UpdateAsync(semaphoreAbstract, cancellationToken, true);
            }

            // Data carries the entity's ID as it stands after UpdateAsync returns.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = semaphoreAbstract?.SemaphoreAbstractID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported once the repository call completes; any exception from it
            // reaches the caller.
            await _semaphoreAbstractRepository.DeleteAsync(x => x.SemaphoreAbstractID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
