/*
 * Binds a scanner name to a DeviceGroupID; a plain record with no change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceScannerIOModel
    {
        public int DeviceScannerID { get; set; }
        public int DeviceGroupID { get; set; }
        public string ScannerName { get; set; } = string.Empty;
    }
}
