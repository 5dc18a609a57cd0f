/*
 * Models one line of a purchase offer: position, article reference and copied article data, unit
 * price and order size. It also holds a set of vendor-specific article numbers, which the
 * constructor starts empty.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOfferItem : IEntity
    {
        public PurchaseOfferItem()
        {
            this.PurchaseOfferItemVendors = new HashSet<PurchaseOfferItemVendor>();
        }
    
        [Key]
        public int PurchaseOfferItemID { get; set; }
        public int PurchaseOfferID { get; set; }
        public Nullable<int> PositionNumber { get; set; }
        public Nullable<int> ArticleID { get; set; }
        public string ArticleNo { get; set; }
        public string ManuPartNumber { get; set; }
        public string ArticleName { get; set; }
        public string ArticleUnitText { get; set; }
        /// <summary>
        /// UnitPrice is decimal and OrderSize is double, and both must be checked for null first. A
        /// line total such as 12.50 × 4 is then computed as UnitPrice.Value *
        /// (decimal)OrderSize.Value = 50.00.
        /// </summary>
        public Nullable<decimal> UnitPrice { get; set; }
        public Nullable<double> OrderSize { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Article Article { get; set; }
        public virtual PurchaseOffer PurchaseOffer { get; set; }
        public virtual ICollection<PurchaseOfferItemVendor> PurchaseOfferItemVendors { get; set; }
    }
}
