/*
 * Flat record of processor details for one DeviceID, mixing fields from several platforms: clock,
 * voltage and cache values as nullable ints, text descriptors, core counts and optional
 * virtualization flags. Integer values carry no units here, so their scale rests on whatever fills
 * them.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWCPUIOModel
    {
        public int HWCPUID { get; set; } 
        public int DeviceID { get; set; }
        public string CPUName { get; set; } = string.Empty;  
        public string ProcessorType { get; set; } = string.Empty;
        public string Revision { get; set; } = string.Empty;
        public int? CurClockSpeed { get; set; }
        public int? MaxClockSpeed { get; set; }
        public int? Voltage { get; set; }
        public int? ExtClock { get; set; }
        public int? CacheSize { get; set; }
        public int? L3CacheSize { get; set; }
        public string SocketDesig { get; set; } = string.Empty;
        public string Descr { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string Status { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        /// <summary>
        /// Has no initializer, so it starts null while most strings here start empty.
        /// </summary>
        public string ProcessorID { get; set; }  
        public int? NumberOfCores { get; set; } 
        public int? NumberOfLogicalProcessors { get; set; }
        public string Features { get; set; } = string.Empty;
        /// <summary>
        /// The only floating-point field here; it starts null.
        /// </summary>
        public double? BogoMIPS { get; set; } 
        public string Implementier { get; set; } = string.Empty;
        public string Architecture { get; set; } = string.Empty;
        public string CPUVariant { get; set; } = string.Empty;
        public string CPUPart { get; set; } = string.Empty;
        public string CPURevision { get; set; } = string.Empty;
        public string Hardware { get; set; } = string.Empty;
        public string Serial { get; set; } = string.Empty;
        public int? NumberOfFirestormCores { get; set; } 
        public int? NumberOfIcestormCores { get; set; }
        /// <summary>
        /// Like ProcessorID, this has no initializer and starts null.
        /// </summary>
        public string CPUID { get; set; } 
        /// <summary>
        /// This flag and the three below start false; null appears only when assigned.
        /// </summary>
        public bool? VMMonitorModeExtensions { get; set; } = false;
        public bool? VirtualizationFirmwareEnabled { get; set; } = false;
        public bool? SecondLevelAddressTranslationExt { get; set; } = false;
        public bool? IsManualInput { get; set; } = false;
    }
}
