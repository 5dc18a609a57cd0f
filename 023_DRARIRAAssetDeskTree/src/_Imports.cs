/*
 * Declares, in the tree namespace, a class holding the same five injected services as the
 * movement-reason popup, along with an Execute method that has no body.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http;

namespace DRARIRA.AssetDesk.Tree
{
    public class _Imports
    {
        protected void Execute()
        {
            
        }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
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
