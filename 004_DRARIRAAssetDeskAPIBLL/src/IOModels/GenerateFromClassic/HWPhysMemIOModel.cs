namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Memory module of a device.
    /// </summary>
    public class HWPhysMemIOModel
    {
        public int HWPhysMemID { get; set; }
        public int DeviceID { get; set; }
        public string DeviceLocator { get; set; }
        public string BankLabel { get; set; }
        public int? Capacity { get; set; }
        public short? DataWidth { get; set; }
        public short? FormFactor { get; set; }
        public short? MemoryType { get; set; }
        public string Tag { get; set; }
        public short? TypeDetail { get; set; }
        public int? Speed { get; set; }
        public string Manufacturer { get; set; }
        public string Status { get; set; }
        public int? Slotnumber { get; set; }
        public string PartNumber { get; set; }
        public string SerialNumber { get; set; }
    }
}
