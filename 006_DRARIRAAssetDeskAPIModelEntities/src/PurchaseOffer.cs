/*
 * Represents a purchase offer header: the employee who owns it, an optional company code, delivery
 * address and resulting purchase order, plus text, status and dates. The constructor creates empty
 * sets for its events, items, vendors and the order items that point back to it, so callers can
 * add children right away. Apart from the key, EmployeeID and LastUpdate, every scalar is nullable
 * or a string.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOffer : IEntity
    {
        public PurchaseOffer()
        {
            this.PurchaseOfferEvents = new HashSet<PurchaseOfferEvent>();
            this.PurchaseOfferItems = new HashSet<PurchaseOfferItem>();
            this.PurchaseOfferVendors = new HashSet<PurchaseOfferVendor>();
            this.PurchaseOrderItems = new HashSet<PurchaseOrderItem>();
        }
    
        [Key]
        public int PurchaseOfferID { get; set; }
        public Nullable<int> CompanyCodeID { get; set; }
        /// <summary>
        /// PurchaseOrderID is nullable, so an offer can exist before any order. PurchaseOrder keeps
        /// a PurchaseOffers collection for the other direction of this link.
        /// </summary>
        public Nullable<int> PurchaseOrderID { get; set; }
        public int EmployeeID { get; set; }
        public string UserName { get; set; }
        public string InventoryNo { get; set; }
        public string OfferText { get; set; }
        public string OfferNotice { get; set; }
        public Nullable<System.DateTime> OfferDate { get; set; }
        public Nullable<int> OfferStatus { get; set; }
        public Nullable<System.DateTime> PeriodDate { get; set; }
        /// <summary>
        /// IsDeleted is a nullable bool with three states, and a test written as IsDeleted == true
        /// treats null as not deleted.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public Nullable<int> DeliveryAddressID { get; set; }
    
        public virtual Address Address { get; set; }
        public virtual CompanyCode CompanyCode { get; set; }
        public virtual Employee Employee { get; set; }
        public virtual PurchaseOrder PurchaseOrder { get; set; }
        public virtual ICollection<PurchaseOfferEvent> PurchaseOfferEvents { get; set; }
        public virtual ICollection<PurchaseOfferItem> PurchaseOfferItems { get; set; }
        public virtual ICollection<PurchaseOfferVendor> PurchaseOfferVendors { get; set; }
        public virtual ICollection<PurchaseOrderItem> PurchaseOrderItems { get; set; }
    }
}
