/*
 * Provides repository-backed create, read, update and delete for links between handover protocols
 * and receipts, mapping between the entity and its IO model through extension methods. Reads
 * return IO models in a JsonResponse, either paged by ID or all at once. Writes go through the
 * repository's UpdateAsync one entity at a time and report success unless an exception escapes.
 * Only GetByIdAsync turns exceptions into a failed response.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Keeps only the injected repository, so every call works from its arguments and that
    /// repository alone.
    /// </summary>
    public class ObjectHandoverProtocolToReceiptService : IObjectHandoverProtocolToReceiptService, IScopedDependency
    {
        private readonly IRepository<ObjectHandoverProtocolToReceipt> _objectHandoverProtocolToReceiptRepository;
        public ObjectHandoverProtocolToReceiptService(IRepository<ObjectHandoverProtocolToReceipt> objectHandoverProtocolToReceiptRepository)
        {
            _objectHandoverProtocolToReceiptRepository = objectHandoverProtocolToReceiptRepository;
        }
        /// <summary>
        /// Mirrors the protocol service's paging: pageSize -1 returns every row unordered;
        /// otherwise rows are ordered by ID, and pageIndex 1 with pageSize 50 skips the first 50.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var objecthandoverprotocoltoreceipts = _objectHandoverProtocolToReceiptRepository
                .GetAsync(x => true, cancellationToken);

            // Counted on the unpaged query, so TotalCount ignores the page window.
            int total = objecthandoverprotocoltoreceipts.Count();
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await objecthandoverprotocoltoreceipts.ToListAsync()).ToObjectHandoverProtocolToReceiptIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            var pagedlist = await objecthandoverprotocoltoreceipts.OrderBy(x => x.ObjectHandoverProtocolToReceiptID).Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = (pagedlist).ToObjectHandoverProtocolToReceiptIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        /// <summary>
        /// A missing id yields success with Data null; exceptions become a SystemError response
        /// carrying the message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var table = await _objectHandoverProtocolToReceiptRepository.GetAsync(x => x.ObjectHandoverProtocolToReceiptID == id, cancellationToken)
                .FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = table != null ? table.ToObjectHandoverProtocolToReceiptIOModel() : null,
                };
            }
            catch (Exception e)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SystemError,
                    Message = e.Message
                };
            }
        }
        /// <summary>
        /// A null model writes nothing and still reports success with Data null; otherwise Data is
        /// the entity's ID, read after UpdateAsync returns.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ObjectHandoverProtocolToReceiptIOModel model, CancellationToken cancellationToken)
        {

            var objecthandoverprotocoltoreceipt =
                model?.ToObjectHandoverProtocolToReceipt();

            if (objecthandoverprotocoltoreceipt != null)
            {
                await _objectHandoverProtocolToReceiptRepository.UpdateAsync(objecthandoverprotocoltoreceipt, cancellationToken);
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = objecthandoverprotocoltoreceipt?.ObjectHandoverProtocolToReceiptID
            };
        }
        /// <summary>
        /// Succeeds whether or not a row matched the id; repository exceptions are not caught and
        /// propagate to the caller.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {

            await _objectHandoverProtocolToReceiptRepository.DeleteAsync(x => x.ObjectHandoverProtocolToReceiptID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// Saves each mapped item with its own awaited UpdateAsync call, in list order; a null or
        /// empty list writes nothing, and unlike the single-item overload no ID is returned.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(List<ObjectHandoverProtocolToReceiptIOModel> lstmodel, CancellationToken cancellationToken)
        {

            var lstobjecthandoverprotocoltoreceipt =
                lstmodel?.ToObjectHandoverProtocolToReceipt();

            if (lstobjecthandoverprotocoltoreceipt != null && lstobjecthandoverprotocoltoreceipt.Count > 0)
            {
                foreach (var lstItem in lstobjecthandoverprotocoltoreceipt)
                {
                    await _objectHandoverProtocolToReceiptRepository.UpdateAsync(lstItem, cancellationToken);
                }
            }

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
