/*
 * Plain settable holder for the tenant, client id and secret that satisfies ICloudCredentials.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
    public class CloudCredentials : ICloudCredentials
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string TenantId { get; set; }

    }
}
