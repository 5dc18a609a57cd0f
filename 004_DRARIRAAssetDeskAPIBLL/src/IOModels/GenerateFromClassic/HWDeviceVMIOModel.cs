/*
 * Describes one virtual machine recorded for a DeviceID: names, OS, RAM, CPU and core counts, disk
 * size and power state.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWDeviceVMIOModel
    {
        public int HWDeviceVMID { get; set; }
        public int DeviceID { get; set; }
        public string VMName { get; set; } = string.Empty;
        public string HostName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string OS { get; set; } = string.Empty;
        /// <summary>
        /// RAM has no unit in its name, unlike HDDMemoryInMByte; both are int? and stay null when
        /// unset.
        /// </summary>
        public int? RAM { get; set; }
        public int? NumberOfCPU { get; set; }
        public int? NumberOfCore { get; set; }
        public int? HDDMemoryInMByte { get; set; }
        /// <summary>
        /// A plain bool, so a new record starts as not online.
        /// </summary>
        public bool IsPowerStateOnline { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
