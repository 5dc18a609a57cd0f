namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// USB storage device of a device.
    /// </summary>
    public class HWUSBIOModel
    {
        public int HWUSBID { get; set; }
        public int? DeviceID { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string Service { get; set; }
        public string DriveLetter { get; set; }
        public int? FreeSpace { get; set; }
        public int? Capacity { get; set; }
    }
}
