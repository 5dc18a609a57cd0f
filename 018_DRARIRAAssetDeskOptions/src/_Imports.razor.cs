/*
 * Declares a class that holds five private service properties marked for Blazor injection, plus a
 * protected Execute method with an empty body.
 */
using DRARIRA.ActiveDirectory;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Http;
using static System.Net.WebRequestMethods;
using _Imports = DRARIRA.AssetDesk.Options._Imports;
using DRARIRA.AssetDesk.API.Core;
using System.Text.Json;
using DRARIRA.CommonFunct;
using System.Net.Http;

namespace DRARIRA.AssetDesk.Options
{
    public class _Imports
    {
        /// <summary>
        /// Execute has an empty body, so calling it has no effect.
        /// </summary>
        protected void Execute()
        {
        }

        /// <summary>
        /// The null! initializer only silences nullable warnings; the property stays null until
        /// Blazor's injection assigns it.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private NavigationManager Navigation { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private HttpClient httpClient { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        /// <summary>
        /// These injected properties are private, so only code inside this class can reach the
        /// services.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
    }
}
