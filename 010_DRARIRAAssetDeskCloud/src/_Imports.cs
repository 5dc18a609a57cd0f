/*
 * Brings the Blazor, DevExpress, JSON, XML and AssetDesk API namespaces into scope, and declares a
 * class with four private service properties marked for injection: navigation, JavaScript interop,
 * a plain HttpClient and an ApiHttpClientFactory.
 */
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.Extensions.Configuration;

using Microsoft.JSInterop;
using Newtonsoft.Json;

using System.Text.Json;
using System.Xml.Serialization;

using DevExpress.Blazor;

using DRARIRA.AssetDesk.Cloud;
using DRARIRA.CommonFunct;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;

namespace DRARIRA.AssetDesk.Cloud
{
    public class _Imports
    {
        protected void Execute()
        {
        }
        /// <summary>
        /// Blazor's injector sets [Inject] properties whatever their accessibility, so these
        /// private setters are filled only when the class is created as a component.
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

    }
}
