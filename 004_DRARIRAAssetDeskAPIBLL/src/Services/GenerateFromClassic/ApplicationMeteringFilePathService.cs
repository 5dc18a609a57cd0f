/*
 * Provides paged listing, lookup by ID, store and delete for application metering file path
 * records through one injected repository, wrapping each result in a JsonResponse. Entities are
 * converted to and from IO models by extension methods. Only the ID lookup turns exceptions into a
 * failure response; the other methods let them propagate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ApplicationMeteringFilePathService : IApplicationMeteringFilePathService, IScopedDependency
    {
        private readonly IRepository<ApplicationMeteringFilePath> _applicationMeteringFilePathRepository;

        public ApplicationMeteringFilePathService(IRepository<ApplicationMeteringFilePath> applicationMeteringFilePathRepository)
        {
            _applicationMeteringFilePathRepository = applicationMeteringFilePathRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = 20)
        {
            // The x => true predicate selects every row, and the count below covers that whole
            // set, so TotalCount describes all records rather than the returned page.
            var query = _applicationMeteringFilePathRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // A pageSize of -1 returns every row in one response, reported as page 0 with a size
            // equal to the total; this path applies no ordering.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToApplicationMeteringFilePathIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Ordering by ID before Skip/Take keeps pages stable between calls; for example,
                // pageIndex 2 with pageSize 20 skips 40 rows and returns rows 41 to 60.
                var list = await query.OrderBy(x => x.ApplicationMeteringFilePathID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = list.ToApplicationMeteringFilePathIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }
        }

        /// <summary>
        /// An unknown ID is not an error and gives a success with null Data; only an exception from
        /// the query yields IsSuccess false with SERVICE_EXCEPTION and its message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _applicationMeteringFilePathRepository
                    .GetAsync(x => x.ApplicationMeteringFilePathID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity != null ? entity.ToApplicationMeteringFilePathIOModel() : null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SERVICE_EXCEPTION,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// A null model causes no write and a success with null Data; otherwise Data is the ID read
        /// from the entity after UpdateAsync returns.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ApplicationMeteringFilePathIOModel model, CancellationToken cancellationToken)
        {
            var applicationmeteringfilepath = model?.ToApplicationMeteringFilePath();

            if (applicationmeteringfilepath is not null)
            {
                await _applicationMeteringFilePathRepository.UpdateAsync(applicationmeteringfilepath, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = applicationmeteringfilepath?.ApplicationMeteringFilePathID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whenever this call returns without throwing, whether or not any
            // row matched the ID.
            await _applicationMeteringFilePathRepository.DeleteAsync(x => x.ApplicationMeteringFilePathID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
