/*
 * Names one port, as text in PortNo, for the item keyed by RefType and RefID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceNWPortIOModel
    {
        public long DeviceNWPortID { get; set; }
        public int RefType { get; set; }
        public int RefID { get; set; }
        public string PortNo { get; set; } = string.Empty;
    }
}
