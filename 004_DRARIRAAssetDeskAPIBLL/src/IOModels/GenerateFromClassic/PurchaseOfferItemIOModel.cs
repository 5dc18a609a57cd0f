/*
 * Describes one position of a purchase offer with an optional position number and article link. It
 * also carries article strings, unit price, order size, unit text and update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOfferItemIOModel
    {
        public int PurchaseOfferItemID { get; set; }
        public int PurchaseOfferID { get; set; }
        public int? PositionNumber { get; set; }
        public int? ArticleID { get; set; }
        /// <summary>
        /// The article number, part number and name are stored as strings beside ArticleID and are
        /// not looked up from it here.
        /// </summary>
        public string ArticleNo { get; set; } = string.Empty;
        public string ManuPartNumber { get; set; } = string.Empty;
        public string ArticleName { get; set; } = string.Empty;
        public decimal? UnitPrice { get; set; }
        public double? OrderSize { get; set; }
        public string ArticleUnitText { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
