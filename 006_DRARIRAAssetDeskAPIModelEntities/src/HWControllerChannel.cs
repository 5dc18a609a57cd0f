/*
 * Records one channel of a hardware controller on a device, linking it to both the HWController
 * and the Device through ID fields and virtual navigations.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWControllerChannel : IEntity 
    {
        public HWControllerChannel()
        {
        }

        [Key]
        public int HWControllerChannelID { get; set; }
        /// <summary>
        /// HWControllerID and DeviceID are both non-nullable, so each channel carries both owners;
        /// unset, they are 0.
        /// </summary>
        public int HWControllerID { get; set; }
        public int DeviceID { get; set; }
        public string ChannelName { get; set; }
        public string Manufacturer { get; set; }
        public string ProtocolSupported { get; set; }
        public string InterfaceType { get; set; }
        public DateTime LastUpdate { get; set; }
    
        public virtual Device Device { get; set; }
        public virtual HWController HWController { get; set; }
    }
}
