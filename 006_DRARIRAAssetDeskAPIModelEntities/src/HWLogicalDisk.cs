/*
 * Stores one logical disk or volume of a device: mount point, name, file system, capacity and
 * usage figures, volume identity and a set of BitLocker fields, with a virtual Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWLogicalDisk : IEntity 
    {
        public HWLogicalDisk()
        {
    
        }
        [Key]
        public int HWLogicalDiskID { get; set; }
        public int DeviceID { get; set; }
        public string Mounted { get; set; }
        public string LogName { get; set; }
        public string FileSystem { get; set; }
        /// <summary>
        /// Capacity, usage and availability are separate nullable ints and Unit is a separate
        /// string; nothing here keeps them consistent or converts them.
        /// </summary>
        public Nullable<int> Capacity { get; set; }
        public string Unit { get; set; }
        public Nullable<int> CapUsage { get; set; }
        public Nullable<int> PercentUsage { get; set; }
        public Nullable<int> CapAvailable { get; set; }
        public Nullable<int> PercentAvailable { get; set; }
        public string VolumeLabel { get; set; }
        public string VolumeSerialNumber { get; set; }
        /// <summary>
        /// BitLocker state and method fields are nullable int codes; this class attaches no meaning
        /// to them.
        /// </summary>
        public Nullable<int> BitLocker { get; set; }
        public Nullable<bool> BitLockerInitializedForProtection { get; set; }
        public Nullable<int> BitLockerEncryptionMethod { get; set; }
        public Nullable<int> BitLockerConversionStatus { get; set; }
        public string BitLockerPersistentVolumeID { get; set; }
        public Nullable<int> BitLockerVolumeType { get; set; }
        public string BitLockerVolumeKeyProtectorID { get; set; }
        public string BitLockerNumericalPassword { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
