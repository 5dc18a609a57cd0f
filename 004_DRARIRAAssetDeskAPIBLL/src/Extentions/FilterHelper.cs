/*
 * Adds one SqlParameter per filter entry, named by putting an @ before the key. System.Text.Json
 * elements are unwrapped into plain values using the entry's TypeCode.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.Query;

namespace DRARIRA.AssetDesk.API.BLL.Extentions
{
    internal static class FilterHelper
    {
        public static void FillSQLParameter(this List<SqlParameter> lstParameters, Dictionary<string, KeyValuePair<TypeCode, object>>? rtFilter)
        {
            // A null filter dictionary adds nothing.
            if (rtFilter is not null)
            {
                foreach (KeyValuePair<string, KeyValuePair<TypeCode, object>> filter in rtFilter)
                {
                    object objvalue = filter.Value.Value;
                    object objvalue2 = objvalue;
                    // Values that arrived as JsonElement are converted before use. For example,
                    // key Status becomes @Status carrying the unwrapped value.
                    if (!(objvalue2 is System.Text.Json.JsonElement el))
                        lstParameters.Add(new SqlParameter("@" + filter.Key, filter.Value.Value));
                    else
                        lstParameters.Add(new SqlParameter("@" + filter.Key, new ExpandoDataHelper(null, null).UnwrapJsonElement(el, filter.Value.Key)));
                }
            }
        }
    }
}
