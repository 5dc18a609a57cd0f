/*
 * Serves handover-protocol records through a repository. Paging, lookup and delete work on the
 * ObjectHandoverProtocol entity, while the report, filter and storage calls run named stored
 * procedures. Before each procedure call, filter dictionaries keyed by parameter name are turned
 * into SQL parameters by FillSQLParameter, and the resulting tables are reshaped into dynamic rows
 * plus a column-type map. StoreAsync reads candidate rows from one procedure, stamps them with the
 * current user's identity and timestamps, and writes them back one by one through the repository.
 * Every method wraps its result in a JsonResponse; only GetByIdAsync and GetByFilterAsync turn
 * exceptions into a failed response.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Authentication;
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
    /// Holds no state beyond the two injected services, so each call works only from its arguments,
    /// the repository and the current user context.
    /// </summary>
    public class ObjectHandoverProtocolService : IObjectHandoverProtocolService, IScopedDependency
    {
        /// <summary>
        /// Used both for entity queries and as the gateway to every stored procedure called below.
        /// </summary>
        private readonly IRepository<ObjectHandoverProtocol> _objectHandoverProtocolRepository;
        /// <summary>
        /// Supplies the signed-in user's id, name, employee id, full name and department for
        /// procedure parameters and audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;
        public ObjectHandoverProtocolService(IRepository<ObjectHandoverProtocol> objectHandoverProtocolRepository
            , ICurrentContextService currentContextService)
        {
            _objectHandoverProtocolRepository = objectHandoverProtocolRepository;
            _currentContextService = currentContextService;
        }
        /// <summary>
        /// Returns one page of protocols ordered by ID, or all of them when pageSize is -1,
        /// together with the total row count.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var objecthandoverprotocols = _objectHandoverProtocolRepository
                .GetAsync(x => true, cancellationToken);

            // Count runs on the unpaged query, so TotalCount covers every row regardless of
            // pageIndex.
            int total = objecthandoverprotocols.Count();

            // The -1 sentinel skips ordering and paging and reports PageSize as the full count;
            // for example, 137 rows give PageIndex 0 and PageSize 137.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await objecthandoverprotocols.ToListAsync()).ToObjectHandoverProtocolIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps pages stable across calls; pageIndex is zero-based, so
            // pageIndex 2 with pageSize 20 skips 40 rows and returns rows 41 to 60.
            var pagedlist = await objecthandoverprotocols.OrderBy(x => x.ObjectHandoverProtocolID).Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = (pagedlist).ToObjectHandoverProtocolIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// A missing id is not an error: the response is still successful with Data null, while any
        /// exception becomes a SystemError response carrying its message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var table = await _objectHandoverProtocolRepository.GetAsync(x => x.ObjectHandoverProtocolID == id, cancellationToken)
                .FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = table != null ? table.ToObjectHandoverProtocolIOModel() : null,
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
        /// Reports success once the repository delete completes, whether or not any row matched;
        /// exceptions are not caught here.
        /// </summary>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {

            await _objectHandoverProtocolRepository.DeleteAsync(x => x.ObjectHandoverProtocolID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// Runs the report procedure with the caller's filter, then optionally runs it a second
        /// time with adjusted parameters to build a child result set attached to the same response.
        /// </summary>
        public async Task<JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, bool loadChildData, CancellationToken cancellationToken)
        {
            try
            {
                var sqlparams = new List<SqlParameter>();
                // Every filter entry, including OnlyOpenHandover and IsReturnProtocol, goes into
                // this first call.
                sqlparams.FillSQLParameter(rtFilter);

                var dt = await _objectHandoverProtocolRepository.ExecuteFromStoredProcedure("ADW_LC_REPORT_ObjectHandoverProtocol", [.. sqlparams]);

                var response = new RtReportExpandoDataResponseModel { Data = dt.ToListDynamic(), DicColumnTypeCode = dt.ToDicTypeCode() };

                // load child data ===============================
                if (loadChildData)
                {
                    // Any failure while loading child data is swallowed, so the parent result is
                    // still returned, just without a child set.
                    try
                    {
                        // A fresh list is needed because the child call uses a different parameter
                        // set from the parent call.
                        sqlparams = new List<SqlParameter>();
                        // Stays true when the filter is null or has no IsReturnProtocol entry.
                        bool isReturnProtocol = true;

                        if (rtFilter != null)
                        {
                            if (rtFilter.ContainsKey("OnlyOpenHandover"))
                            {
                                // Removing keys changes the caller's dictionary as well, so after
                                // this call rtFilter no longer holds these entries.
                                rtFilter.Remove("OnlyOpenHandover");
                            }

                            if (rtFilter.ContainsKey("IsReturnProtocol"))
                            {
                                var val = rtFilter["IsReturnProtocol"];
                                // Values deserialized from JSON arrive as JsonElement and are
                                // unwrapped using the entry's TypeCode before conversion.
                                var isReturnProtocolValue = val.Value is System.Text.Json.JsonElement jsonElement
                                    ? new ExpandoDataHelper().UnwrapJsonElement(jsonElement, val.Key)
                                    : val.Value;

                                // The child query asks for the opposite kind: a filter with
                                // IsReturnProtocol true yields @IsReturnProtocol false for the
                                // child rows, and vice versa.
                                isReturnProtocol = !Convert.ToBoolean(isReturnProtocolValue);

                                rtFilter.Remove("IsReturnProtocol");
                            }

                            sqlparams.FillSQLParameter(rtFilter);
                        }

                        // Added outside the null check, so the child call carries this parameter
                        // even when rtFilter is null.
                        sqlparams.Add(new SqlParameter("@IsReturnProtocol", isReturnProtocol));

                        dt = await _objectHandoverProtocolRepository.ExecuteFromStoredProcedure("ADW_LC_REPORT_ObjectHandoverProtocol", [.. sqlparams]);

                        // The child carries over whatever UserDefInfosSettings value the parent
                        // response holds.
                        response.rtReportExpandoDataChild = new RtReportExpandoDataChildResponseModel
                        {
                            Data = dt.ToListDynamic(),
                            DicColumnTypeCode = dt.ToDicTypeCode(),
                            UserDefInfosSettings = response.UserDefInfosSettings,
                        };
                    }
                    catch
                    {
                        // ignored
                    }
                }
                // load child data ===============================

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response
                };
            }
            catch (Exception e)
            {
                // Data is an empty report model rather than null, together with the exception
                // message; no ErrorCode is set on this path.
                return new JsonResponse
                {
                    IsSuccess = false,
                    Data = new RtReportExpandoDataResponseModel(),
                    Message = e.Message,
                };
            }
        }

        /// <summary>
        /// Passes refId as the log group id along with the current user's id, and maps each
        /// returned row to GetHandoverProtocolIOModel.
        /// </summary>
        public async Task<JsonResponse> GetProtocolByRefIDAsync(long refId, CancellationToken cancellationToken)
        {
            var sqlparams = new List<SqlParameter>
            {
                new("@LogGroupID", refId),
                new("@UserAdminID", _currentContextService.GetCurrentUserId())
            };

            var lstData = (await _objectHandoverProtocolRepository.ExecuteFromStoredProcedure("ADW_LC_HandoverProtocol_AssetForProtocol", [.. sqlparams]))
                .ToList<GetHandoverProtocolIOModel>();

            // Falls back to an empty list if the mapping yields null.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = lstData ?? []
            };
        }

        /// <summary>
        /// Follows the same filter-to-procedure pattern as the parent report call, but loads no
        /// child data and has no exception handling.
        /// </summary>
        public async Task<JsonResponse> GetProtocol_DeviceTypeFormFile(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            var sqlparams = new List<SqlParameter>();
            sqlparams.FillSQLParameter(rtFilter);

            var dt = await _objectHandoverProtocolRepository.ExecuteFromStoredProcedure("ADW_LC_HandoverProtocol_DeviceTypeFormFile", [.. sqlparams]);

            var response = new RtReportExpandoDataResponseModel { Data = dt.ToListDynamic(), DicColumnTypeCode = dt.ToDicTypeCode() };
            

            return new JsonResponse
            {
                IsSuccess = true,
                Data = response
            };
        }

        /// <summary>
        /// With a null filter no procedure runs, yet the response still reports success; the
        /// procedure's result table is discarded.
        /// </summary>
        public async Task<JsonResponse> SetIsPrinted(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            var sqlparams = new List<SqlParameter>();

            if (rtFilter != null)
            {
                sqlparams.FillSQLParameter(rtFilter);

                _ = await _objectHandoverProtocolRepository.ExecuteFromStoredProcedure("ADW_LC_HandoverProtocol_SetIsPrinted", [.. sqlparams]);
            }

            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> StoreAsync(SaveHandoverProtocolIOModel model, CancellationToken cancellationToken)
        {
            // Device IDs are passed as one filter string built from the list, or as a null
            // parameter when no list is given.
            var sqlparams = new List<SqlParameter>
            {
                new("@LogGroupID", model.LogGroupID),
                new("@UserAdminID", _currentContextService.GetCurrentUserId()),
                new("@DeviceIDs", model.LstDeviceIDs == null  ?  null : FilterIDListHelper.GetFilterStringByList(model.LstDeviceIDs)),
            };

            // Collects the IDs of the protocols written back, in the order the procedure returned
            // them.
            List<long> lstObjectHandoverProtocolID = [];
            var username = _currentContextService.GetCurrentUserName();

            // The procedure decides which rows exist for this log group, user and device set; this
            // method only filters them, stamps them and saves them.
            var lstData = (await _objectHandoverProtocolRepository.ExecuteFromStoredProcedure("ADW_LC_HandoverProtocol_AssetForProtocol_Data", [.. sqlparams]))
                .ToList<ObjectHandoverProtocolIOModel>();

            foreach (var lstItem in lstData)
            {
                var objecthandoverprotocol = lstItem?.ToObjectHandoverProtocol();
                if (objecthandoverprotocol != null)
                {
                    // int.Parse throws if the current user's employee id is missing or not
                    // numeric, and nothing in this method catches that exception.
                    objecthandoverprotocol.ByEmployeeID = int.Parse(_currentContextService.GetCurrentUserEmployeeId());
                    objecthandoverprotocol.ByEmployee = _currentContextService.GetCurrentUserFullName();
                    objecthandoverprotocol.ByEmployeeDepartment = _currentContextService.GetCurrentUserDepartment();

                    // A return keeps only rows that have a parent protocol, and a handover keeps
                    // only rows without one; rows of the other kind are skipped and their IDs are
                    // not returned.
                    if (model.IsReturn)
                    {
                        if (objecthandoverprotocol != null)
                        {
                            if (objecthandoverprotocol.ParentObjectHandoverProtocolID != null)
                            {
                                // Both timestamps get the current local time and both user fields
                                // get the current user name before the row is saved.
                                objecthandoverprotocol.CreateDate = DateTime.Now;
                                objecthandoverprotocol.LastUpdate = DateTime.Now;
                                objecthandoverprotocol.LastUpdateUser = username;
                                objecthandoverprotocol.LastUpdateLogOnUser = username;



                                await _objectHandoverProtocolRepository.UpdateAsync(objecthandoverprotocol, cancellationToken);
                                lstObjectHandoverProtocolID.Add(objecthandoverprotocol.ObjectHandoverProtocolID);
                            }
                        }
                    }
                    else
                    {
                        if (objecthandoverprotocol != null)
                        {
                            if (objecthandoverprotocol.ParentObjectHandoverProtocolID == null)
                            {
                                objecthandoverprotocol.CreateDate = DateTime.Now;
                                objecthandoverprotocol.LastUpdate = DateTime.Now;
                                objecthandoverprotocol.LastUpdateUser = username;
                                objecthandoverprotocol.LastUpdateLogOnUser = username;

                                await _objectHandoverProtocolRepository.UpdateAsync(objecthandoverprotocol, cancellationToken);
                                lstObjectHandoverProtocolID.Add(objecthandoverprotocol.ObjectHandoverProtocolID);
                            }
                        }
                    }
                }
            }

            // Data holds the ID list, which is empty when no row matched the requested kind.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = lstObjectHandoverProtocolID
            };
        }
    }
}
