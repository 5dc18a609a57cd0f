/*
 * Flat record tying a DeviceID to plug socket and port text, with last-change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceNWConfigIOModel
    {
        /// <summary>
        /// The key is a long while DeviceID is an int; the VLAN link and connection models refer to
        /// this key as long.
        /// </summary>
        public long DeviceNWConfigID { get; set; }
        public int DeviceID { get; set; }
        public string PlugSocketNo { get; set; } = string.Empty;
        public string PortNo { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
