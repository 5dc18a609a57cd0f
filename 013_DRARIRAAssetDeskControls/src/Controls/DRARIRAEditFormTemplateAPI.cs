/*
 * A Blazor component base that creates one authenticated HttpClient on the first request and
 * reuses it for the component's lifetime.
 */
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Controls.Controls
{
    public class DRARIRAEditFormTemplateAPI: ComponentBase
    {
        private HttpClient? _httpClient;

        public async Task<HttpClient> GetAuthenticatedClient(ApiHttpClientFactory apiHttpClient)
        {
            // Later calls return the cached client even if a different factory is passed.
            if (_httpClient == null)
            {
                _httpClient = await apiHttpClient.GetAuthenticatedClient(false);
            }

            return _httpClient;
        }
    }
}
