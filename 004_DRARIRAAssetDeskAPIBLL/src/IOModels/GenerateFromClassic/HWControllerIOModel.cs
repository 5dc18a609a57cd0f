/*
 * Describes one controller of a DeviceID with name, maker, protocol, revision and interface texts;
 * HWControllerChannelIOModel rows refer to its HWControllerID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWControllerIOModel
    {
        public int HWControllerID { get; set; }
        public int DeviceID { get; set; }
        public string ControllerName { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        public string ProtocolSupported { get; set; } = string.Empty;
        public string Revision { get; set; } = string.Empty;
        public string InterfaceType { get; set; } = string.Empty;
        /// <summary>
        /// Not nullable and with no user stamps; an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdate { get; set; }
    }
}
