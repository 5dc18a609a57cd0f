/*
 * Holds one camera record for a mobile device: picture and preview sizes and format, megapixels
 * and maximum zoom as nullable doubles, a manual-input flag, and who last updated it and when.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWMobileCamera : IEntity    
    {
        public HWMobileCamera()
        {
    
        }

        [Key]
        public int HWMobileCameraID { get; set; }
        public int DeviceID { get; set; }
        public string PictureSize { get; set; }
        public Nullable<double> MegaPixel { get; set; }
        public string PreviewSize { get; set; }
        public string PictureFormat { get; set; }
        public Nullable<double> MaxZoom { get; set; }
        public Nullable<bool> IsManualInput { get; set; }
        /// <summary>
        /// LastUpdate is non-nullable, so an unset record carries DateTime.MinValue.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
