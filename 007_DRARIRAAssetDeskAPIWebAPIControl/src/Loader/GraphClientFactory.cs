using Azure.Core;
using Azure.Identity;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using Microsoft.Graph;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
    internal static class GraphClientFactory
    {
        /// <summary>
        /// Cached for the life of the process. The client is rebuilt whenever a call passes
        /// credentials that differ from the ones it was built with.
        /// </summary>
        private static GraphServiceClient _apiClient;
        private static readonly object _clientLock = new object();
        private static string _cachedTenantId;
        private static string _cachedClientId;
        private static string _cachedClientSecret;

        public static GraphServiceClient BuildClient(ICloudCredentials settings)
        {
            // The null check runs on every call, since the settings decide which client is returned.
            if (settings == null)
            {
                throw new NullReferenceException("Settings cannot be null");
            }

            return GetOrBuildClient(settings.TenantId, settings.ClientId, settings.ClientSecret);
        }

        private static GraphServiceClient GetOrBuildClient(string tenantId, string clientId, string clientSecret)
        {
            lock (_clientLock)
            {
                if (_apiClient == null || _cachedTenantId != tenantId || _cachedClientId != clientId || _cachedClientSecret != clientSecret)
                {
                    TokenCredential credential = new ClientSecretCredential(tenantId, clientId, clientSecret);
                    _apiClient = new GraphServiceClient(credential, new List<string> { "https://graph.microsoft.com/.default" });
                    _cachedTenantId = tenantId;
                    _cachedClientId = clientId;
                    _cachedClientSecret = clientSecret;
                }
                return _apiClient;
            }
        }

       
        /// <summary>
        /// Shares the same cached client as the overload above; the client is rebuilt when the
        /// credentials differ from the cached ones.
        /// </summary>
        public static GraphServiceClient BuildClient(string clientId, string clientSecret, string tenantId)
        {
            return GetOrBuildClient(tenantId, clientId, clientSecret);
        }
    }
}
