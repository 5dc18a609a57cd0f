/*
 * Reads user-defined field entries for one detail record from a REST API and writes edited entries
 * back. LoadData sends one GET per table type, keeps entries whose column setting grants
 * AbstractRight of at least 2, converts raw JSON values, and nests them by tab category and then
 * tab group for page layout. StoreData skips the PUT when the change check finds nothing new, and
 * records change history after a successful save. Both methods report through a
 * UserDefInfosDataHelperData that carries either the loaded dictionaries or an error code, message
 * and the failed request task.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.UserDefFields.Logging;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.UserDefFields.DetailTab;
public class UserDefInfosDataHelper
{
    /// <summary>
    /// Bucket key used whenever TabCategory or TabGroup is null or empty, so ungrouped fields still
    /// get a place in the nested dictionaries.
    /// </summary>
    private const string none = "NONE";

    /// <summary>
    /// Wraps a single type into a one-element list and delegates; a null type returns null instead
    /// of a result object, so callers must check for null.
    /// </summary>
    public async Task<UserDefInfosDataHelperData> LoadData(ApiHttpClientFactory apiHttpClient, HttpClient apiClient, TypeOfTableUserDefInfos? tableUserDefInfosType, FormDetailBaseData? detailDataInfo)
    {
        if (tableUserDefInfosType != null)
        {
            List<TypeOfTableUserDefInfos> lstTableUserDefInfosType = [(TypeOfTableUserDefInfos)tableUserDefInfosType];
            return await LoadData(apiHttpClient, apiClient, lstTableUserDefInfosType, detailDataInfo);
        }
        return null;
    }

    /// <summary>
    /// Returns null when the type list or the detail data is null; otherwise it always returns a
    /// result object, even when a request fails.
    /// </summary>
    public async Task<UserDefInfosDataHelperData> LoadData(ApiHttpClientFactory apiHttpClient, HttpClient apiClient, List<TypeOfTableUserDefInfos> lstTableUserDefInfosType, FormDetailBaseData? detailDataInfo)
    {
        UserDefInfosDataHelperData result = new UserDefInfosDataHelperData();
        if (lstTableUserDefInfosType == null || detailDataInfo == null)
        {
            return null;
        }
        result.LstTableUserDefInfosType = lstTableUserDefInfosType;
        result.DetailDataInfo = detailDataInfo;
        try
        {
                // Both stay null until some type yields at least one visible entry.
                Dictionary<TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>> dicUserDefInfosInfoForPage = null;
                Dictionary<TypeOfTableUserDefInfos, List<UserDefInfosIOModel>> dicUserDefInfosInfo = null;
            foreach (TypeOfTableUserDefInfos tableUserDefInfosType in lstTableUserDefInfosType)
                {
                // Built fresh for each table type: tab category, then tab group, then the entries
                // in response order.
                Dictionary < string, Dictionary < string, List<UserDefInfosIOModel>>> dicResultTabTabCategoryGroup = new Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>();

                // PKID falls back to 0 when missing, e.g. type value 3 and PKID 42 give
                // "UserDefInfos/GetByTableTypeAndID/3/42"; the task is kept so a failed response
                // can be handed back.
                Task<HttpResponseMessage> responseMessageTask = apiClient.GetAsync($"UserDefInfos/GetByTableTypeAndID/{(int)tableUserDefInfosType}/{detailDataInfo?.PKID ?? 0}");
                JsonResponse<List<UserDefInfosIOModel>>? jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UserDefInfosIOModel>>>(responseMessageTask);
                if (jsonResponse?.IsSuccess == true)
                {
                    // Entries without a ColumnSetting drop out too, because a lifted comparison
                    // against null is false.
                    List<UserDefInfosIOModel>? lstUserDefInfosIOModel = jsonResponse.Data?.Where(x => x.ColumnSetting?.AbstractRight >= 2).ToList();

                    // A type with no visible entries is skipped and appears in neither dictionary.
                    if (lstUserDefInfosIOModel is not null && lstUserDefInfosIOModel.Count() > 0)
                    {
                        if (dicUserDefInfosInfo == null)
                        {
                            dicUserDefInfosInfo = new Dictionary<TypeOfTableUserDefInfos, List<UserDefInfosIOModel>>();
                        }
                        // If the same type is listed twice, the first loaded list is kept.
                        if (!dicUserDefInfosInfo.ContainsKey(tableUserDefInfosType))
                        {
                            dicUserDefInfosInfo.Add(tableUserDefInfosType, lstUserDefInfosIOModel);
                        }

                        foreach (UserDefInfosIOModel userDefInfosIOModel in lstUserDefInfosIOModel)
                        {
                            if (userDefInfosIOModel.ColumnSetting != null)
                            {
                                // Deserialized values arrive as JsonElement; UnwrapJsonElement
                                // turns them into a typed value based on ColumnType.
                                if (userDefInfosIOModel.Value is JsonElement jsonElement)
                                {
                                    userDefInfosIOModel.Value = new ExpandoDataHelper(null, null).UnwrapJsonElement(jsonElement, userDefInfosIOModel.ColumnType);
                                }

                                // Example: TabCategory "General" with an empty TabGroup ends up
                                // under ["General"]["NONE"].
                                string tabNamePage = userDefInfosIOModel.ColumnSetting.TabCategory == null || userDefInfosIOModel.ColumnSetting.TabCategory == String.Empty ? none : userDefInfosIOModel.ColumnSetting.TabCategory;
                                // Get-or-create: the new dictionary and list are registered only
                                // after the entry is added, so later entries of the same category
                                // and group reuse the same instances.
                                Dictionary<string, List<UserDefInfosIOModel>> dicTabGroupNamePage = dicResultTabTabCategoryGroup.ContainsKey(tabNamePage) ? dicResultTabTabCategoryGroup[tabNamePage] : new Dictionary<string, List<UserDefInfosIOModel>>();
                                string groupNamePage = userDefInfosIOModel.ColumnSetting.TabGroup == null || userDefInfosIOModel.ColumnSetting.TabGroup == String.Empty ? none : userDefInfosIOModel.ColumnSetting.TabGroup;
                                List<UserDefInfosIOModel> lstUserDefInfosIOModelPage = dicTabGroupNamePage.ContainsKey(groupNamePage) ? dicTabGroupNamePage[groupNamePage] : new List<UserDefInfosIOModel>();
                                lstUserDefInfosIOModelPage.Add(userDefInfosIOModel);
                                if (!dicTabGroupNamePage.ContainsKey(groupNamePage))
                                {
                                        dicTabGroupNamePage.Add(groupNamePage, lstUserDefInfosIOModelPage);
                                }
                                if (!dicResultTabTabCategoryGroup.ContainsKey(tabNamePage))
                                {
                                        dicResultTabTabCategoryGroup.Add(tabNamePage, dicTabGroupNamePage);
                                }

                                // Only when combo report data exists: its rows and column type
                                // codes are turned into a list of expando objects stored on
                                // ComboValuesInfo.
                                if (userDefInfosIOModel.ComboValuesInfo != null & userDefInfosIOModel?.ComboValuesInfo?.UserDefInfosComboReportSQLExpandoData?.Data != null)
                                {
                                    ExpandoDataHelper expandoDataHelper = new ExpandoDataHelper(userDefInfosIOModel?.ComboValuesInfo?.UserDefInfosComboReportSQLExpandoData?.Data, userDefInfosIOModel?.ComboValuesInfo?.UserDefInfosComboReportSQLExpandoData?.DicColumnTypeCode);
                                    if (userDefInfosIOModel?.ComboValuesInfo != null) { userDefInfosIOModel.ComboValuesInfo.UserDefInfosComboExpandoDataList = expandoDataHelper.DataAsListExpando?.ToList(); }
                                }
                            }
                        }
                        if (dicUserDefInfosInfoForPage == null)
                        {
                            dicUserDefInfosInfoForPage = new Dictionary<TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>>();
                        }
                        if (!dicUserDefInfosInfoForPage.ContainsKey(tableUserDefInfosType))
                        {
                            dicUserDefInfosInfoForPage.Add(tableUserDefInfosType, dicResultTabTabCategoryGroup);
                        }
                    }
                }
                else
                {
                    // An expired session stops the loop with only the error code set; the
                    // remaining types are not requested.
                    if (jsonResponse != null && jsonResponse.ErrorCode == ErrorCodes.SessionExpired)
                    {
                        result.ErrorCode = ErrorCodes.SessionExpired;
                        break;
                    }
                    else
                    {
                        // Any other failure, including a null response, keeps the request task and
                        // message and stops the loop.
                        result.ResponseMessageTask = responseMessageTask;
                        result.ErrorMessage = jsonResponse?.Message;
                        result.ErrorCode = ErrorCodes.RestAPI_Request_Exception;
                        break;
                    }
                }
            }
            // Assigned after the loop even when it broke early, so types loaded before the failure
            // are still returned with the error.
            result.DicUserDefInfosInfoForPage = dicUserDefInfosInfoForPage;
            // Callers get an empty dictionary rather than null, while DicUserDefInfosInfoForPage
            // may stay null.
            result.DicUserDefInfosInfo = dicUserDefInfosInfo ?? new();
        }
        catch (Exception ex)
        {
            // On an exception the dictionaries are not assigned: DicUserDefInfosInfo keeps its
            // initial empty dictionary and the page dictionary stays null.
            LogToFileAssetDeskUserDefFields.LOGFILE._LogToFile(ex);
            result.ErrorMessage = ex.Message;
            result.ErrorCode = ErrorCodes.RestAPI_Request_Exception;
        }
        return result;
    }

    /// <summary>
    /// Sends the whole list, not just changed entries; StoreResult stays at its default unless the
    /// change check finds nothing or the save succeeds.
    /// </summary>
    public async Task<UserDefInfosDataHelperData> StoreData(ApiHttpClientFactory apiHttpClient, HttpClient apiClient, List<UserDefInfosIOModel> lstUserDefInfosInfo, List<UserDefInfosIOModel> lstUserDefInfosInfoOriginal, UserChangeHistoryWriter userChangeHistoryWriter = null, bool propItemChangedCheckBeforeStore = true)
    {
        UserDefInfosDataHelperData result = new UserDefInfosDataHelperData();
        try
        {
            // An exception inside the change check is only logged and the store goes ahead as if
            // something changed.
            if (propItemChangedCheckBeforeStore)
            {
                try
                {
                    if (!Controls.Helper.DataIsChangedHelper.DataIsChangedHelper.HasPropItemChanged(lstUserDefInfosInfo, lstUserDefInfosInfoOriginal))
                    {
                        // Returns before any request, so no history is written and no error is
                        // set.
                        result.StoreResult = TypeOfStoreResult.NO_Changes;
                        return result;
                    }
                }
                catch (Exception exp)
                {
                    LogToFileAssetDeskUserDefFields.LOGFILE._LogToFile(exp);
                }
            }
            Task<HttpResponseMessage> responseMessageTask = apiClient.PutAsJsonAsync("UserDefInfos/Store", lstUserDefInfosInfo);
            // GetFromJsonAsync awaits the PUT task and reads the response body as a JsonResponse
            // without data.
            JsonResponse? jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responseMessageTask);

            if (jsonResponse?.IsSuccess == true)
            {
                // History is written only after the server confirms the save, with the original
                // list as the before state.
                userChangeHistoryWriter?.StoreUserDefInfos(lstUserDefInfosInfo, lstUserDefInfosInfoOriginal, TypeOfUserChangeHistoryHistoryEventType.UPDATE);

                result.StoreResult = TypeOfStoreResult.Store_Succeeded;
                lstUserDefInfosInfoOriginal = lstUserDefInfosInfo.DeepClone();
            }
            else
            {
                // On an expired session only ErrorCode is set; the message and request task stay
                // empty.
                if (jsonResponse != null && jsonResponse.ErrorCode == ErrorCodes.SessionExpired)
                {
                    result.ErrorCode = ErrorCodes.SessionExpired;
                }
                else
                {
                    result.ResponseMessageTask = responseMessageTask;
                    result.ErrorMessage = jsonResponse?.Message;
                    result.ErrorCode = ErrorCodes.RestAPI_Request_Exception;
                }
            }
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskUserDefFields.LOGFILE._LogToFile(ex);
            result.ErrorMessage = ex.Message;
            result.ErrorCode = ErrorCodes.RestAPI_Request_Exception;
        }
        return result;
    }

}

/// <summary>
/// Shared result of LoadData and StoreData; which members are filled depends on the method and on
/// where it stopped.
/// </summary>
public class UserDefInfosDataHelperData
{
    /// <summary>
    /// Set only for non-session failures, so the caller can look at the failed response.
    /// </summary>
    public Task<HttpResponseMessage>? ResponseMessageTask { get; set; }
    public string? ErrorMessage { get; set; }
    public ErrorCodes ErrorCode { get; set; }
    /// <summary>
    /// Table type, then tab category, then tab group, then the entries; null until some type yields
    /// at least one visible entry.
    /// </summary>
    public Dictionary<TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<UserDefInfosIOModel>>>>? DicUserDefInfosInfoForPage { get; set; }
    /// <summary>
    /// Starts as an empty dictionary, so it is not null even when loading failed before assignment.
    /// </summary>
    public Dictionary<TypeOfTableUserDefInfos, List<UserDefInfosIOModel>>? DicUserDefInfosInfo { get; set; } = new();
    public List<TypeOfTableUserDefInfos>? LstTableUserDefInfosType { get; set; }
    public FormDetailBaseData? DetailDataInfo { get; set; }
    /// <summary>
    /// Set only by StoreData.
    /// </summary>
    public TypeOfStoreResult StoreResult { get; set; }
}
