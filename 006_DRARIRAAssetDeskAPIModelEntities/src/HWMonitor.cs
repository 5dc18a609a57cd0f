/*
 * Stores one monitor attached to a device, with descriptive, plug-and-play, serial, timing and
 * adapter details as text. It has virtual navigations to the Device and to an optional
 * HWMonManufact.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWMonitor : IEntity    
    {
        public HWMonitor()
        {
    
        }

        [Key]
        public int HWMonitorID { get; set; }
        public int DeviceID { get; set; }
        /// <summary>
        /// Nullable, so a monitor can exist without a manufacturer entry, in which case the
        /// HWMonManufact navigation has nothing to load.
        /// </summary>
        public Nullable<int> HWMonManufactID { get; set; }
        public string Description { get; set; }
        public string ManuDescr { get; set; }
        public string PlugAndPlayID { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// Manufacture date and screen size are held as strings, so no date or number parsing
        /// happens here.
        /// </summary>
        public string ManuDate { get; set; }
        public string PowerMngmt { get; set; }
        public string ScreenSize { get; set; }
        public string TimingRecom { get; set; }
        public string DisplayAdapter { get; set; }
        public string DisplaySettings { get; set; }
        public string AdapterDeviceID { get; set; }
        public string DisplayType { get; set; }
        public string InputSignal { get; set; }
        public string PNPDeviceID { get; set; }
    
        public virtual Device Device { get; set; }
        public virtual HWMonManufact HWMonManufact { get; set; }
    }
}
