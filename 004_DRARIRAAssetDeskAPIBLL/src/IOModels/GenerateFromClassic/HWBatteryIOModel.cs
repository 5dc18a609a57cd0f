/*
 * Stores battery details for one DeviceID; capacities, wear level, power state and voltage are
 * strings, so no unit or number format is enforced here.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWBatteryIOModel
    {
        public int HWBatteryID { get; set; }
        public int DeviceID { get; set; }
        public string DeviceName { get; set; } = string.Empty;
        public string ManufactureName { get; set; } = string.Empty;
        public string SerialNumber { get; set; } = string.Empty;
        public string Chemistry { get; set; } = string.Empty;
        public string DesignedCapacity { get; set; } = string.Empty;
        public string FullChargedCapacity { get; set; } = string.Empty;
        /// <summary>
        /// UniqueID alone is string? and starts null; the other strings start empty.
        /// </summary>
        public string? UniqueID { get; set; }
        public string WearLevel { get; set; } = string.Empty;
        public string PowerState { get; set; } = string.Empty;
        public string CurrentCapacity { get; set; } = string.Empty;
        public string CurrentVoltage { get; set; } = string.Empty;




    }
}
