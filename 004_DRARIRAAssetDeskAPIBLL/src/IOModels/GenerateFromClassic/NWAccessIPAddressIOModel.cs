namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// IPv4 address of a network access of a device.
    /// </summary>
    public class NWAccessIPAddressIOModel
    {
        public int NWAccessIPAddressID { get; set; }
        public int NWAccessID { get; set; }
        public int DeviceID { get; set; }
        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
    }
}
