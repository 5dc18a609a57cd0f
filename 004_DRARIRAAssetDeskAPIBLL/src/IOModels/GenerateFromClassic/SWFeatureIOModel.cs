/*
 * Holds one software feature on a device, with identifying strings and an optional long link to a
 * SWProductIOModel row by its SWProductID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWFeatureIOModel
{
    public int DeviceID { get; set; }
    public int SWFeatureID { get; set; }
    public string IDNumber { get; set; } = string.Empty;
    public string FeatureName { get; set; } = string.Empty;
    public string Descr { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public long? SWProductID { get; set; }
}
