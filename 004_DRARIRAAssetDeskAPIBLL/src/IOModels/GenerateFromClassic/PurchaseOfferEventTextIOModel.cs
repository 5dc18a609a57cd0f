/*
 * Holds the text for one offer event type, optionally tied to a culture code, with an IsSystem
 * flag and a last-update time.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOfferEventTextIOModel
    {
        public int PurchaseOfferEventTextID { get; set; }
        public int OfferEventType { get; set; }
        public string OfferEventText { get; set; } = string.Empty;
        public int? CultureCodeID { get; set; }
        public bool IsSystem { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
