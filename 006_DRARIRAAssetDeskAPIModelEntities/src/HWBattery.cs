/*
 * Holds battery data for one device, tied by the required DeviceID and Device navigation. Every
 * measured value, from capacities to voltage, is kept as a nullable string.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HWBattery : IEntity
    {
        public HWBattery()
        {
        }

        [Key]
        public int HWBatteryID { get; set; }
        public int DeviceID { get; set; }
        public string? DeviceName { get; set; }
        public string? ManufactureName { get; set; }
        public string? SerialNumber { get; set; }
        public string? UniqueID { get; set; }
        public string? Chemistry { get; set; }
        /// <summary>
        /// Capacities are text, so a wear figure worked out from DesignedCapacity and
        /// FullChargedCapacity needs parsing first; WearLevel is stored separately, also as text.
        /// </summary>
        public string? DesignedCapacity { get; set; }
        public string? FullChargedCapacity { get; set; }
        public string? WearLevel { get; set; }
        public string? PowerState { get; set; }
        public string? CurrentCapacity { get; set; }
        public string? CurrentVoltage { get; set; }

        public virtual Device Device { get; set; } = null!;
    }
}
