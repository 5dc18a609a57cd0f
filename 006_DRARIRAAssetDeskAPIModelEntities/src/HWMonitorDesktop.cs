/*
 * Records one monitor as seen from a desktop device: caption, description, manufacturer, type,
 * plug-and-play ID, screen dimensions and logical pixel densities. It also has last-update audit
 * fields and a virtual Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWMonitorDesktop : IEntity    
    {
        public HWMonitorDesktop()
        {
    
        }

        [Key]
        public int HWMonitorDesktopID { get; set; }
        public int DeviceID { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string MonitorManufacturer { get; set; }
        public string MonitorType { get; set; }
        public string PNPDeviceID { get; set; }
        /// <summary>
        /// Height, width and per-inch densities are nullable ints; null means not reported, and no
        /// unit or range is enforced here.
        /// </summary>
        public Nullable<int> ScreenHeight { get; set; }
        public Nullable<int> ScreenWidth { get; set; }
        public Nullable<int> PixelsPerXLogicalInch { get; set; }
        public Nullable<int> PixelsPerYLogicalInch { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
