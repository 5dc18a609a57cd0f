/*
 * Logs one event on a purchase offer and points to its event text by ID. SequenceNo sets the
 * order, and the event also carries an optional reference pair, the acting user, the event date
 * and update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOfferEventIOModel
    {
        public int PurchaseOfferEventID { get; set; }
        public int PurchaseOfferID { get; set; }
        public int PurchaseOfferEventTextID { get; set; }
        public int SequenceNo { get; set; }
        public int? RefType { get; set; }
        public int? RefID { get; set; }
        public string OfferEventUser { get; set; } = string.Empty;
        public DateTime EventDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
