using Azure.Core;
using Azure.Identity;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using Microsoft.Graph;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
    internal static class GraphClientFactory
    {
        /// <summary>
        /// Cached for the life of the process. The credentials from the first successful build are
        /// kept, and arguments on later calls are not used.
        /// </summary>
        private static GraphServiceClient _apiClient;

        public static GraphServiceClient BuildClient(ICloudCredentials settings)
        {
            if (_apiClient == null)
            {
                // The null check only runs while no client is cached. Once one exists, a null
                // argument still returns that client.
                if (settings == null)
                {
                    throw new NullReferenceException("Settings cannot be null");
                }

                TokenCredential credential = new ClientSecretCredential(settings.TenantId, settings.ClientId, settings.ClientSecret);
                _apiClient = new GraphServiceClient(credential, new List<string> { "https://graph.microsoft.com/.default" });
            }
            return _apiClient;
        }

       
        /// <summary>
        /// Shares the same cached client as the overload above, so whichever overload is called
        /// first fixes the credentials.
        /// </summary>
        public static GraphServiceClient BuildClient(string clientId, string clientSecret, string tenantId)
        {
            if (_apiClient == null)
            {
                TokenCredential credential = new ClientSecretCredential(tenantId, clientId, clientSecret);
                _apiClient = new GraphServiceClient(credential, new List<string> { "https://graph.microsoft.com/.default" });
            }
            return _apiClient;
        }
    }
}
