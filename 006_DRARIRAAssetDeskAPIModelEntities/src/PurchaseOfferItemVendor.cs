/*
 * Links one purchase offer item to an optional vendor and stores that vendor's external article
 * number. Its own key is a 64-bit long, while the parent item key is an int.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOfferItemVendor : IEntity
    {
        [Key]
        public long PurchaseOfferItemVendorID { get; set; }
        public int PurchaseOfferItemID { get; set; }
        public Nullable<int> VendorID { get; set; }
        public string ArticleNoExt { get; set; }
    
        public virtual PurchaseOfferItem PurchaseOfferItem { get; set; }
    }
}
