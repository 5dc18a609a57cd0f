/*
 * Provides paged, by-ID and delete operations for UserDefInfosSetting rows, following the same
 * repository-and-JsonResponse pattern. It also returns the settings the current user may see,
 * loaded by a stored procedure, each carrying the TypeCode of the matching column in a supplied
 * DataTable. The current-context service is used only by that last method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using static DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.Extensions;
using System.Threading;
using System.Data;
using Microsoft.Data.SqlClient;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserDefInfosSettingService : IUserDefInfosSettingService, IScopedDependency
    {
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;
        private readonly ICurrentContextService _currentContextService;

        public UserDefInfosSettingService(
          IRepository<UserDefInfosSetting> userDefInfosSettingRepository,
          ICurrentContextService currentContextService)
        {
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Kept as an unexecuted query so the count and the page each run as their own read.
            var result = _userDefInfosSettingRepository.GetAsync(x => true, cancellationToken);
            var total = result.Count();

            // -1 returns all rows unordered, with PageSize equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync()).ToUserDefInfosSettingIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // The zero-based page is cut from rows ordered by ID. For example, pageIndex 1 with
            // pageSize 50 yields rows 51 to 100.
            var userDefInfosSettingList = await result.OrderBy(x => x.UserDefInfosSettingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = userDefInfosSettingList.ToUserDefInfosSettingIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID gives a successful response whose Data is null.
                var result = (await _userDefInfosSettingRepository.GetAsync(x => x.UserDefInfosSettingID == id, cancellationToken).FirstOrDefaultAsync())?.ToUserDefInfosSettingIOModel();

                return await Task.FromResult(new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                });
            }
            catch (Exception e)
            {
                // Exceptions are converted into a failed response with the exception message.
                return await Task.FromResult(new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.NotSuccess,
                    Message = e.Message
                });
            }
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // No catch here, so delete failures are thrown to the caller.
            await _userDefInfosSettingRepository.DeleteAsync(x => x.UserDefInfosSettingID == id, cancellationToken: cancellationToken);

            return await Task.FromResult(new JsonResponse
            {
                IsSuccess = true
            });
        }

        /// <summary>
        /// Fügt dem DatatableSchema typeCodes der Spalten hinzu.
        /// gibt alle UserDefInfos in Kombination mit der Klasse in Classic zurück
        /// </summary>
        public async Task<List<UserDefInfosSettingIOModel>> GetListUserDefInfosSetting(List<TypeOfTableUserDefInfos> lstTableUserDefInfos, DataTable dataTableForType, CancellationToken cancellationToken)
        {
            // The table-type values are cast to long and joined by FilterIDListHelper into a
            // single filter string. The whole list therefore reaches the procedure as one
            // parameter.
            var sqlParameters = new List<SqlParameter> {
              new SqlParameter("@UserAdminID", _currentContextService.GetCurrentUserId()),
              new SqlParameter("@UserDefInfosTableTypes", FilterIDListHelper.GetFilterStringByList(lstTableUserDefInfos.Select(x => (long)x))),
            };

            // The procedure rows are mapped directly to UserDefInfosSettingIOModel, not through
            // the entity extensions used by the CRUD methods.
            var settingsWithRight = (await _userDefInfosSettingRepository.ExecuteFromStoredProcedure("AWD_Organisation_UserDefinedSettingWithRight", sqlParameters.ToArray())).ToList<UserDefInfosSettingIOModel>();
            // Rows with no AbstractRight are kept, as are rows with a value of 2 or more; lower
            // values are dropped, and the rest are sorted by SortNo. For example, rights null, 1
            // and 3 keep the first and the third.
            var userDefInfosSettingIOModels = settingsWithRight.Where(x => !x.AbstractRight.HasValue || x.AbstractRight >= 2).OrderBy(x => x.SortNo).ToList();

            // Without a DataTable, the filtered list is returned with ColumnType left as the
            // procedure delivered it.
            if (dataTableForType != null && userDefInfosSettingIOModels != null)
            {
                foreach (DataColumn columnuserDefInfos in dataTableForType.Columns)
                {
                    // Matching uses exact, case-sensitive string comparison on ColumnName. Several
                    // settings can share a name and all of them get the type, while settings
                    // without a matching column are left untouched.
                    var userDefInfosSettingIOModel = userDefInfosSettingIOModels.Where(x => x.ColumnName == columnuserDefInfos.ColumnName);
                    if (userDefInfosSettingIOModel != null)
                    {
                        foreach (var typeOfColumn in userDefInfosSettingIOModel)
                        {
                            // For example, a column whose DataType is decimal gives
                            // TypeCode.Decimal. The models are the same instances held in the
                            // list, so the change appears in the returned result.
                            typeOfColumn.ColumnType = Type.GetTypeCode(columnuserDefInfos.DataType);
                        }
                    }
                }
            }

            // The order is SortNo from the filter step and does not depend on the column order of
            // the DataTable.
            return userDefInfosSettingIOModels;

        }

    }
}
