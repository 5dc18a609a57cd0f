/*
 * Lists one sensor of a mobile device by name, manufacturer and version, with a manual-input flag,
 * last-update audit fields and a virtual Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWMobileSensor : IEntity    
    {
        public HWMobileSensor()
        {
    
        }

        [Key]
        public int HWMobileSensorID { get; set; }
        public int DeviceID { get; set; }
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Nullable, so a record can leave its manual-input origin unrecorded.
        /// </summary>
        public Nullable<bool> IsManualInput { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
