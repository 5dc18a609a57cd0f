/*
 * Loads translation rows from the API once per helper, caches them, and looks up display text by
 * table and column for the current UI culture. It also reads an object's member by name at runtime
 * and formats a minute count as localized days, hours and minutes. ReadFromDBAsync must complete
 * before GetDicValue can return translations; until then, lookups fall back to the column or table
 * name. An Unauthorized load clears the stored access token and forces a full reload to the login
 * route.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Text.Json.Serialization;
using Microsoft.JSInterop;
using System.Text.Json;
using Microsoft.AspNetCore.Components;


namespace DRARIRA.AssetDesk.Controls
{
    // Get a property value on a object using its name
    internal class CommonHelper
    {
        // Gets the property value on a object using its name
        public static object GetProperty(object target, string name)
        {
            // Binds a member read by name against the object's runtime type, the same as reading
            // ((dynamic)target).name; an unknown member throws RuntimeBinderException, and a null
            // target fails at GetType.
            var site = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, name, target.GetType(), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, target);
        }


    }

    // Some Helper Methods for UI
    public class UIDataHelper
    {
        public static string CalcUpTime(long? UPTime)  // Calculate UPTime from Minutes to Days, Hours, Minuters
        {
            string Res = "";
            try
            {
                // Null, zero or negative input leaves the result empty.
                if ((UPTime ?? 0) > 0)
                {
                    // Integer division truncates; for example, 1500 gives Days 1, DaysMinutes 60,
                    // Hours 1 and Minutes 0.
                    long Days = Convert.ToInt64((((UPTime ?? 0) / 1440) ));
                    
                    var DaysMinutes = ((UPTime ?? 0) - (Days * 1440));
                    long Hours = Convert.ToInt64( DaysMinutes / 60);
                    long Minutes = DaysMinutes - (Hours * 60);

                    Res = Days.ToString() + " " + DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX.Unit_Days + ", " + 
                        Hours.ToString() + " " + DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX.Unit_Hours + ", " +
                        Minutes.ToString()  + " " + DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX.Unit_Minutes;
                }
            }
            catch
            {

            }
            // Res is assigned only after all parts are computed, so any exception returns an empty
            // string.
            return Res;
        }
    }

    // Dictionary Helper,  load Dictionary from Database in Datastore
    public class DictionaryHelper
    {
        /// <summary>
        /// When no client factory is supplied, ReadFromDBAsync does nothing and every lookup falls
        /// back to names.
        /// </summary>
        Controllers.ApiHttpClientFactory _apiHttpClient = null;
        IJSRuntime _JsRuntime = null;
        NavigationManager _Navigation = null;

        /// <summary>
        /// This is the cache shared by all lookups on this instance; it stays empty until a
        /// successful load.
        /// </summary>
        private List<DictionaryIOModel> DictionaryForRead = new List<DictionaryIOModel>();

        public DictionaryHelper(Controllers.ApiHttpClientFactory apiHttpClient, IJSRuntime JsRuntime, NavigationManager Navigation)
        {
            _apiHttpClient = apiHttpClient;
            _JsRuntime = JsRuntime;
            _Navigation = Navigation;
        }

        // load Dictionary from Database in Datastore
        public async Task ReadFromDBAsync()
        {
            // Once rows are cached, further calls make no request, while an empty or null cache is
            // fetched again.
            if (DictionaryForRead != null && DictionaryForRead.Any()) { return; }
            if (_apiHttpClient != null)
            {
                var client = await _apiHttpClient.GetAuthenticatedClient();
                var request = client.GetAsync("Dictionary");

                var result = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<DictionaryIOModel>>>(request);

                if (result?.IsSuccess == true)
                {
                    // If Data is null, the cache becomes null; the next load then retries, and
                    // lookups return the fallback.
                    DictionaryForRead = result.Data;
                }
                else if (result?.ErrorCode == HttpStatusCode.Unauthorized) // not Authorized anymore --> do Logout
                {

                    // The token is removed before the forced reload, so the login page starts
                    // without the rejected token.
                    await _JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    _Navigation.NavigateTo("/redirectToLogin", true);
                }
            }

        }


        // select only by column
        public string GetDicValueByCol(string columnName)
        {
            // An empty table name matches every table, and ThenBy sorts null Tablename first, so
            // generic rows win.
            return GetDicValue(string.Empty, columnName);
        }

        // Give back Translation from Dictionary-Table
        public string GetDicValue(string tableName, string columnName = "")
        {
            string? result = null;

            // Rows with a null Tablename match any requested table. Only the first row after
            // sorting is used; when a table is named, its own rows come before generic rows.
            var found = DictionaryForRead?
                            .Where(x => (tableName == null || tableName == string.Empty || x.Tablename == tableName || 
                                (((tableName != null) && (x.Tablename == null))))  
                                        && (columnName == null || columnName == string.Empty || x.Columnname == columnName))
                            .OrderBy(x => !string.IsNullOrEmpty(tableName) && x.Tablename == null).ThenBy(x => x.Tablename).ToList();

            // An "en" culture reads the English column and every other culture reads German; a
            // null translation still falls back below.
            if ((found != null) && found.Any())
            {
                // get translation by CurrentCulture

                result = (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? found[0].TranslationEnglish : found[0].TranslationGerman);
            }

            // Without a usable translation, this returns the column name if given, otherwise the
            // table name or an empty string; for example, GetDicValue("Asset", "Serial") with no
            // match returns "Serial".
            return result ?? ((columnName != null  && columnName != string.Empty) ? columnName : (tableName ?? string.Empty));
        }
    }

}
