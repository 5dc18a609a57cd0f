namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Share published by a device.
    /// </summary>
    public class NWShareIOModel
    {
        public int NWShareID { get; set; }
        public int DeviceID { get; set; }
        public string ShareName { get; set; }
        public string Path { get; set; }
        public string Caption { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
    }
}
