/*
 * Pulls a request's parameters out of JavaScript in fixed-size slices tied to an operation id,
 * parses them as one flat JSON object of string values, and passes them as a NameValueCollection
 * to the request manager it is given. JSON content results come back as a string and any other
 * result is returned unchanged.
 */
using System.Collections.Specialized;
using System.Text;
using Microsoft.JSInterop;
using System.Text.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraReports.Web.Native.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
namespace DevExpress.Blazor.Reporting.Base
{
    public static class ClientSideRequestProcessor
    {
        /// <summary>
        /// Slice length in characters for each interop read, so no single JS call has to carry the
        /// whole payload.
        /// </summary>
        private static readonly int chunkSize = 16000;
        public static async Task<object> ProcessRequestAsync(IJSRuntime jsRuntime, string operationId, IRequestManagerAsync requestManager)
        {
            var requestParams = await RetrieveDataInChunks(jsRuntime, operationId);
            // A JSON "null" payload gives a null dictionary, and the manager then receives a null
            // collection.
            var requestParamsDictionary = JsonSerializer.Deserialize<Dictionary<string, string>>(requestParams);
            NameValueCollection requestParamsNameValueCollection = null;
            if (requestParamsDictionary != null)
            {
                requestParamsNameValueCollection = new NameValueCollection(requestParamsDictionary.Count);
                foreach (var item in requestParamsDictionary)
                {
                    requestParamsNameValueCollection.Add(item.Key, item.Value);
                }
            }

            var actionResult = await requestManager.ProcessRequestAsync(requestParamsNameValueCollection);
            // Only JSON content results are turned into a string here.
            if (actionResult is IJsonContentResult jsonContentResult)
            {
                return jsonContentResult.Stringify();
            }
            return actionResult;
        }

        private static async Task<string> RetrieveDataInChunks(IJSRuntime jsRuntime, string operationId)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int index = 0;
            while (true)
            {
                // The script is asked for the range [index, index + 16000), so reads go 0–16000,
                // then 16000–32000, and so on.
                var chunk = await jsRuntime.InvokeAsync<string>("DxReporting.GetDataChunk", operationId, index, index + chunkSize).ConfigureAwait(false);
                // The first null or empty slice ends the loop, so a payload of exactly 32000
                // characters takes three calls.
                if (string.IsNullOrEmpty(chunk))
                    break;

                stringBuilder.Append(chunk);
                index += chunkSize;
            }
            return stringBuilder.ToString();
        }
    }
}
