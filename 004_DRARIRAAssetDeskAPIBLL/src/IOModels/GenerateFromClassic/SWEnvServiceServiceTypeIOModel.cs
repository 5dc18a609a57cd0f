/*
 * Lookup row that pairs a long key with one service type string.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWEnvServiceServiceTypeIOModel
{
    public long SWEnvServiceServiceTypeID { get; set; }
    public string ServiceType { get; set; } = string.Empty;
}
