/*
 * Describes one peripheral of a device (its product, name, manufacturer, interface, hardware and
 * pointing type, and status) with a virtual Device navigation. Every value is a string, so nothing
 * is parsed or validated here.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWPeripherie : IEntity    
    {
        public HWPeripherie()
        {
    
        }

        [Key]
        public int HWPeripherieID { get; set; }
        /// <summary>
        /// Non-nullable, so each peripheral row names a device; unset, it is 0.
        /// </summary>
        public int DeviceID { get; set; }
        public string Product { get; set; }
        public string PeripherieName { get; set; }
        public string Manufacturer { get; set; }
        public string DeviceInterface { get; set; }
        public string HardwareType { get; set; }
        public string PointingType { get; set; }
        public string NumberBK { get; set; }
        public string Descr { get; set; }
        public string Status { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
