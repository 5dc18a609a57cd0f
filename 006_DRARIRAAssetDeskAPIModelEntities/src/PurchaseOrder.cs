/*
 * Represents a purchase order header for one vendor and employee, carrying text, status, delivery
 * and reminder dates, contact person fields, invoice approval data, and optional delivery and
 * invoice address IDs. The constructor fills six child collections with empty sets (complaints,
 * offers, assignments, events, items and delivered-item records), so code can add to them on a new
 * order without null checks. Delivered-item records reach the order both directly through
 * PurchaseOrderItemDelivereds and through each item's own collection.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOrder : IEntity
    {
        public PurchaseOrder()
        {
            this.Complaints = new HashSet<Complaint>();
            this.PurchaseOffers = new HashSet<PurchaseOffer>();
            this.PurchaseOrderAssignments = new HashSet<PurchaseOrderAssignment>();
            this.PurchaseOrderEvents = new HashSet<PurchaseOrderEvent>();
            this.PurchaseOrderItems = new HashSet<PurchaseOrderItem>();
            this.PurchaseOrderItemDelivereds = new HashSet<PurchaseOrderItemDelivered>();
        }
    
        [Key]
        public int PurchaseOrderID { get; set; }
        public Nullable<int> CompanyCodeID { get; set; }
        /// <summary>
        /// VendorID and EmployeeID are non-nullable ints, so a new order holds 0 in both until they
        /// are set, while CompanyCodeID stays optional.
        /// </summary>
        public int VendorID { get; set; }
        public int EmployeeID { get; set; }
        public string UserName { get; set; }
        public string InventoryNo { get; set; }
        public string ExtOrderNumber { get; set; }
        public string OrderText { get; set; }
        public string OrderNotice { get; set; }
        public Nullable<System.DateTime> OrderDate { get; set; }
        /// <summary>
        /// OrderStatus and InvoiceApprovalStatus are nullable ints with no enum here, so null and
        /// each number must be handled as separate cases.
        /// </summary>
        public Nullable<int> OrderStatus { get; set; }
        public Nullable<System.DateTime> DeliveryDate { get; set; }
        public Nullable<System.DateTime> LastDeliveryDate { get; set; }
        public Nullable<System.DateTime> ReminderDate { get; set; }
        /// <summary>
        /// IsDeleted is nullable, and a test written as IsDeleted == true treats null as not
        /// deleted.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public string TermsText { get; set; }
        /// <summary>
        /// ContactPersonID links to a ContactPerson, while the name, title and phone are stored
        /// again as strings on the order, so they can differ from the linked row when either one
        /// changes.
        /// </summary>
        public Nullable<int> ContactPersonID { get; set; }
        public string ContactPersonName { get; set; }
        public string ContactPersonTitle { get; set; }
        public string ContactPersonPhone { get; set; }
        public Nullable<int> InvoiceApprovalStatus { get; set; }
        public string InvoiceApprovalReason { get; set; }
        public Nullable<System.DateTime> InvoiceApprovalInvoiceDate { get; set; }
        public string InvoiceApprovalInvoiceNo { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public Nullable<int> DeliveryAddressID { get; set; }
        public Nullable<int> InvoiceAddressID { get; set; }
    
        public virtual Address Address { get; set; }
        public virtual CompanyCode CompanyCode { get; set; }
        public virtual ContactPerson ContactPerson { get; set; }
        public virtual Employee Employee { get; set; }
        public virtual Vendor Vendor { get; set; }
        public virtual ICollection<Complaint> Complaints { get; set; }
        public virtual ICollection<PurchaseOffer> PurchaseOffers { get; set; }
        public virtual ICollection<PurchaseOrderAssignment> PurchaseOrderAssignments { get; set; }
        public virtual ICollection<PurchaseOrderEvent> PurchaseOrderEvents { get; set; }
        public virtual ICollection<PurchaseOrderItem> PurchaseOrderItems { get; set; }
        public virtual ICollection<PurchaseOrderItemDelivered> PurchaseOrderItemDelivereds { get; set; }
    }
}
