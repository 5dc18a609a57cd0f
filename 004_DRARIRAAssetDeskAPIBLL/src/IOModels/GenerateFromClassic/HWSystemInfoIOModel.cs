namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Product data of a device.
    /// </summary>
    public class HWSystemInfoIOModel
    {
        public int HWSystemInfoID { get; set; }
        public int DeviceID { get; set; }
        public string SystemManufacturer { get; set; }
        public string ProductName { get; set; }
        public string Version { get; set; }
        public string SerialNo { get; set; }
        public string UUID { get; set; }
    }
}
