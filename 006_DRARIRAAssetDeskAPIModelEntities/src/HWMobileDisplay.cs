/*
 * Holds one display record for a mobile device. Screen size, resolution and density values are
 * kept as text, and pixels per inch on each axis are nullable ints. It also has a manual-input
 * flag and last-update audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWMobileDisplay : IEntity    
    {
        public HWMobileDisplay()
        {
    
        }

        [Key]
        public int HWMobileDisplayID { get; set; }
        public int DeviceID { get; set; }
        public string ScreenSize { get; set; }
        public string Resolution { get; set; }
        public string DesityDPI { get; set; }
        public string LogicalDensity { get; set; }
        public string FontScalingFactor { get; set; }
        /// <summary>
        /// The X and Y pixel densities are separate nullable fields, so either one can be missing
        /// on its own.
        /// </summary>
        public Nullable<int> PixelPerInchX { get; set; }
        public Nullable<int> PixelPerInchY { get; set; }
        public Nullable<bool> IsManualInput { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
