/*
 * Pairs a DeviceID with a ConnectedDeviceID that may be null, while DeviceID always holds a value,
 * 0 when unset.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceVirtualIOModel
    {
        public int DeviceVirtualID { get; set; }
        public int DeviceID { get; set; }
        public int? ConnectedDeviceID { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
