/*
 * Stores a vendor entry on a purchase offer. The vendor's name, address and contact person are
 * copied into string fields beside the optional VendorID and ContactPersonID and a required
 * CountryID.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOfferVendor : IEntity
    {
        [Key]
        public long PurchaseOfferVendorID { get; set; }
        public int PurchaseOfferID { get; set; }
        public Nullable<int> VendorID { get; set; }
        /// <summary>
        /// CountryID is a non-nullable int, so an instance saved without setting it carries 0.
        /// </summary>
        public int CountryID { get; set; }
        public string VendorCustomerNo { get; set; }
        public string VendorName { get; set; }
        public string VendorStreet { get; set; }
        public string VendorZipCode { get; set; }
        public string VendorCity { get; set; }
        public Nullable<int> ContactPersonID { get; set; }
        public string ContactPersonName { get; set; }
        public string ContactPersonTitle { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Country Country { get; set; }
        public virtual PurchaseOffer PurchaseOffer { get; set; }
    }
}
