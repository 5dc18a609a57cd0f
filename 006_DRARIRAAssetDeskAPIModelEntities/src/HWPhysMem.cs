/*
 * Stores one physical memory module of a device: locator and bank label, capacity and speed,
 * width, form factor, type codes, slot number, and part and serial numbers. It has a virtual
 * Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWPhysMem : IEntity    
    {
        public HWPhysMem()
        {
    
        }

        [Key]
        public int HWPhysMemID { get; set; }
        public int DeviceID { get; set; }
        public string DeviceLocator { get; set; }
        public string BankLabel { get; set; }
        public Nullable<int> Capacity { get; set; }
        /// <summary>
        /// Width, form factor, memory type and type detail are nullable shorts, kept as raw codes
        /// with no translation here.
        /// </summary>
        public Nullable<short> DataWidth { get; set; }
        public Nullable<short> FormFactor { get; set; }
        public Nullable<short> MemoryType { get; set; }
        public string Tag { get; set; }
        public Nullable<short> TypeDetail { get; set; }
        public Nullable<int> Speed { get; set; }
        public string Manufacturer { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Slot number is a nullable int; null means the slot was not reported.
        /// </summary>
        public Nullable<int> Slotnumber { get; set; }
        public string PartNumber { get; set; }
        public string SerialNumber { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
