/*
 * Declares global using directives so every C# file in the project can use ASP.NET Core
 * components, HTTP and JSON helpers, DevExpress Blazor, JS interop and the app's model and
 * controller namespaces without local imports.
 */
global using Microsoft.AspNetCore.Components;
global using Microsoft.AspNetCore.Components.Web;
global using System.Net;
global using System.Net.Http;
global using System.Net.Http.Headers;
global using System.Net.Http.Json;
global using System.Text;
global using DevExpress.Blazor;
global using Newtonsoft.Json;
global using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
global using DRARIRA.AssetDesk.API.BLL.IOModels;
global using Microsoft.JSInterop;
global using DRARIRA.AssetDesk.Controls.Controllers;
global using DRARIRA.Controls;

namespace DRARIRA.AssetDesk.Controls
{
    public class _Imports
    {
        protected void Execute()
        {
        }

        /// <summary>
        /// Each [Inject] property starts null and is set only by code that performs Blazor property
        /// injection on this instance.
        /// </summary>
        [Inject]
        DictionaryHelper DBDictionary { get; set; }

        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        IJSRuntime JsRuntime { get; set; }
    }
}
