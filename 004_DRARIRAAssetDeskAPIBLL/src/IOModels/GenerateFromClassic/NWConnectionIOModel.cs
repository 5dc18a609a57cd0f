namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Network drive connection of a device.
    /// </summary>
    public class NWConnectionIOModel
    {
        public int NWConnectionID { get; set; }
        public int DeviceID { get; set; }
        public string LocalName { get; set; }
        public string RemoteName { get; set; }
        public string ProviderName { get; set; }
        public string Status { get; set; }
        public string UserName { get; set; }
        public string MountPoint { get; set; }
    }
}
