/*
 * Serves user change history records through a repository: paged listing, lookup by ID, update of
 * one record, bulk insert of a list, deletion by ID, and a filtered report run through a stored
 * procedure. Each method wraps its result in a JsonResponse, and extension methods convert between
 * entities and IO models. Both write paths stamp records with the current user's name, taken from
 * the injected context service, and with local time. Only GetByIdAsync and GetByFilterAsync catch
 * exceptions; the other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Data;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserChangeHistoryService : IUserChangeHistoryService, IScopedDependency
    {

        private readonly IRepository<UserChangeHistory> _userChangeHistoryRepository; 
        private readonly ICurrentContextService _currentContextService;
        public UserChangeHistoryService(IRepository<UserChangeHistory> userChangeHistoryRepository
, ICurrentContextService currentContextService)
        {
            _userChangeHistoryRepository = userChangeHistoryRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
            int pageIndex,
            int pageSize)
        {
             // The predicate x => true selects every row. The same query is then used twice: once
             // for the count and once for the rows.
             var items = _userChangeHistoryRepository.GetAsync(x => true, cancellationToken, null);

            // The total covers all rows, not just the requested page, and is returned as
            // TotalCount.
            int total = items.Count();

            // A page size of -1 returns everything in one response, reporting PageIndex as 0 and
            // PageSize as the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToUserChangeHistoryIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps pages stable between calls; with pageSize 20 and pageIndex 2 it
            // skips 40 rows and returns rows 41 to 60.
            var lst = await items.OrderBy(x => x.UserChangeHistoryID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = lst.ToUserChangeHistoryIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID yields null, which is returned as a successful response with null
                // Data rather than as an error.
                var userchangehistory = await _userChangeHistoryRepository.GetAsync(x => x.UserChangeHistoryID
                    == id, cancellationToken, null).FirstOrDefaultAsync(); 

                UserChangeHistoryIOModel? ioModel = userchangehistory == null ? null : userchangehistory.ToUserChangeHistoryIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = ioModel
                };
            }
            catch (Exception ex)
            {
                // Any exception during lookup or mapping becomes a failed response carrying
                // InternalServerError and the exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.InternalServerError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(UserChangeHistoryIOModel model, CancellationToken cancellationToken)
        {
            // A null model yields a null entity; then nothing is written and the response still
            // reports success with null Data.
            var userchangehistory = model?.ToUserChangeHistory();

            string userName = _currentContextService.GetCurrentUserName();
            if (userchangehistory != null)
            {
                // Both audit user fields receive the same name, and the timestamp is server local
                // time.
                userchangehistory.LastUpdate = DateTime.Now;
                userchangehistory.LastUpdateUser = userName;
                userchangehistory.LastUpdateLogOnUser = userName;

                // The mapped record goes to UpdateAsync, so it is handled as an existing row
                // rather than inserted.
                await _userChangeHistoryRepository.UpdateAsync(userchangehistory, cancellationToken,true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = userchangehistory?.UserChangeHistoryID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response reports success without saying whether any row matched the ID;
            // repository exceptions are not caught here.
            await _userChangeHistoryRepository.DeleteAsync(x => x.UserChangeHistoryID == id,
                cancellationToken,true);
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }

        public async Task<JsonResponse> StoreAsListAsync(List<UserChangeHistoryIOModel> lstModel, CancellationToken cancellationToken)
        {
            var x = lstModel.AsQueryable();
            // Each mapped entity is stamped with the current user and then inserted as a new row
            // through AddRangeAsync.
            var userchangehistory = lstModel?.ToUserChangeHistory();
            if (userchangehistory != null)
            {
                string userName = _currentContextService.GetCurrentUserName();
                foreach (var item in userchangehistory)
                {
                    // DateTime.Now is read for each item, so items saved in one call can carry
                    // slightly different timestamps.
                    item.LastUpdate = DateTime.Now;
                    item.LastUpdateUser = userName;
                    item.LastUpdateLogOnUser = userName;

                }
      
                await _userChangeHistoryRepository.AddRangeAsync(userchangehistory,cancellationToken,true);
            }
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }

        public async Task<JsonResponse> GetByFilterAsync(Dictionary<string, KeyValuePair<TypeCode, object?>> rtFilter, CancellationToken cancellationToken)
        {
            try
            {
                // The current user's ID is always sent as @UserAdminID, ahead of any filter
                // parameters.
                List<SqlParameter?> parameters = new()
                {
                    new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
                };

                // FilterHelper appends parameters built from the filter dictionary, whose entries
                // pair a type code with a value.
                FilterHelper.FillSQLParameter(parameters, rtFilter);


                DataTable dt = await _userChangeHistoryRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_UserChangeHistory", parameters.ToArray());

                // Rows are returned as a list of column-name dictionaries, alongside a map of each
                // column's type code taken from the DataTable.
                var dataResult = new RtReportExpandoDataResponseModel
                {
                    Data = (List<Dictionary<string, object>>)dt.ToListDynamic(),
                    DicColumnTypeCode = dt.ToDicTypeCode()
                };

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = dataResult

                };
            }
            catch (Exception ex)
            {
                // On failure an empty report model is returned with the message; unlike
                // GetByIdAsync, no ErrorCode is set.
                return new JsonResponse
                {
                    IsSuccess = false,
                    Data = new RtReportExpandoDataResponseModel { },
                    Message = ex.Message
                };
            }
        }
    }
}
