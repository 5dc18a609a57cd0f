/*
 * Stores one processor record of a device as a plain property bag. It holds a key, the owning
 * DeviceID, text fields, nullable numbers and flags, and a virtual Device navigation. It has no
 * logic; outside code sets and reads every value.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWCPU : IEntity 
    {
        public HWCPU()
        {

        }
        /// <summary>
        /// [Key] makes HWCPUID the primary key for tooling that reads data annotations; it is 0
        /// until assigned.
        /// </summary>
        [Key]
        public int HWCPUID { get; set; }
        public int DeviceID { get; set; }
        public string CPUID { get; set; }
        public string CPUName { get; set; }
        /// <summary>
        /// Numeric values are nullable, so a missing reading stays null instead of looking like a
        /// real 0.
        /// </summary>
        public Nullable<int> CurClockSpeed { get; set; }
        public Nullable<int> MaxClockSpeed { get; set; }
        public Nullable<int> Voltage { get; set; }
        public Nullable<int> ExtClock { get; set; }
        public Nullable<int> CacheSize { get; set; }
        public Nullable<int> L3CacheSize { get; set; }
        public string ProcessorID { get; set; }
        public string ProcessorType { get; set; }
        public string Revision { get; set; }
        public string SocketDesig { get; set; }
        public string Descr { get; set; }
        public string Version { get; set; }
        public string Status { get; set; }
        public string Manufacturer { get; set; }
        public Nullable<int> NumberOfCores { get; set; }
        public Nullable<int> NumberOfLogicalProcessors { get; set; }
        public Nullable<double> BogoMIPS { get; set; }
        public string Features { get; set; }
        public string Implementier { get; set; }
        public string Architecture { get; set; }
        public string CPUVariant { get; set; }
        public string CPUPart { get; set; }
        public string CPURevision { get; set; }
        public string Hardware { get; set; }
        public string Serial { get; set; }
        /// <summary>
        /// These Nullable&lt;bool&gt; flags have three states: true, false, and null for not
        /// recorded.
        /// </summary>
        public Nullable<bool> VMMonitorModeExtensions { get; set; }
        public Nullable<bool> VirtualizationFirmwareEnabled { get; set; }
        public Nullable<bool> SecondLevelAddressTranslationExt { get; set; }
        public Nullable<int> NumberOfFirestormCores { get; set; }
        public Nullable<int> NumberOfIcestormCores { get; set; }
        public Nullable<bool> IsManualInput { get; set; }

        /// <summary>
        /// Virtual so a derived proxy type can override it, for example to load it lazily; nothing
        /// here sets it, so it starts null.
        /// </summary>
        public virtual Device Device { get; set; }
    }
}
