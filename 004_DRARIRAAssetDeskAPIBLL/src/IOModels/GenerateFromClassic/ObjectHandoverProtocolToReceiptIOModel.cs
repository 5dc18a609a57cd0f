/*
 * A join record that links a handover protocol (int ID) to a receipt (long ID) under its own long
 * key.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectHandoverProtocolToReceiptIOModel
    {
        public long ObjectHandoverProtocolToReceiptID { get; set; }
        public int ObjectHandoverProtocolID { get; set; }
        public long ObjectHandoverProtocolReceiptID { get; set; }
    }
}
