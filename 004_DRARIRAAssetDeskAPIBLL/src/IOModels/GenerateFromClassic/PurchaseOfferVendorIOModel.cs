/*
 * Stores a vendor as addressed on a purchase offer. It holds an optional vendor ID beside the
 * customer number, name, street, zip code and city as strings, a required country ID, and an
 * optional contact person with name and title. It also carries update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOfferVendorIOModel
    {
        public long PurchaseOfferVendorID { get; set; }
        public int PurchaseOfferID { get; set; }
        public int? VendorID { get; set; }
        public string VendorCustomerNo { get; set; } = string.Empty;
        public string VendorName { get; set; } = string.Empty;
        public string VendorStreet { get; set; } = string.Empty;
        public string VendorZipCode { get; set; } = string.Empty;
        public string VendorCity { get; set; } = string.Empty;
        public int CountryID { get; set; }
        public int? ContactPersonID { get; set; }
        public string ContactPersonName { get; set; } = string.Empty;
        public string ContactPersonTitle { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
