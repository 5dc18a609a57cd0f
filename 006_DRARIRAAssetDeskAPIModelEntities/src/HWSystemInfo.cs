/*
 * Holds system identity for a device (manufacturer, product name, version, serial number and
 * UUID), all as strings, with a virtual Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWSystemInfo : IEntity   
    {
        public HWSystemInfo()
        {
    
        }

        [Key]
        public int HWSystemInfoID { get; set; }
        public int DeviceID { get; set; }
        public string SystemManufacturer { get; set; }
        public string ProductName { get; set; }
        public string Version { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// UUID is a string, so its format is not checked here.
        /// </summary>
        public string UUID { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
