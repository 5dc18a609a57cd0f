/*
 * Carries one mobile camera row for a device as a settable data object with no logic. Sizes and
 * format are kept as text, while megapixel and zoom are nullable doubles that start null.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_MobileCamera" 
    /// </summary>
    public class HWMobileCameraIOModel
    {
        public int HWMobileCameraID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string PictureSize { get; set; } = string.Empty;
        public string PreviewSize { get; set; } = string.Empty;
        public string PictureFormat { get; set; } = string.Empty;
        public double? MegaPixel { get; set; } = null;
        public double? MaxZoom { get; set; } = null;
        public bool? IsManualInput { get; set; } = false;
        /// <summary>
        /// Has no initializer, so a new instance holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
