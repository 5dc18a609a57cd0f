/*
 * On each parameter set, the component fetches the user-defined fields of the item in Value from
 * the detail_tab endpoint, then turns each field's stored strings into a typed Value for display.
 * FetchData fills ListOfFields and InitializedData reads it, so the fetch must finish first. An
 * empty or null result hides the tab through Visible.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Module;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helpers;
using DRARIRA.AssetDesk.UserDefFields.Logging;
using DRARIRA.AssetDesk.API.BLL;

using DRARIRA.CommonFunct.Classes;

using DRARIRA.AssetDesk.API.Core.Settings;
using DRARIRA.AssetDesk.API.Core.Models;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Http;
using System;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.Primitives;
using System.Threading.Tasks;
using System.Text.Json.Serialization;
using DRARIRA.AssetDesk.API.Core.Models.UserDefinedFieldModels;

namespace DRARIRA.AssetDesk.UserDefFields.DetailTab.Location.LocationLib
{
    /// <summary>
    /// User defined fields detail tab component
    /// </summary>
    public partial class UserDefinedField
    {
        #region Properties


        [Inject]
        ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        public ADManagerSetHelper ADManagerSetClassic { get; set; }

        /// <summary>
        /// FetchData calls GetFromJsonAsync on this client with a relative API path.
        /// </summary>
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Initialized the component parameter
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // This is awaited so that ListOfFields holds the current item's fields before they are
            // converted. Without the await, the previous item's list would be converted.
            await FetchData();
            InitializedData();
        }

        #endregion


        #region function definitions

        /// <summary>
        /// Fetches the user defined fields of the item in UserDefinedFieldModel format
        /// </summary>
        /// <returns></returns>
        public async Task FetchData()
        {
            LogToFileAssetDeskUserDefFields.LOGFILE.Log("AssetDesk.Blazor.DRARIRA.AssetDesk.UserDefFields.DetailTab.Location.LocationLib.UserDefinedField.FetchData(): " + " Started !");
            // The module is fixed at 13. For example, a Value of 42 gives
            // api/UserDefinedFields/detail_tab?module=13&itemID=42.
            string builder = $"api/UserDefinedFields/detail_tab?module=13&itemID={Value}";
            // The non-generic overload returns an object, which is why the result is cast below.
            var response = await apiHttpClient.GetFromJsonAsync(builder, typeof(List<UserDefinedFieldModel>));
            // A null body becomes an empty list, so InitializedData hides the tab instead of
            // reading null from this fetch.
            if (response is not null)
                ListOfFields = (List<UserDefinedFieldModel>)response;
            else
                ListOfFields = new List<UserDefinedFieldModel>();
            LogToFileAssetDeskUserDefFields.LOGFILE.Log("AssetDesk.Blazor.DRARIRA.AssetDesk.UserDefFields.DetailTab.Location.LocationLib.UserDefinedField.FetchData(): " + " Finished !");
            // This requests a re-render after the list has been replaced.
            StateHasChanged();
        }

        /// <summary>
        /// Sets the right values to the fields
        /// </summary>
        public void InitializedData()
        {
            // A null or empty list hides the tab and skips conversion entirely.
            if (ListOfFields == null || ListOfFields.Count == 0)
            {
                Visible = false;
                return;
            }
            Visible = true;
            #region Dynamic Fields
            foreach (var field in ListOfFields)
            {
                // Every value is cleared first, so a field with no stored values ends as null
                // instead of keeping an earlier value.
                field.Value = null;
            }
            foreach (var field in ListOfFields)
            {
                // Only the first stored value is read below, except for Multi.
                if (field.FieldValueList.Count == 0)
                    continue;
                if (field.FieldType == "Numeric")
                {
                    // An unmasked number parses to a decimal, so "12.50" becomes 12.50m;
                    // decimal.Parse throws on non-numeric text. A masked number keeps its raw
                    // string.
                    if (string.IsNullOrWhiteSpace(field.FieldMask))
                        field.Value = decimal.Parse(field.FieldValueList[0].StrFieldValue);
                    else
                        field.Value = field.FieldValueList[0].StrFieldValue;
                }
                else if (field.FieldType == "Y/N")
                {
                    // "1" gives true and any other integer gives false; int.Parse throws on text
                    // that is not an integer.
                    if (int.Parse(field.FieldValueList[0].StrFieldValue) == 1)
                        field.Value = true;
                    else
                        field.Value = false;
                }
                else if (field.FieldType == "Date")
                {
                    // The string holds Unix seconds, and 0 or unparsable text means no date. For
                    // example, 86400 gives 1970-01-02 00:00, taken as offset-zero clock time.
                    if (long.TryParse(field.FieldValueList[0].StrFieldValue, out long value) && value != 0)
                    {
                        DateTimeOffset dto = DateTimeOffset.FromUnixTimeSeconds(value);
                        field.Value = dto.DateTime;
                    }
                    else
                    {
                        field.Value = null;
                    }
                }
                else if (field.FieldType == "Multi")
                {
                    // All values are joined in order, so A and B become "A;B".
                    field.Value = string.Join(";", field.FieldValueList.Select(v => v.StrFieldValue));
                }
                else
                {
                    // Any other type shows its first stored string unchanged.
                    field.Value = field.FieldValueList[0].StrFieldValue;
                }
            }
            #endregion
        }
        #endregion
    }
}
