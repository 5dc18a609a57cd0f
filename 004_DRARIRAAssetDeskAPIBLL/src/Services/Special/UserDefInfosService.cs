/*
 * Reads and writes the values of user-defined fields for one record of a given entity kind.
 * GetByTableTypeAndIDAsync loads the field settings through UserDefInfosSettingService and turns
 * them into IO models for the record id. It then runs the stored procedure
 * ADW_USERDEFINED_TableValue and fills each model's column type, size, raw and converted value,
 * and its combo or report option lists. Store groups the incoming models by table type, maps each
 * type to a target table and key column, and fills in any missing column types from the same
 * procedure. It then chooses an UPDATE or an INSERT, whose text GetUpdateSQL and GetInsertSQL
 * build with GetValueSQL rendering each value as a SQL literal. Both public methods return a
 * JsonResponse with IsSuccess false on errors instead of throwing.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    /// <summary>
    /// Holds a repository and a context service. The read path hands both to a new
    /// UserDefInfosSettingService on each call.
    /// </summary>
    public class UserDefInfosService : IUserDefInfosService, IScopedDependency
    {
        /// <summary>
        /// Used for more than the settings entity: the same repository runs the stored procedure,
        /// the report scripts and the generated UPDATE/INSERT text against every user-defined
        /// table.
        /// </summary>
        private readonly IRepository<UserDefInfosSetting> _userDefInfosSettingRepository;

        /// <summary>
        /// Only passed on to UserDefInfosSettingService in this class.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public UserDefInfosService(IRepository<UserDefInfosSetting> userDefInfosSettingRepository,
                              ICurrentContextService currentContextService)
        {
            _userDefInfosSettingRepository = userDefInfosSettingRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// tabletype is cast straight to TypeOfTableUserDefInfos, and connectionid is the key of
        /// the record whose values are read. On success, Data holds the model list. The list is
        /// null when no settings came back, and it drops any item whose configured column is
        /// missing from the procedure result.
        /// </summary>
        public async Task<JsonResponse> GetByTableTypeAndIDAsync(int tabletype,
                                                                 long connectionid,
                                                           CancellationToken cancellationToken)
        {
            try
            {
                // With no repository, the method returns a bare failure with no error code or
                // message.
                if (_userDefInfosSettingRepository != null)
                {
                    //? Get user defined informations settings
                    var usersettings = await new UserDefInfosSettingService(this._userDefInfosSettingRepository, this._currentContextService).
                                            GetListUserDefInfosSetting([(TypeOfTableUserDefInfos)tabletype], null, cancellationToken);

                    //? Get user defined informations
                    var userdefinfos = usersettings?.ToUserDefInfosIOModel(connectionid);                       
                                            
                    // A null settings list skips all filling, and the method still reports success
                    // with Data null.
                    if (userdefinfos!=null)
                    {
                        //? Get table filledin user defined information
                        var parameters = new List<Microsoft.Data.SqlClient.SqlParameter>
                        {
                            new SqlParameter("@UserDefInfosTableType", tabletype),
                            new SqlParameter("@Connectionid", connectionid)
                        };

                        // The procedure takes the table type as an int and the record id. Its
                        // result is read as one row whose column names match the settings'
                        // ColumnName values. A null result returns the models as
                        // ToUserDefInfosIOModel built them, with no types or values.
                        System.Data.DataTable? result = await _userDefInfosSettingRepository.ExecuteFromStoredProcedure("ADW_USERDEFINED_TableValue", parameters.ToArray());
                        if (result != null)
                        {
                            //? Update ColumnType && Value of userdefinfos for serializing user defined informations
                            List<IOModels.Special.UserDefInfosIOModel> lstUserDefInfosInfoInvalid = new List<IOModels.Special.UserDefInfosIOModel>();
                            // Each item is filled in place, so the same objects end up in the
                            // response.
                            foreach (var item in userdefinfos)
                            {
                                // Items without ColumnSetting are neither filled nor removed, so
                                // they stay in the response unchanged.
                                if (item.ColumnSetting != null)
                                {
                                    // The column lookup uses the DataTable's name matching. An
                                    // item whose column is absent goes to the invalid list and is
                                    // removed after the loop.
                                    if (item.ColumnSetting.ColumnName != null && result.Columns.Contains(item.ColumnSetting.ColumnName))
                                    {
                                        //? Get column of result
                                        System.Data.DataColumn? column = result.Columns[item.ColumnSetting.ColumnName];

                                        //? Update column type of result for serializing user defined informations
                                        if (column != null)
                                        {
                                            // The CLR type of the column decides the TypeCode: for
                                            // example, an int column gives TypeCode.Int32 and a
                                            // string column gives TypeCode.String. FieldSize is
                                            // set only for strings and takes DataColumn.MaxLength,
                                            // which is -1 when the column has no limit set.
                                            item.ColumnType = Type.GetTypeCode(column.DataType);
                                            if (item.ColumnType == TypeCode.String)
                                                item.FieldSize = column.MaxLength;
                                        }

                                        // Created when absent so the value switch and the
                                        // display-type switch below can write into it without null
                                        // checks.
                                        item.ValueConvertedInfo ??= new IOModels.Special.UserDefInfosValueConvertedIOModel();

                                        //? Update value of result for serializing user defined informations
                                        if (result.Rows.Count > 0 && result.Rows[0][column] != DBNull.Value)
                                        {
                                            // Only the first row is read. When it is DBNull or
                                            // there are no rows, Value and the converted slots
                                            // keep whatever ToUserDefInfosIOModel gave them.
                                            item.Value = result.Rows[0][column];
                                            // Exactly one typed slot is filled per item. Int32 and
                                            // Int64 both land in ValueLong, and every other type
                                            // code (for example Single or Byte) falls through to
                                            // ValueString through ToString.
                                            switch (item.ColumnType)
                                            {
                                                case TypeCode.Decimal:
                                                    item.ValueConvertedInfo.ValueDecimal = Convert.ToDecimal(item.Value);
                                                    break;

                                                case TypeCode.Double:
                                                    item.ValueConvertedInfo.ValueDouble = Convert.ToDouble(item.Value);
                                                    break;

                                                case TypeCode.Int32:
                                                case TypeCode.Int64:
                                                    item.ValueConvertedInfo.ValueLong = Convert.ToInt64(item.Value);
                                                    break;

                                                case TypeCode.DateTime:
                                                    item.ValueConvertedInfo.ValueDateTime = Convert.ToDateTime(item.Value);
                                                    break;

                                                case TypeCode.Boolean:
                                                    item.ValueConvertedInfo.ValueBool = Convert.ToBoolean(item.Value);
                                                    break;

                                                default:
                                                    item.ValueConvertedInfo.ValueString = item.Value.ToString();
                                                    break;
                                            }
                                        }

                                        //? Set value from convert if it's a combo - convert Value into the value's key - this convert into the description of combo - because I have to return value into the value's key while updating user defined informations
                                        switch (item.ColumnSetting.UserDefInfosDisplayType)
                                        {
                                            // SaveValueFromConverted is set to false so that, when
                                            // the model comes back to Store, GetValueSQL
                                            // reconverts from Value rather than using the
                                            // converted slots.
                                            case TypeOfUserDefInfosDisplay.Combo:
                                                item.ValueConvertedInfo.SaveValueFromConverted = false;
                                                if (item.ColumnSetting.DisplayTypeValues != null)
                                                {
                                                    // The option list is newline-separated text.
                                                    // Splitting on '\n' and then stripping '\r' turns
                                                    // "A\r\nB" into ["A", "B"]. Blank lines and a
                                                    // trailing newline leave empty strings in the list.
                                                    List<string> comboValues = item.ColumnSetting.DisplayTypeValues.Split(Convert.ToChar("\n")).ToList();

                                                    List<string> comboValuesPurgated = new List<string>();
                                                    foreach (string comboItem in comboValues)
                                                    {
                                                        comboValuesPurgated.Add(comboItem.Replace("\r", ""));
                                                    }

                                                    item.ComboValuesInfo ??= new IOModels.Special.UserDefInfosComboValuesIOModel();
                                                    // The option list is replaced on every read, so it
                                                    // always reflects the current setting text.
                                                    item.ComboValuesInfo.UserDefInfosComboSimpleList = comboValuesPurgated;

                                                    // A multi-select value is stored as one string
                                                    // joined with "; ", the same separator GetValueSQL
                                                    // uses when saving, so "Red; Blue" becomes ["Red",
                                                    // "Blue"]. When Value is null, the selection list is
                                                    // null.
                                                    if (item.ColumnSetting.ComboAllowMultipleSelection)
                                                        item.ComboValuesInfo.UserDefInfosComboValueMultipleSelection = item?.Value?.ToString()?.Split("; ").ToList();
                                                }
                                                break;

                                            // Report items get their options by running the
                                            // setting's own SQL script. The rows are attached as a
                                            // dynamic list, together with a map of column type
                                            // codes.
                                            case TypeOfUserDefInfosDisplay.Report:
                                                item.ValueConvertedInfo.SaveValueFromConverted = false;
                                                if (item.ColumnSetting.SQLScript != null)
                                                {
                                                    // Any exception from the report script is swallowed.
                                                    // That item then comes back without report data, and
                                                    // the remaining items are still processed.
                                                    try
                                                    {
                                                        var resultSQL = await _userDefInfosSettingRepository.ExecuteFromSql(item.ColumnSetting.SQLScript);
                                                        item.ComboValuesInfo ??= new IOModels.Special.UserDefInfosComboValuesIOModel();
                                                        item.ComboValuesInfo.UserDefInfosComboReportSQLExpandoData = new IOModels.Special.UserDefInfosReportSQLExpandoDataResponseModel
                                                        {
                                                            Data = resultSQL.ToListDynamic(),
                                                            DicColumnTypeCode = resultSQL.ToDicTypeCode()
                                                        };
                                                    }
                                                    catch
                                                    {}
                                                }
                                                break;
                                        }                                    
                                    }
                                    else
                                        lstUserDefInfosInfoInvalid.Add(item);
                                }
                            }
                            // Removal waits until after the loop because a List cannot be changed
                            // while foreach walks it.
                            userdefinfos.RemoveAll(x => lstUserDefInfosInfoInvalid.Contains(x));
                        }                    
                    }
                    // Success is reported even when the procedure returned null and the values
                    // were left unfilled.
                    return new JsonResponse()
                    {
                        IsSuccess = true,
                        Data = userdefinfos
                    };
                }
                else
                {
                    return new JsonResponse()
                    {
                        IsSuccess = false
                    };
                }
            }
            catch (Exception e)
            {
                // Any exception from the settings service, the procedure or the conversions ends
                // here, with its message passed through.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SystemError,
                    Message = e.Message
                };
            }

        }


        /// <summary>
        /// Every item is written for the record id of the first item, and only that item's
        /// ConnectionID is checked. Table types are handled one after another, and the first
        /// failure returns at once. Statements already run for earlier table types are not undone
        /// here. An empty list returns success without touching the database.
        /// </summary>
        public async Task<JsonResponse> Store(List<IOModels.Special.UserDefInfosIOModel> lstUserDefInfosInfo, 
                                              CancellationToken cancellationToken)
        {
            try
            {
                if (lstUserDefInfosInfo.Count > 0)
                {
                    IOModels.Special.UserDefInfosIOModel userDefInfosInfoFirst = lstUserDefInfosInfo[0];
                    // Each distinct table type gets its own existence check and its own single
                    // UPDATE or INSERT covering all items of that type.
                    foreach (TypeOfTableUserDefInfos userDefInfosTableType in lstUserDefInfosInfo.Select(x => x.UserDefInfosTableType).Distinct())
                    {
                        // pkName is set together with the table name. An empty table name means
                        // the type has no mapping and leads to the error below.
                        string targetTableName = GetUserDefInfosTableNameByType(userDefInfosTableType, out string pkName);
                        if (targetTableName != string.Empty)
                        {
                            if (userDefInfosInfoFirst.ConnectionID != null)
                            {
                                //? Get values only need the tableType
                                List<IOModels.Special.UserDefInfosIOModel> lstUserDefInfosInfoTableType = lstUserDefInfosInfo.Where(x => x.UserDefInfosTableType == userDefInfosTableType).ToList();

                                //? Set Value->ValueConvertInfo - Set ColumnType 
                                await SetColumnTypeIfNull(lstUserDefInfosInfoTableType, userDefInfosInfoFirst);

                                // The existence check selects by key column equal to the record
                                // id. A row found leads to an UPDATE; otherwise an INSERT that
                                // also writes the key column creates the row.
                                string sql = "SELECT 1 FROM " + targetTableName + " WHERE " + pkName + "=" + userDefInfosInfoFirst.ConnectionID.ToString();
                                var result = await _userDefInfosSettingRepository.ExecuteFromSql(sql);
                                if (result != null && result.Rows.Count > 0)
                                {
                                    // The cast to long relies on the ConnectionID null check
                                    // above.
                                    sql = GetUpdateSQL(targetTableName, lstUserDefInfosInfoTableType, pkName, (long)userDefInfosInfoFirst.ConnectionID);
                                }
                                else
                                {
                                    sql = GetInsertSQL(targetTableName, lstUserDefInfosInfoTableType, pkName, (long)userDefInfosInfoFirst.ConnectionID);
                                }

                                if (sql != string.Empty)
                                {
                                    string message = await _userDefInfosSettingRepository.ExecuteSql(sql);
                                    // ExecuteSql returns an empty string on success. Any other
                                    // text is returned to the caller as the error message.
                                    if (message != string.Empty)
                                    {
                                        return new JsonResponse
                                        {
                                            IsSuccess = false,
                                            ErrorCode = ErrorCodes.SystemError,
                                            Message = message,
                                        };
                                    }
                                }
                            }
                            else
                            {
                                return new JsonResponse
                                {
                                    IsSuccess = false,
                                    ErrorCode = ErrorCodes.SystemError,
                                    Message = "Parameter ConnectionID can not be null. There must be a value of FK of target user definied table",
                                };
                            }
                        }
                        else
                        {
                            // Reached when GetUserDefInfosTableNameByType has no case for the
                            // requested type.
                            return new JsonResponse
                            {
                                IsSuccess = false,
                                ErrorCode = ErrorCodes.SystemError,
                                Message = "Target user definied table not found. Please check parameter UserDefInfosTableType",
                            };
                        }
                    }
                }

                // Reached after every table type was written, or at once for an empty list.
                return new JsonResponse
                {
                    IsSuccess = true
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
        /// Maps each table type to its user-defined table and the key column that links it to the
        /// record. An unmapped value returns empty strings for both. Both names go into SQL text
        /// without brackets, so they must stay plain identifiers.
        /// </summary>
        private string GetUserDefInfosTableNameByType(TypeOfTableUserDefInfos userDefInfosTableType, out string pkName)
        {
            string tableName = string.Empty;
            pkName = string.Empty;

            switch (userDefInfosTableType)
            {
                // General, Device, Chattel and ObjectAbstract are four separate tables that are
                // all keyed by DeviceID.
                case TypeOfTableUserDefInfos.General:
                    tableName = "UserDefInfosGeneral";
                    pkName = "DeviceID"; 
                    break;

                case TypeOfTableUserDefInfos.Device:
                    tableName = "UserDefInfosDevice";
                    pkName = "DeviceID"; 
                    break;

                case TypeOfTableUserDefInfos.Chattel:
                    tableName = "UserDefInfosChattel";
                    pkName = "DeviceID"; 
                    break;

                case TypeOfTableUserDefInfos.ObjectAbstract:
                    tableName = "UserDefInfosObjectAbstract";
                    pkName = "DeviceID"; 
                    break;

                // From here on, each table is keyed by its own entity's id column.
                case TypeOfTableUserDefInfos.Location:
                    tableName = "UserDefInfosLocation";
                    pkName = "LocationID"; 
                    break;

                case TypeOfTableUserDefInfos.Building:
                    tableName = "UserDefInfosBuilding";
                    pkName = "BuildingID"; 
                    break;

                case TypeOfTableUserDefInfos.Floor:
                    tableName = "UserDefInfosFloor";
                    pkName = "FloorID"; 
                    break;

                case TypeOfTableUserDefInfos.Room:
                    tableName = "UserDefInfosRoom";
                    pkName = "RoomID"; 
                    break;

                case TypeOfTableUserDefInfos.Department:
                    tableName = "UserDefInfosDepartment";
                    pkName = "DepartmentID"; 
                    break;

                case TypeOfTableUserDefInfos.Employee:
                    tableName = "UserDefInfosEmployee";
                    pkName = "EmployeeID"; 
                    break;

                case TypeOfTableUserDefInfos.Contract:
                    tableName = "UserDefInfosContract";
                    pkName = "ContractID"; 
                    break;

                case TypeOfTableUserDefInfos.SWLicenses:
                    tableName = "UserDefInfosSWLicenses";
                    pkName = "SWLicensesID"; 
                    break;

                case TypeOfTableUserDefInfos.ServiceType:
                    tableName = "UserDefInfosServiceType";
                    pkName = "ServiceTypeID"; 
                    break;

                case TypeOfTableUserDefInfos.SWCatToObject:
                    tableName = "UserDefInfosSWCatToObject";
                    pkName = "SWCatalogToObjectID"; 
                    break;

                case TypeOfTableUserDefInfos.SWCatalog:
                    tableName = "UserDefInfosSWCatalog";
                    pkName = "SWCatalogID"; 
                    break;

                case TypeOfTableUserDefInfos.PurchaseProcess:
                    tableName = "UserDefInfosPurchaseProcess";
                    pkName = "PurchaseProcessID"; 
                    break;
            }
            return tableName;
        }

        /// <summary>
        /// Fills ColumnType only when at least one item lacks it, and then with a single procedure
        /// call. The parameters come from userDefInfosInfoFirst, which Store passes as the first
        /// item of the whole request, so the lookup uses that item's table type and record id.
        /// </summary>
        private async Task SetColumnTypeIfNull(List<IOModels.Special.UserDefInfosIOModel> lstUserDefInfosInfo, IOModels.Special.UserDefInfosIOModel userDefInfosInfoFirst)
        {
            // A null or empty list needs no lookup.
            if (lstUserDefInfosInfo == null || lstUserDefInfosInfo.Count == 0)
            {
                return;
            }

            // The scan stops at the first item with a null ColumnType. One such item is enough to
            // trigger the procedure call.
            bool hasElementNullColumnType = false;
            foreach (IOModels.Special.UserDefInfosIOModel userDefInfosInfo in lstUserDefInfosInfo)
            {
                if (userDefInfosInfo.ColumnType == null)
                {
                    hasElementNullColumnType = true;
                    break;
                }
            }
            
            // When every item already has a type, the method skips the database round trip.
            if (hasElementNullColumnType == false)
            {
                return; //? All items have column type, escape
            }

            //? Get Columntype
            var parametersColumnType = new List<Microsoft.Data.SqlClient.SqlParameter>
            {
                new SqlParameter("@UserDefInfosTableType", (int)userDefInfosInfoFirst.UserDefInfosTableType),
                new SqlParameter("@Connectionid", userDefInfosInfoFirst.ConnectionID)
            };

            // Only the column metadata of the result is used here; its rows are ignored. Items
            // whose column is not found keep a null ColumnType, and GetValueSQL then renders them
            // through its default string branch.
            System.Data.DataTable? resultColumnType = await _userDefInfosSettingRepository.ExecuteFromStoredProcedure("ADW_USERDEFINED_TableValue", parametersColumnType.ToArray());
            if (resultColumnType != null)
            {
                foreach (IOModels.Special.UserDefInfosIOModel userDefInfosInfo in lstUserDefInfosInfo)
                {
                    if (userDefInfosInfo.ColumnSetting != null)
                    {
                        if (userDefInfosInfo.ColumnSetting.ColumnName != null && resultColumnType.Columns.Contains(userDefInfosInfo.ColumnSetting.ColumnName))
                        {
                            //? Get column of resultColumnType
                            System.Data.DataColumn? column = resultColumnType.Columns[userDefInfosInfo.ColumnSetting.ColumnName];

                            //? Update column type of resultColumnType for serializing user defined informations
                            if (column != null)
                                userDefInfosInfo.ColumnType = Type.GetTypeCode(column.DataType);
                        }
                    }                    
                }
            }            
        }

        #region ========== Insert && Update ==========

        /// <summary>
        /// Builds text of the form "UPDATE T SET [A] = v1, [B] = v2 WHERE K = id". The field name
        /// comes from ColumnSetting.ColumnName, else from the model's own ColumnName, and items
        /// without either are skipped. When no item has a name, the SET list is empty and the text
        /// is still returned.
        /// </summary>
        private string GetUpdateSQL(string targetTableName, List<IOModels.Special.UserDefInfosIOModel> lstUserDefInfosInfo, string pkName, long connectionID)
        {
            try
            {
                string sql = string.Empty;
                foreach (IOModels.Special.UserDefInfosIOModel? userDefInfosInfo in lstUserDefInfosInfo)
                {
                    string? fieldName = userDefInfosInfo?.ColumnSetting?.ColumnName ?? userDefInfosInfo?.ColumnName;

                    if (userDefInfosInfo != null && fieldName != null && fieldName != string.Empty)
                    {
                        if (sql != "")
                            sql += ", ";

                        // The name is wrapped in brackets with each ']' doubled, so a column named
                        // a]b becomes [a]]b].
                        sql += "[" + fieldName.Replace("]", "]]") + "] = " + GetValueSQL(userDefInfosInfo);
                    }
                }

                sql = "UPDATE " + targetTableName + " SET " + sql + " WHERE " + pkName + " = " + connectionID.ToString();
                return sql;
            }
            catch (Exception ex)
            {
                // The exception is rewrapped with the same message, and Store's catch turns it
                // into a failed response.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// The key column and record id start both lists, so the statement takes the form INSERT
        /// INTO T (K, [A], [B]) VALUES (id, v1, v2). Field names are taken and bracketed the same
        /// way as in GetUpdateSQL, and items without a name are skipped.
        /// </summary>
        private string GetInsertSQL(string targetTableName, List<IOModels.Special.UserDefInfosIOModel> lstUserDefInfosInfo, string pkName, long connectionID)
        {
            try
            {
                string fieldsSql = pkName;
                string valuesSql = connectionID.ToString();
                foreach (IOModels.Special.UserDefInfosIOModel? userDefInfosInfo in lstUserDefInfosInfo)
                {
                    string? fieldName = userDefInfosInfo?.ColumnSetting?.ColumnName ?? userDefInfosInfo?.ColumnName;

                    if (userDefInfosInfo != null && fieldName != null && fieldName != string.Empty)
                    {
                        if (fieldsSql != "")
                            fieldsSql += ", ";

                        fieldsSql += "[" + fieldName.Replace("]", "]]") + "]";

                        if (valuesSql != "")
                            valuesSql += ", ";

                        // Values are appended in the same loop as the field names, which keeps
                        // both lists in matching order.
                        valuesSql += GetValueSQL(userDefInfosInfo);
                    }
                }

                string sql = "INSERT INTO " + targetTableName + " (" + fieldsSql + ") VALUES (" + valuesSql + ")";
                return sql;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the SQL literal for one item, or the text null. It first rebuilds Value from a
        /// multi-select list if one is present. It reconverts Value into a typed slot unless the
        /// caller asked to use the converted slots, and then renders by ColumnType. Value on the
        /// passed model is overwritten in the first two steps.
        /// </summary>
        private string GetValueSQL(IOModels.Special.UserDefInfosIOModel userDefInfosInfo)
        {
            string value = "null";

            //? MultipleSelection Combo - Value is rebuilt from the selected items
            if (userDefInfosInfo?.ComboValuesInfo?.UserDefInfosComboValueMultipleSelection != null)
            {
                //? Reset and then save concatenated Value
                userDefInfosInfo.Value = null;

                // After System.Text.Json deserialization the selected items can arrive as
                // JsonElement. They are unwrapped with the column type and joined with "; ", so
                // ["Red", "Blue"] becomes "Red; Blue". A null item still adds the separator: "Red"
                // followed by null gives "Red; ".
                foreach (object? item in userDefInfosInfo.ComboValuesInfo.UserDefInfosComboValueMultipleSelection)
                {
                    object? result = item;
                    if (result is System.Text.Json.JsonElement)
                    {
                        System.Text.Json.JsonElement element = (System.Text.Json.JsonElement)result;
                        result = new ExpandoDataHelper().UnwrapJsonElement(element, userDefInfosInfo.ColumnType);
                    }
                    userDefInfosInfo.Value = userDefInfosInfo.Value?.ToString() + (userDefInfosInfo.Value != null ? "; " : string.Empty) + (result != null ? result.ToString() : null);
                }                
            }

            //? If not saved from converted, use value and try to convert into db type
            UserDefInfosValueConvertedIOModel? userDefInfosValueConvertedInfo = userDefInfosInfo?.ValueConvertedInfo;
            // Reconversion happens when there is no converted info or SaveValueFromConverted is
            // false, as the read path sets for combo and report items. Otherwise the converted
            // slots sent by the client are rendered as they are.
            if (userDefInfosValueConvertedInfo == null || userDefInfosValueConvertedInfo?.SaveValueFromConverted == false)
            {
                //? Get value from json element
                object? userDefInfosRawValue = userDefInfosInfo?.Value;
                // A raw JsonElement is unwrapped with the column type so the Convert calls below
                // get a plain value.
                if (userDefInfosRawValue is System.Text.Json.JsonElement)
                {
                    System.Text.Json.JsonElement element = (System.Text.Json.JsonElement)userDefInfosRawValue;
                    userDefInfosInfo!.Value = new ExpandoDataHelper().UnwrapJsonElement(element, userDefInfosInfo.ColumnType);
                }
                //? ---

                if (userDefInfosInfo?.Value == null)
                {
                    // A null value becomes SQL null whatever the column type.
                    return "null";
                }

                if (userDefInfosValueConvertedInfo == null)
                {
                    // This fresh converted model only lives for this call and is not attached to
                    // the item.
                    userDefInfosValueConvertedInfo = new UserDefInfosValueConvertedIOModel();
                }

                // This matches the slot choice on the read path: both integer codes use ValueLong,
                // and unknown or null types fall to ValueString.
                switch (userDefInfosInfo?.ColumnType)
                {
                    case TypeCode.Int64:
                    case TypeCode.Int32:
                        userDefInfosValueConvertedInfo.ValueLong = Convert.ToInt64(userDefInfosInfo.Value);
                        break;

                    case TypeCode.Boolean:
                        userDefInfosValueConvertedInfo.ValueBool = Convert.ToBoolean(userDefInfosInfo.Value);
                        break;

                    case TypeCode.Decimal:
                        userDefInfosValueConvertedInfo.ValueDecimal = Convert.ToDecimal(userDefInfosInfo.Value);
                        break;

                    case TypeCode.DateTime:
                        userDefInfosValueConvertedInfo.ValueDateTime = Convert.ToDateTime(userDefInfosInfo.Value);
                        break;

                    case TypeCode.Double:
                        userDefInfosValueConvertedInfo.ValueDouble = Convert.ToDouble(userDefInfosInfo.Value);
                        break;

                    default:
                        userDefInfosValueConvertedInfo.ValueString = userDefInfosInfo.Value.ToString();
                        break;
                }
            }

            // Renders from the typed slot picked by ColumnType. A null ColumnType takes the
            // default string branch.
            switch (userDefInfosInfo?.ColumnType)
            {
                case TypeCode.Int64:
                case TypeCode.Int32:
                    if (userDefInfosValueConvertedInfo != null)
                        value = userDefInfosValueConvertedInfo.ValueLong.ToString();
                    break;

                case TypeCode.Boolean:
                    // Booleans are written as 1 or 0, and a missing bool is written as 0, not as
                    // null.
                    if (userDefInfosValueConvertedInfo != null)
                        value = userDefInfosValueConvertedInfo.ValueBool != null ? Convert.ToInt32(userDefInfosValueConvertedInfo.ValueBool).ToString() : ((int)0).ToString();
                    break;

                case TypeCode.Decimal:
                    if (userDefInfosValueConvertedInfo != null)
                        value = Convert.ToString(userDefInfosValueConvertedInfo.ValueDecimal).Replace(",", ".");
                    break;

                case TypeCode.DateTime:
                    if (userDefInfosValueConvertedInfo != null)
                    {
                        if (userDefInfosValueConvertedInfo.ValueDateTime != null)
                        {
                            DateTime date = (DateTime)userDefInfosValueConvertedInfo.ValueDateTime;
                            // A value equal to the fixed date compared here is written as SQL null
                            // instead of a date.
                            if (date == new DateTime(1800, 01, 01))
                            {
                                value = "null";
                            }
                            else
                            {
                                // Year, month, day, hour, minute and second each go through
                                // PreFill with width 2 and "0". They are joined with '-', a space
                                // and ':' and passed to CONVERT with style 102. Fractions of a
                                // second are not written.
                                value = "CONVERT(datetime, '"
                                        + STRFunctCommonFunct.PreFill(date.Year.ToString(), 2, "0") + "-"
                                        + STRFunctCommonFunct.PreFill(date.Month.ToString(), 2, "0") + "-"
                                        + STRFunctCommonFunct.PreFill(date.Day.ToString(), 2, "0") + " "
                                        + STRFunctCommonFunct.PreFill(date.Hour.ToString(), 2, "0") + ":"
                                        + STRFunctCommonFunct.PreFill(date.Minute.ToString(), 2, "0") + ":"
                                        + STRFunctCommonFunct.PreFill(date.Second.ToString(), 2, "0") + "', 102)";
                            }
                        }
                        else
                        {
                            value = "null";
                        }
                    }
                    break;

                case TypeCode.Double:
                    if (userDefInfosValueConvertedInfo != null)
                        value = Convert.ToString(userDefInfosValueConvertedInfo.ValueDouble).Replace(",", ".");
                    break;

                default:
                    // Strings and every other type code are quoted, with single quotes doubled, so
                    // it's becomes 'it''s'. A missing ValueString gives SQL null.
                    if (userDefInfosValueConvertedInfo?.ValueString != null)
                        value = "'" + userDefInfosValueConvertedInfo.ValueString.Replace("'", "''") + "'";
                    else
                        value = "null";
                    break;
            }

            // The text is placed directly after "=" or into the VALUES list by the callers.
            return value;
        }

        #endregion
    }
}
