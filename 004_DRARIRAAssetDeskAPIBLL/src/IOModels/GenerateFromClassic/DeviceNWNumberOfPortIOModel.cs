/*
 * Stores a port count for the item named by the RefType and RefID pair, with no change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceNWNumberOfPortIOModel
    {
        public long DeviceNWNumberOfPortID { get; set; }
        public int RefType { get; set; }
        public int RefID { get; set; }
        public int NumberOfPorts { get; set; }
    }
}
