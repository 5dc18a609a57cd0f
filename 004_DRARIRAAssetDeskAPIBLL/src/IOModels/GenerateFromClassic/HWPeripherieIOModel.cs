/*
 * Carries one peripheral row linked to a device by DeviceID as a settable data object with no
 * logic. Every field apart from the two ids is text that starts empty, so none of them is null on
 * a new instance.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_Peripherie" 
    /// </summary>
    public class HWPeripherieIOModel
    {
        public int HWPeripherieID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string Product { get; set; } = string.Empty;
        public string PeripherieName { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        public string DeviceInterface { get; set; } = string.Empty;
        public string HardwareType { get; set; } = string.Empty;
        public string PointingType { get; set; } = string.Empty;
        public string NumberBK { get; set; } = string.Empty;
        public string Descr { get; set; } = string.Empty;
        public string Status { get; set; } = string.Empty;
    }
}
