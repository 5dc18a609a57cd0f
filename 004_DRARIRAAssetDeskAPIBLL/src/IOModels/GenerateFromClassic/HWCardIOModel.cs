/*
 * Describes one card of a DeviceID; one shape serves every kind of card, so fields left unset stay
 * empty or null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWCardIOModel
    {
        public int HWCardID { get; set; }
        public int DeviceID { get; set; }
        public string Type { get; set; } = string.Empty;
        public string Model { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        /// <summary>
        /// RAM is a long? while Speed and CurrentRefreshRate are int?, so RAM can hold values
        /// beyond the int range.
        /// </summary>
        public long? RAM { get; set; }
        public DateTime? DriverDate { get; set; }
        public string Descr { get; set; } = string.Empty;
        public int? Speed { get; set; }
        public int? CurrentRefreshRate { get; set; }
        public string MACAddress { get; set; } = string.Empty;
        public string Status { get; set; } = string.Empty;
        public string VideoProcessor { get; set; } = string.Empty;
        public string AdapterDACType { get; set; } = string.Empty;
        public string InstalledDisplayDrivers { get; set; } = string.Empty;
        public int? TotalNumberOfCores { get; set; }
        /// <summary>
        /// Text kept apart from the numeric Speed; nothing here keeps the two in step.
        /// </summary>
        public string SpeedWithMBit { get; set; } = string.Empty;
    }
}
