/*
 * Lookup row with a long key and a service name, which SWEnvironmentServiceIOModel points to by
 * its name ID.
 */
using DRARIRA.AssetDesk.API.Model;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWEnvServiceServiceNameIOModel
{
    public long SWEnvServiceServiceNameID { get; set; }
    public string ServiceName { get; set; } = string.Empty;
}
