/*
 * Stores one storage drive of a device with its category, model, manufacturer, interface,
 * geometry, partition count, identifiers, health status and a virtual Device navigation. An
 * optional HWControllerChannelID ties the drive to a controller channel by ID only, since this
 * class has no navigation property for it.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWStorage : IEntity  
    {
        public HWStorage()
        {
    
        }

        [Key]
        public int HWStorageID { get; set; }
        public int DeviceID { get; set; }
        /// <summary>
        /// Nullable, so a drive may have no controller channel; because only the ID is held,
        /// loading the channel is left to callers.
        /// </summary>
        public Nullable<int> HWControllerChannelID { get; set; }
        public string Category { get; set; }
        public string Type { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Version { get; set; }
        public string Location { get; set; }
        public string Descr { get; set; }
        public string Driver { get; set; }
        /// <summary>
        /// Capacity is a nullable int paired with a separate Unit string; the class converts
        /// neither.
        /// </summary>
        public Nullable<int> Capacity { get; set; }
        public string Unit { get; set; }
        public Nullable<int> Cylinders { get; set; }
        public Nullable<int> Heads { get; set; }
        /// <summary>
        /// Sectors is a nullable double, while the other geometry counts are nullable ints.
        /// </summary>
        public Nullable<double> Sectors { get; set; }
        public string InterfaceType { get; set; }
        public Nullable<int> ControllerID { get; set; }
        public string SCSIID { get; set; }
        public string Description { get; set; }
        public string SerialNumber { get; set; }
        public Nullable<int> Tracks { get; set; }
        public Nullable<int> TracksPerCylinder { get; set; }
        public Nullable<int> CountPartitions { get; set; }
        public Nullable<int> SectorsPerTrack { get; set; }
        public Nullable<int> BytesPerSector { get; set; }
        public Nullable<int> MaxBaudRate { get; set; }
        public string PNPDeviceID { get; set; }
        public string Status { get; set; }
        public string SMARTStatus { get; set; }
        public Nullable<bool> NVMETrimSupport { get; set; }

        public virtual Device Device { get; set; }
    }
}
