/*
 * Links a purchase offer item to an optional vendor together with that vendor's external article
 * number.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOfferItemVendorIOModel
    {
        public long PurchaseOfferItemVendorID { get; set; }
        public int PurchaseOfferItemID { get; set; }
        public int? VendorID { get; set; }
        public string ArticleNoExt { get; set; } = string.Empty;
    }
}
