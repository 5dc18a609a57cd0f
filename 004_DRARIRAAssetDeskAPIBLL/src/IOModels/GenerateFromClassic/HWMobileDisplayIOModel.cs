/*
 * Carries one mobile display row for a device as a settable data object with no logic. Pixel
 * densities per axis are nullable ints, while resolution, density and font scaling are stored as
 * text.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_MobileDisplay" 
    /// </summary>
    public class HWMobileDisplayIOModel
    {
        public int HWMobileDisplayID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string ScreenSize { get; set; } = string.Empty;
        public int? PixelPerInchX { get; set; } = null;
        public int? PixelPerInchY { get; set; } = null;
        public string Resolution { get; set; } = string.Empty;
        public string DesityDPI { get; set; } = string.Empty;
        public string LogicalDensity { get; set; } = string.Empty;
        public string FontScalingFactor { get; set; } = string.Empty;
        /// <summary>
        /// Nullable but initialised to false, so a new instance reads as not manually entered
        /// rather than unknown.
        /// </summary>
        public bool? IsManualInput { get; set; } = false;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
