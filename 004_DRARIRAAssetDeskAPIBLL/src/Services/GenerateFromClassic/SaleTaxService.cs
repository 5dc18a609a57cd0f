/*
 * Provides paged listing, lookup by ID, store and delete for SaleTax records over an injected
 * generic repository, and returns JsonResponse results. It maps between entities and IO models
 * with the ToSaleTaxIOModel and ToSaleTax extensions. StoreAsync sets no audit fields: the entity
 * goes to UpdateAsync exactly as mapped.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Service class for managing SaleTax entities.
    /// Provides methods for retrieving, storing, updating, and deleting SaleTax records.
    /// </summary>
    /// <remarks>
    /// This class implements the ISaleTaxService interface and utilizes dependency injection
    /// to access the repository for SaleTax.
    /// </remarks>
    /// <example>
    /// <code>
    /// var service = new SaleTaxService(_saleTaxRepository);
    /// var result = await service.GetAsync(cancellationToken, 0, 10);
    /// if (result.IsSuccess)
    /// {
    ///     // Handle successful response
    /// }
    /// else
    /// {
    ///     // Handle error response
    /// }
    /// </code>
    /// </example>
    /// <seealso cref="ISaleTaxService"/>
    public class SaleTaxService : ISaleTaxService, IScopedDependency
    {
        private readonly IRepository<SaleTax> _saleTaxRepository;

        public SaleTaxService(IRepository<SaleTax> saleTaxRepository)
        {
            _saleTaxRepository = saleTaxRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _saleTaxRepository.GetAsync(x => true, cancellationToken);
            // Counted before paging, so TotalCount covers every SaleTax row; the count and the
            // page run as separate queries.
            int total = result.Count();
            // pageSize -1 returns all rows without ordering and echoes the total as PageSize.
            if (pageSize == -1)
            {
                var responseData = await result.ToListAsync();
                return new()
                {
                    IsSuccess = true,
                    Data = responseData.ToSaleTaxIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Example: pageIndex 0 and pageSize 50 skip nothing and take the first 50 rows by
            // SaleTaxID.
            var responseData2 = await result.OrderBy(x => x.SaleTaxID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new()
            {
                IsSuccess = true,
                Data = responseData2.ToSaleTaxIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var saleTax = await _saleTaxRepository.GetAsync(x => x.SaleTaxID == id, cancellationToken).FirstOrDefaultAsync();
                // The null-conditional leaves Data null when no row has this ID, which still
                // counts as success.
                var result = saleTax?.ToSaleTaxIOModel();
                return new()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {

                // Exceptions from the lookup, cancellation included, become an UnhandledException
                // response carrying the message.
                return new()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.UnhandledException,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SaleTaxIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips UpdateAsync; the response is still successful with null Data.
            var saleTax = model?.ToSaleTax();
            if (saleTax != null)
            {
                await _saleTaxRepository.UpdateAsync(saleTax, cancellationToken);
            }

            return new()
            {
                IsSuccess = true,
                Data = saleTax?.SaleTaxID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // There is no existence check: success is returned whether or not a row was removed.
            await _saleTaxRepository.DeleteAsync(x => x.SaleTaxID == id, cancellationToken);
            return new()
            {
                IsSuccess = true,
            };
        }
    }
}
