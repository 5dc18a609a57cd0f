/*
 * Records one USB entry with caption, description, manufacturer, service, drive letter, and
 * nullable free space and capacity. It has a virtual Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWUSB : IEntity  
    {
        public HWUSB()
        {
    
        }

        [Key]
        public int HWUSBID { get; set; }
        /// <summary>
        /// DeviceID is nullable here, unlike the other hardware entities, so a USB row may exist
        /// with no owning device.
        /// </summary>
        public Nullable<int> DeviceID { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string Service { get; set; }
        public string DriveLetter { get; set; }
        public Nullable<int> FreeSpace { get; set; }
        public Nullable<int> Capacity { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
