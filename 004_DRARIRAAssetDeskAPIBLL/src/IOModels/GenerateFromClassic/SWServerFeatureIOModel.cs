/*
 * Records one server feature on a device, with its own numeric feature ID and an optional parent
 * feature ID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWServerFeatureIOModel
{
    public int SWServerFeatureID { get; set; }
    public int DeviceID { get; set; }
    public string FeatureName { get; set; } = string.Empty;
    public int FeatureID { get; set; }
    public int? FeatureParentID { get; set; }
}
