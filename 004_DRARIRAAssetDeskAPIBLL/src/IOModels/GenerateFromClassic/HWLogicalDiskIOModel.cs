/*
 * Carries one logical disk row of a device, including its BitLocker state, as a settable data
 * object with no logic. The disk figures and BitLocker codes are nullable ints that start null, so
 * an unknown figure stays distinct from zero.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_LogicalDisk" 
    /// </summary>
    public class HWLogicalDiskIOModel
    {
        public int HWLogicalDiskID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public int? Capacity { get; set; } = null;
        public int? CapUsage { get; set; } = null;
        public int? PercentUsage { get; set; } = null;
        public int? CapAvailable { get; set; } = null;
        public int? PercentAvailable { get; set; } = null;
        public string Mounted { get; set; } = string.Empty;
        public string LogName { get; set; } = string.Empty;
        public string FileSystem { get; set; } = string.Empty;
        public string Unit { get; set; } = string.Empty;
        public string VolumeLabel { get; set; } = string.Empty;
        public string VolumeSerialNumber { get; set; } = string.Empty;
        public int? BitLocker { get; set; } = null;
        /// <summary>
        /// Nullable but initialised to false, so a new instance reports false, not unknown, until
        /// it is set.
        /// </summary>
        public bool? BitLockerInitializedForProtection { get; set; } = false;
        public int? BitLockerEncryptionMethod { get; set; } = null;
        public int? BitLockerConversionStatus { get; set; } = null;
        public string BitLockerNumericalPassword { get; set; } = string.Empty;
        /// <summary>
        /// Unlike most text fields here, this one starts as null rather than empty, so readers must
        /// handle null. The same holds for BitLockerVolumeKeyProtectorID below.
        /// </summary>
        public string BitLockerPersistentVolumeID { get; set; } = null;
        public int? BitLockerVolumeType { get; set; } = null;
        public string BitLockerVolumeKeyProtectorID { get; set; } = null;
    }
}
