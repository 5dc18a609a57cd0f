/*
 * Pairs a device type ID with an AssetDeskTabNode integer under its own ID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectTypeDetailIOModel
    {
        public int ObjectTypeDetailID { get; set; }
        public int DeviceTypeID { get; set; }
        public int AssetDeskTabNode { get; set; }

    }
}
