/*
 * Lists, reads, saves and deletes ObjectTypeDetail records through an injected repository, and
 * wraps every result in a JsonResponse. Reads map entities to IO models with
 * ToObjectTypeDetailIOModel, and saves map them back with ToObjectTypeDetail. The repository is
 * the service's only state. Only the single-record read turns exceptions into a failed response;
 * the other methods let them propagate.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using Microsoft.AspNetCore.Http;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ObjectTypeDetailService : IObjectTypeDetailService, IScopedDependency
    {
        private readonly IRepository<ObjectTypeDetail> _objectTypeDetailRepository;

        public ObjectTypeDetailService(IRepository<ObjectTypeDetail> objectTypeDetailRepository)
        {
            _objectTypeDetailRepository = objectTypeDetailRepository;

        }

        /// <summary>
        /// Returns one page of records and the full row count; a pageSize of -1 turns paging off.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _objectTypeDetailRepository.GetAsync(x => true, cancellationToken);
            // The count runs over the whole query before paging, so TotalCount is the number of
            // all rows, not the page size.
            var total = query.Count();

            // With -1, every row is returned without the ID ordering used below, and PageSize is
            // set to the total so the client sees a single page.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToObjectTypeDetailIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID gives Skip and Take a stable sequence. pageIndex is zero-based:
            // pageSize 10 and pageIndex 2 skip 20 rows and return rows 21 to 30.
            var data = await query.OrderBy(x => x.ObjectTypeDetailID).Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToObjectTypeDetailIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID is not an error: Data is null and IsSuccess stays true.
                var data = await _objectTypeDetailRepository.GetAsync(x => x.ObjectTypeDetailID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToObjectTypeDetailIOModel()
                };
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the mapping is returned as a failed response
                // carrying the exception message.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.InternalalServerError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ObjectTypeDetailIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the repository call but still reports success, with null Data.
            var objecttypedetail = model?.ToObjectTypeDetail();
            if (objecttypedetail != null)
                await _objectTypeDetailRepository.UpdateAsync(objecttypedetail, cancellationToken, true);

            // Data carries the entity's ID as read after UpdateAsync has returned.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = objecttypedetail?.ObjectTypeDetailID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The delete's outcome is not inspected, so success is reported whether or not a row
            // matched the ID.
            await _objectTypeDetailRepository.DeleteAsync(x => x.ObjectTypeDetailID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
