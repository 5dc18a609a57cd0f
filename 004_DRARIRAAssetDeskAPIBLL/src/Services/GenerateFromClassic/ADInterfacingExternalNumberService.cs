/*
 * Lists ADInterfacingExternalNumber records in pages, fetches one by ID, saves and deletes them
 * through an injected repository. It converts between entities and IO models with
 * ToADInterfacingExternalNumberIOModel and ToADInterfacingExternalNumber. Each method wraps its
 * result in a JsonResponse, but only GetByIdAsync turns exceptions into a failed response; errors
 * in the other methods reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADInterfacingExternalNumberService : IADInterfacingExternalNumberService, IScopedDependency
    {
        private readonly IRepository<ADInterfacingExternalNumber> _aDInterfacingExternalNumberRepository;

        public ADInterfacingExternalNumberService(IRepository<ADInterfacingExternalNumber> aDInterfacingExternalNumberRepository)
        {
            _aDInterfacingExternalNumberRepository = aDInterfacingExternalNumberRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {

            var query = _aDInterfacingExternalNumberRepository.GetAsync(x => true, cancellationToken);


            // The count is taken before paging, so TotalCount covers all rows whatever page is
            // requested.
            var total = query.Count();

            // A page size of -1 returns every row without ordering, with PageIndex 0 and PageSize
            // equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToADInterfacingExternalNumberIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }

            // Ordering by ID keeps pages stable; pageIndex 2 with pageSize 20 skips 40 rows and
            // returns rows 41 to 60.
            var list = await query.OrderBy(x => x.ADInterfacingExternalNumberID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = list.ToADInterfacingExternalNumberIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try


            {
                // With no matching ID, entity is null and the response still succeeds with Data
                // null.
                var entity = await _aDInterfacingExternalNumberRepository.GetAsync(x => x.ADInterfacingExternalNumberID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = entity?.ToADInterfacingExternalNumberIOModel(),
                };
            }
            catch (Exception ex)
            {
                // Any exception, including cancellation, becomes a failed response with
                // SystemError and the exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SystemError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ADInterfacingExternalNumberIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity, so nothing is written, yet success is reported
            // with Data null.
            var entity = model?.ToADInterfacingExternalNumber();
            if (entity != null)
            {
                await _aDInterfacingExternalNumberRepository.UpdateAsync(entity, cancellationToken, true);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.ADInterfacingExternalNumberID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported without checking whether any row matched the ID.
            await _aDInterfacingExternalNumberRepository.DeleteAsync(x => x.ADInterfacingExternalNumberID == id, cancellationToken, true);

            return new JsonResponse
            {
                IsSuccess = true,
            };
        }
    }
}
