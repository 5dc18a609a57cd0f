namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Sensor of a mobile device.
    /// </summary>
    public class HWMobileSensorIOModel
    {
        public int HWMobileSensorID { get; set; }
        public int DeviceID { get; set; }
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string Version { get; set; }
        public bool? IsManualInput { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    }
}
