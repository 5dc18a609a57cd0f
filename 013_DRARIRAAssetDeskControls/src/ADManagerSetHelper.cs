/*
 * Keeps an in-memory copy of named settings fetched from the "ADManagerSet" API endpoint and hands
 * them out as typed values. Pending changes go into a separate list that is sent back in one PUT.
 * GetValueString and GetValueImage fill the copy on first use through ReadFromDBAsync, and the
 * typed getters parse GetValueString's text, falling back to a default. SetValue collects changes
 * and StoreToDBAsync sends them, then reloads or merges them into the copy. An Unauthorized reply
 * from either call removes the stored access token and forces a full page load of the login
 * redirect.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Logging;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using MudBlazor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using static DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls;

namespace DRARIRA.AssetDesk.Controls
{
    /// <summary>
    /// Holds no locking, so the two lists assume calls from one logical flow at a time.
    /// </summary>
    public class ADManagerSetHelper
    {
        /// <summary>
        /// An empty list counts as "not loaded", so if the server returns no usable entries every
        /// getter call triggers another fetch.
        /// </summary>
        List<ADManagerSetIOModel> ADManagerSetForRead = new List<ADManagerSetIOModel>();
        /// <summary>
        /// Stays null until the first SetValue; a successful StoreToDBAsync does not clear it, so
        /// the same changes are sent again on the next store unless ResetChangedValues runs first.
        /// </summary>
        List<ADManagerSetIOModel> ADManagerSetForUpdate;

        ApiHttpClientFactory _apiHttpClient;
        IJSRuntime _JsRuntime;
        NavigationManager _Navigation;


        public ADManagerSetHelper(ApiHttpClientFactory apiHttpClient, IJSRuntime JsRuntime, NavigationManager Navigation)
        {
            _apiHttpClient = apiHttpClient;
            _JsRuntime = JsRuntime;
            _Navigation = Navigation;
        }

        /// <summary>
        /// Does nothing when the client factory is null. On a failed or empty response the previous
        /// copy is left as it was.
        /// </summary>
        public async Task ReadFromDBAsync()
        {
            if (_apiHttpClient != null)
            {
                HttpClient httpClient = await _apiHttpClient.GetAuthenticatedClient();
                JsonResponse<List<ADManagerSetIOModel>> resApp = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<ADManagerSetIOModel>>>(httpClient.GetAsync("ADManagerSet"));
                if (resApp?.IsSuccess == true)
                {
                    if (resApp?.Data != null)
                    {
                        // The copy is replaced only once data has arrived, so a failed fetch never
                        // wipes settings already held.
                        ADManagerSetForRead = new List<ADManagerSetIOModel>();

                        //add to ADManagerSetForRead
                        foreach (ADManagerSetIOModel itemApp in resApp.Data)
                        {
                            // Entries without a name, or with neither a text value nor an image,
                            // are dropped.
                            if (itemApp.SettingName != null && (itemApp.SettingValue != null || itemApp.SettingValueImage != null))
                            {
                                ADManagerSetForRead?.Add(itemApp);
                            }
                        }
                    }
                }
                else
                if (resApp?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    await _JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    // Passing true forces a full browser load rather than an in-app route change.
                    _Navigation.NavigateTo("/redirectToLogin", true);
                }
            }
        }

        /// <summary>
        /// Returns the text of the first entry whose name matches exactly (case-sensitive), or
        /// strDefaultResValue when no entry matches or its text is null.
        /// </summary>
        public async Task<string> GetValueString(string settingName, string strDefaultResValue = "")
        {
            //load from database when needed
            if (ADManagerSetForRead == null || !ADManagerSetForRead.Any())
            {
                await ReadFromDBAsync();
            }

            //iterate ADManagerSetForRead to find wanted setting
            foreach (ADManagerSetIOModel itemSettingsFromList in ADManagerSetForRead ?? new List<ADManagerSetIOModel>())
            {
                // Entries without a name are skipped even though ReadFromDBAsync already drops
                // them, because StoreToDBAsync can append entries to the list.
                if (itemSettingsFromList?.SettingName != null)
                {
                    if (itemSettingsFromList?.SettingName == settingName)
                    {
                        // The value can be null for image-only entries and for entries merged in
                        // by StoreToDBAsync from a null SetValue.
                        return itemSettingsFromList?.SettingValue ?? strDefaultResValue;
                    }
                }
            }

            return strDefaultResValue;
        }

        /// <summary>
        /// Numeric text goes through ConvertToINT, so "1" gives true and "0" gives false. Other
        /// text goes to Convert.ToBoolean, so "True" gives true, while "yes" throws, is logged and
        /// leaves the default.
        /// </summary>
        public async Task<bool> GetValueBool(string settingName, bool bDefaultResValue = false)
        {
            bool bResult = bDefaultResValue;

            try
            {
                // No default is passed, so a missing setting yields the empty string and the
                // caller's default is kept.
                string strTemp = await GetValueString(settingName);
                if (strTemp != string.Empty)
                {
                    if (STRFunctCommonFunct.CheckIsINT(strTemp))
                    {
                        bResult = Convert.ToBoolean(STRFunctCommonFunct.ConvertToINT(strTemp));
                    }
                    else
                    {
                        bResult = Convert.ToBoolean(strTemp);
                    }
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }

            return bResult;
        }

        public async Task<int> GetValueInt(string settingName, int iDefaultResValue = 0)
        {
            int iResult = iDefaultResValue;

            try
            {
                // Convert.ToInt32 accepts only whole numbers: "42" gives 42, but "12.5" throws, is
                // logged and the default is returned.
                string strTemp = await GetValueString(settingName);
                if (strTemp != string.Empty)
                {
                    iResult = Convert.ToInt32(strTemp);
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }

            return iResult;
        }

        public async Task<decimal> GetValueDecimal(string settingName, decimal iDefaultResValue = 0)
        {
            decimal dResult = iDefaultResValue;

            try
            {
                // Convert.ToDecimal parses with the current culture, so the decimal separator the
                // server stores must match it or the default is returned.
                string strTemp = await GetValueString(settingName);
                if (strTemp != string.Empty)
                {
                    dResult = Convert.ToDecimal(strTemp);
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }

            return dResult;
        }

        public async Task<double> GetValueDouble(string settingName, double dDefaultResValue = 0)
        {
            double dResult = dDefaultResValue;

            try
            {
                // As with the decimal getter, parsing follows the current culture, and any failure
                // is logged and the default returned.
                string strTemp = await GetValueString(settingName);
                if (strTemp != string.Empty)
                {
                    dResult = Convert.ToDouble(strTemp);
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }


            return dResult;
        }

        public async Task<DateTime> GetValueDateTime(string settingName)
        {
            // This fixed fallback comes back both when the setting is missing and when its text
            // cannot be parsed, so callers cannot tell the two cases apart.
            DateTime dtResult = new DateTime(1800, 1, 1, 0, 0, 0, 0);

            try
            {
                string strTemp = await GetValueString(settingName);
                if (strTemp != string.Empty)
                {
                    dtResult = Convert.ToDateTime(strTemp);
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }


            return dtResult;
        }

        /// <summary>
        /// Returns null both when no entry matches and when the matching entry holds only text.
        /// </summary>
        public async Task<byte[]?> GetValueImage(string settingName)
        {
            //load from database when needed
            if (ADManagerSetForRead == null || !ADManagerSetForRead.Any())
            {
                await ReadFromDBAsync();
            }

            //iterate ADManagerSetForRead to find wanted setting
            foreach (ADManagerSetIOModel itemSettingsFromList in ADManagerSetForRead ?? new List<ADManagerSetIOModel>())
            {
                if (itemSettingsFromList?.SettingName != null)
                {
                    if (itemSettingsFromList?.SettingName == settingName)
                    {
                        return itemSettingsFromList?.SettingValueImage;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Leaves the list allocated but empty, so a later StoreToDBAsync sends an empty list
        /// rather than null.
        /// </summary>
        public void ResetChangedValues()
        {
            ADManagerSetForUpdate?.Clear();
        }

        /// <summary>
        /// Values are stored as ToString text, so true becomes "True", which GetValueBool reads
        /// back through Convert.ToBoolean. Setting a name twice keeps only the last value, and
        /// images cannot be set here.
        /// </summary>
        public void SetValue(string settingName, object value)
        {
            if (ADManagerSetForUpdate == null)
            {
                ADManagerSetForUpdate = new List<ADManagerSetIOModel>();
            }

            //check and update existing value
            ADManagerSetIOModel itemUpdate = ADManagerSetForUpdate.Where(x => x.SettingName == settingName).FirstOrDefault();
            if (itemUpdate != null)
            {
                itemUpdate.SettingValue = value != null ? value.ToString() : null;
            }
            else
            {
                //add new value to update list
                ADManagerSetForUpdate.Add(new ADManagerSetIOModel() { SettingName = settingName, SettingValue = value != null ? value.ToString() : null });
            }
        }

        /// <summary>
        /// Returns false when the client factory is null or the PUT fails for a reason other than
        /// having no pending list.
        /// </summary>
        public async Task<bool> StoreToDBAsync()
        {
            bool bResult = false;

            if (_apiHttpClient != null)
            {
                HttpClient httpClient = await _apiHttpClient.GetAuthenticatedClient();
                // The payload is null when SetValue has never been called.
                var resApp = await _apiHttpClient.GetFromJsonAsync<JsonResponse>(httpClient.PutAsJsonAsync<List<ADManagerSetIOModel>>("ADManagerSet", ADManagerSetForUpdate));
                // If nothing has been loaded yet, a full reload picks up the stored values along
                // with everything else instead of merging into an empty copy.
                if (resApp?.IsSuccess == true)
                {
                    //check if this is the first time that user is reading values from database
                    //that means we have not read settings from database
                    if (ADManagerSetForRead == null || !ADManagerSetForRead.Any())
                    {
                        //read values now
                        await ReadFromDBAsync();
                    }
                    else
                    {
                        if (ADManagerSetForUpdate != null)
                        {
                            //update or set values in read values list
                            foreach (ADManagerSetIOModel itemUpdate in ADManagerSetForUpdate)
                            {
                                // Names not already held are appended as text-only entries. For
                                // existing names only the text is overwritten, so any stored image
                                // is kept.
                                ADManagerSetIOModel itemRead = ADManagerSetForRead.Where(x => x.SettingName == itemUpdate.SettingName).FirstOrDefault();
                                if (itemRead == null)
                                {
                                    ADManagerSetForRead.Add(new ADManagerSetIOModel() { SettingName = itemUpdate.SettingName, SettingValue = itemUpdate.SettingValue });
                                }
                                else
                                {
                                    if (itemRead != null)
                                    {
                                        if (itemRead.SettingValue != itemUpdate.SettingValue)
                                        {
                                            itemRead.SettingValue = itemUpdate.SettingValue;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    bResult = true;
                }
                else
                {
                    // With no pending list a failed PUT still counts as success, and the
                    // Unauthorized redirect is only attempted when there were changes to send.
                    if (ADManagerSetForUpdate != null)
                    {
                        if (resApp?.ErrorCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            await _JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            _Navigation.NavigateTo("/redirectToLogin", true);
                        }
                    }
                    else
                    {
                        bResult = true;
                    }
                }
            }

            return bResult;
        }
    }
}
