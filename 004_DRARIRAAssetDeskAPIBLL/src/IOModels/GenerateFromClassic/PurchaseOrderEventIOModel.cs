/*
 * Logs one event on a purchase order and points to its event text by ID. SequenceNo sets the
 * order, and the event also carries an optional reference pair, the acting user, the event date
 * and update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOrderEventIOModel
    {
        public int PurchaseOrderEventID { get; set; }
        public int PurchaseOrderID { get; set; }
        public int PurchaseOrderEventTextID { get; set; }
        public int SequenceNo { get; set; }
        public int? RefType { get; set; }
        public int? RefID { get; set; }
        public string OrderEventUser { get; set; } = string.Empty;
        public DateTime EventDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
