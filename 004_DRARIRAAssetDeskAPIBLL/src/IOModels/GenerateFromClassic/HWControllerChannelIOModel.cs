/*
 * Describes one channel under an HWControllerID; it repeats DeviceID, and nothing here checks that
 * it matches the controller's own DeviceID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWControllerChannelIOModel
    {
        public int HWControllerChannelID { get; set; }
        public int HWControllerID { get; set; }
        public int DeviceID { get; set; }
        public string ChannelName { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        public string ProtocolSupported { get; set; } = string.Empty;
        public string InterfaceType { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
    }
}
