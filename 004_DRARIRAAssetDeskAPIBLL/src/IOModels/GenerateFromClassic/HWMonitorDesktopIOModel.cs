/*
 * Carries one monitor row for a desktop device as a settable data object with no logic. Screen
 * size and logical-inch densities are nullable ints that start null.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_MonitorDesktop" 
    /// </summary>
    public class HWMonitorDesktopIOModel
    {
        public int HWMonitorDesktopID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        /// <summary>
        /// Starts as null rather than empty, unlike every other text field in this class.
        /// </summary>
        public string PNPDeviceID { get; set; } = null;
        public int? ScreenHeight { get; set; } = null;
        public int? ScreenWidth { get; set; } = null;
        public int? PixelsPerXLogicalInch { get; set; } = null;
        public int? PixelsPerYLogicalInch { get; set; } = null;
        public string Caption { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string MonitorManufacturer { get; set; } = string.Empty;
        public string MonitorType { get; set; } = string.Empty;
        /// <summary>
        /// Has no initializer, so it holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
