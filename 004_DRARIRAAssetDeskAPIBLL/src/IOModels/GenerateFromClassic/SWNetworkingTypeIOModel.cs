/*
 * Lookup row that pairs an int key with a networking type name.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWNetworkingTypeIOModel
{
    public int SWNetworkingTypeID { get; set; }
    public string NetworkingTypeName { get; set; } = string.Empty;
}
