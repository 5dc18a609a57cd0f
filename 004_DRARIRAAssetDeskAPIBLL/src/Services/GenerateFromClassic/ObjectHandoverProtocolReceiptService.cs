/*
 * Serves handover protocol receipts: paged listing, lookup by ID, insert-or-update with audit
 * stamps, deletion together with their protocol links, and a report query for one employee. Every
 * method reads or writes through the injected repositories and wraps its result in a JsonResponse.
 * The current-context service supplies the user name that StoreAsync writes into the audit fields.
 * The single-ID delete hands off to the list delete. GetByFilterAsync eager-loads each receipt's
 * links and protocols, then flattens them into a parent table and a child table, each sent as
 * dynamic rows with per-column type codes.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.ActiveDirectory;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ObjectHandoverProtocolReceiptService : IObjectHandoverProtocolReceiptService, IScopedDependency
    {
        #region private

        private readonly IRepository<ObjectHandoverProtocolReceipt> _objectHandoverProtocolReceiptRepository;
        /// <summary>
        /// Link rows between receipts and protocols; DeleteAsync removes these before the receipts
        /// they point to.
        /// </summary>
        private readonly IRepository<ObjectHandoverProtocolToReceipt> _objectHandoverProtocolToReceiptRepository;
        private readonly IRepository<ObjectHandoverProtocol> _objectHandoverProtocolRepository;
        private readonly ICurrentContextService _currentContextService;
        
        #endregion
        #region public

        public ObjectHandoverProtocolReceiptService(IRepository<ObjectHandoverProtocolReceipt> objectHandoverProtocolReceiptRepository,
IRepository<ObjectHandoverProtocolToReceipt> objectHandoverProtocolToReceiptRepository,
IRepository<ObjectHandoverProtocol> objectHandoverProtocolRepository,
ICurrentContextService currentContextService)
        {
            _objectHandoverProtocolReceiptRepository = objectHandoverProtocolReceiptRepository;
            _objectHandoverProtocolToReceiptRepository = objectHandoverProtocolToReceiptRepository;
            _objectHandoverProtocolRepository = objectHandoverProtocolRepository;
            _currentContextService = currentContextService;
        }

        #region Controller Organization Methods

        /// <summary>
        /// Get all ObjectHandoverProtocolReceiptIOModel entities from the database.
        /// </summary>
           public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The query only runs when it is materialised. Count() runs it synchronously, so
            // TotalCount is the number of all receipts, not of the returned page.
            var query = _objectHandoverProtocolReceiptRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // A page size of -1 means return everything, unordered, as one page with index 0 and
            // size equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToObjectHandoverProtocolReceiptIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps pages stable between calls. For example, pageIndex 2 with
            // pageSize 20 skips 40 rows and returns rows 41 to 60.
            var data = await query
                .OrderBy(x => x.ObjectHandoverProtocolReceiptID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToObjectHandoverProtocolReceiptIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
       }

        /// <summary>
        /// Get a ObjectHandoverProtocolReceiptIOModel entity by its ID.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID is not an error: the response is still successful, with null Data.
                var item = await _objectHandoverProtocolReceiptRepository.GetAsync(x => x.ObjectHandoverProtocolReceiptID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item?.ToObjectHandoverProtocolReceiptIOModel()
                };
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation, is returned as an unsuccessful response
                // with the JsonFormat error code and the exception message instead of being
                // thrown.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.JsonFormat,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Update or insert if its a new ObjectHandoverProtocolReceiptIOModel
        /// </summary>
        public async Task<JsonResponse> StoreAsync(ObjectHandoverProtocolReceiptIOModel model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity, so nothing is stored. The response below still
            // reports success, with null Data.
            var objecthandoverprotocolreceipt = model?.ToObjectHandoverProtocolReceipt();
            var username = _currentContextService.GetCurrentUserName();
            if (objecthandoverprotocolreceipt != null)
            {
                // An ID of zero or below marks a new receipt, which gets the current time as its
                // create date. An existing receipt keeps the create date sent in the model, or
                // gets the current time if that is null.
                if (objecthandoverprotocolreceipt.ObjectHandoverProtocolReceiptID <= 0)
                {
                    objecthandoverprotocolreceipt.CreateDate = DateTime.Now;
                }
                else
                {
                    objecthandoverprotocolreceipt.CreateDate = model?.CreateDate ?? DateTime.Now;
                }

                // The same current user name goes into both audit user fields.
                objecthandoverprotocolreceipt.LastUpdate = DateTime.Now;
                objecthandoverprotocolreceipt.LastUpdateUser = username;
                objecthandoverprotocolreceipt.LastUpdateLogOnUser = username;
                // The same repository call handles both new and existing receipts. Data in the
                // response is read from the entity's ID after this call.
                await _objectHandoverProtocolReceiptRepository.UpdateAsync(objecthandoverprotocolreceipt, cancellationToken);
            }
    
    
            return new JsonResponse
            {
                IsSuccess = true,
                Data = objecthandoverprotocolreceipt?.ObjectHandoverProtocolReceiptID
            };
        }

        /// <summary>
        /// Delete a ObjectHandoverProtocolReceiptIOModel entity by its ID.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Wraps the single ID in a list so both delete paths share one implementation.
            return await DeleteAsync(new List<long> { id }, cancellationToken);
        }

        public async Task<JsonResponse> DeleteAsync(List<long> lstIDs, CancellationToken cancellationToken)
        {
            // Link rows go first, so no link is left pointing at a receipt that has already been
            // removed. An empty list deletes nothing and still reports success.
            await _objectHandoverProtocolToReceiptRepository.DeleteAsync(x => lstIDs.Contains(x.ObjectHandoverProtocolReceiptID), cancellationToken);
            await _objectHandoverProtocolReceiptRepository.DeleteAsync(x => lstIDs.Contains(x.ObjectHandoverProtocolReceiptID), cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
        
        public async Task<JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            RtReportExpandoDataResponseModel resdata = new RtReportExpandoDataResponseModel();

            #region Base
               
            
            // If EmployeeID is missing or cannot be parsed as a long, employeeID stays null.
            long? employeeID = rtFilter.TryParseToNullableLong("EmployeeID", out long _employeeID) ? _employeeID : null;
            
            // The employee's receipts, each with its link rows and their protocols. Without an
            // employee no receipt matches.
            var genObjectHandoverProtocolReceiptRepositoryData = await _objectHandoverProtocolReceiptRepository.GetAsync(x => x.EmployeeID == employeeID, cancellationToken)
                .Include(x => x.ObjectHandoverProtocolToReceipts).ThenInclude(x => x.ObjectHandoverProtocol).ToListAsync();
            #endregion
     
            #region Map
// One row per receipt, with its employee's tree node (ConnectedNodeType 6) to open; the child rows list each
// receipt's protocols under its receipt ID.
var dt = genObjectHandoverProtocolReceiptRepositoryData.Select(x => new { x.ObjectHandoverProtocolReceiptID, x.FileName, x.FilePathName, x.StatusReceipt, x.StatusEmail, x.CreateDate, x.LastUpdate, ConnectedNodeType = (int)ConnectedNodeType.Employee, ConnectedNodeID = x.EmployeeID }).ToDataTable();
// The parent rows go out as dynamic objects, with a column-to-type-code map so the client can type
// each column.
resdata.Data = dt.ToListDynamic();
resdata.DicColumnTypeCode = dt.ToDicTypeCode();
// Flattens the link rows of every loaded receipt. The protocol fields come through the ThenInclude
// above, and RefType is sent twice, once under its own name and once as
// ObjectHandoverProtocolTargetTypeName.
var dtChild = genObjectHandoverProtocolReceiptRepositoryData.SelectMany(x => x.ObjectHandoverProtocolToReceipts).Select(x => new { x.ObjectHandoverProtocolReceiptID, x.ObjectHandoverProtocolID, x.ObjectHandoverProtocol.InventoryNo, x.ObjectHandoverProtocol.RefType, ObjectHandoverProtocolTargetTypeName = x.ObjectHandoverProtocol.RefType, x.ObjectHandoverProtocol.RefName, x.ObjectHandoverProtocol.RefSubtypeName }).ToDataTable();
resdata.rtReportExpandoDataChild = new RtReportExpandoDataChildResponseModel { Data = dtChild.ToListDynamic(), DicColumnTypeCode = dtChild.ToDicTypeCode() };
        #endregion
        
        // There is no catch here, so repository or mapping failures reach the caller as
        // exceptions. Otherwise the result is always a success, even when there are no rows.
        return new JsonResponse
        {
              IsSuccess = true,
              Data = resdata
        };
      }
        #endregion

        #endregion
    }
}
