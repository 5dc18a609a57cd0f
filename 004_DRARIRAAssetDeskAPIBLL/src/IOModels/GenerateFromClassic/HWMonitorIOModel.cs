/*
 * Carries one monitor row of a device as a settable data object with no logic. It keeps both the
 * optional HWMonManufactID and a text manufacturer name, and stores most details, such as size,
 * date and power management, as text.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_Monitor" 
    /// </summary>
    public class HWMonitorIOModel
    {
        public int HWMonitorID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        /// <summary>
        /// Nullable, so a monitor without a manufacturer id stays null.
        /// </summary>
        public int? HWMonManufactID { get; set; } = null;
        public string PlugAndPlayID { get; set; } = null;
        public string Description { get; set; } = string.Empty;
        public string ManuDescr { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        /// <summary>
        /// Like PlugAndPlayID and PNPDeviceID, this starts as null rather than empty.
        /// </summary>
        public string AdapterDeviceID { get; set; } = null;
        public string ManuDate { get; set; } = string.Empty;
        public string PowerMngmt { get; set; } = string.Empty;
        public string ScreenSize { get; set; } = string.Empty;
        public string TimingRecom { get; set; } = string.Empty;
        public string DisplayAdapter { get; set; } = string.Empty;
        public string DisplaySettings { get; set; } = string.Empty;
        public string DisplayType { get; set; } = string.Empty;
        public string InputSignal { get; set; } = string.Empty;
        public string HWMonManufacturer { get; set; } = string.Empty;
        public string PNPDeviceID { get; set; } = null;
    }
}
