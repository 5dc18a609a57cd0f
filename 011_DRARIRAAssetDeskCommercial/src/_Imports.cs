global using DRARIRA.AssetDesk.API.BLL.IOModels;
global using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
global using DRARIRA.AssetDesk.API.Core.Enums;
global using DRARIRA.AssetDesk.Commercial.Logging;
global using DRARIRA.AssetDesk.Controls;
global using DRARIRA.CommonFunct.Classes;
global using DRARIRA.Controls.Classes;
global using Microsoft.AspNetCore.Components;
global using Microsoft.AspNetCore.Components.Web;
global using System.Collections.Generic;
global using System.Linq;
global using System.Text.Json;
global using System.Net.Http;
global using DRARIRA.AssetDesk.Commercial.Resources;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Commercial
{
    /// <summary>
    /// Holds the project-wide usings. The injected properties list the same services that the list
    /// and detail pages of this project each declare for themselves.
    /// </summary>
    public class _Imports
    {
        #region Global Services
        /// <summary>
        /// Sets database service
        /// </summary>
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }

        /// <summary>
        /// Sets classic services
        /// </summary>
        [Inject]
        SaleTaxHelper SaleTaxClassic { get; set; }
        /// <summary>
        /// Set classik service
        /// </summary>
        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }
        /// <summary>
        /// Navigate to another page
        /// </summary>
        [Inject]
        NavigationManager Navigation { get; set; }
        /// <summary>
        /// Execute javascript
        /// </summary>
        [Inject]
        IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Http Service
        /// </summary>
        [Inject]
        HttpClient httpClient { get; set; }

        /// <summary>
        /// Access api controller
        /// </summary>
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }
        #endregion
    }
}
