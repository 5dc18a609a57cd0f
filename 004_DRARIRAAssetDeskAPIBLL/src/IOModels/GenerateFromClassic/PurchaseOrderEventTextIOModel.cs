/*
 * Holds the text for one order event type, optionally tied to a culture code, with an IsSystem
 * flag and a last-update time.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOrderEventTextIOModel
    {
        public int PurchaseOrderEventTextID { get; set; }
        public int OrderEventType { get; set; }
        public string OrderEventText { get; set; } = string.Empty;
        public int? CultureCodeID { get; set; }
        public bool IsSystem { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
