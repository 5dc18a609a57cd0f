/*
 * Records one delivery against a purchase order, optionally tied to a single item, with the size,
 * note, delivery date and creator. The constructor starts an empty set for the targets the
 * delivery went to.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOrderItemDelivered : IEntity
    {
        public PurchaseOrderItemDelivered()
        {
            this.PurchaseOrderItemDeliveredTos = new HashSet<PurchaseOrderItemDeliveredTo>();
        }
    
        [Key]
        public long PurchaseOrderItemDeliveredID { get; set; }
        public int PurchaseOrderID { get; set; }
        /// <summary>
        /// PurchaseOrderItemID is nullable while PurchaseOrderID is required, so a delivery can
        /// belong to an order without naming an item.
        /// </summary>
        public Nullable<int> PurchaseOrderItemID { get; set; }
        public int DeliveryCreateAs { get; set; }
        public double DeliverySize { get; set; }
        public string DeliveryNote { get; set; }
        public System.DateTime DeliveryDate { get; set; }
        public System.DateTime CreateDate { get; set; }
        public string CreateUser { get; set; }
        public string CreateLogOnUser { get; set; }
    
        public virtual PurchaseOrder PurchaseOrder { get; set; }
        public virtual PurchaseOrderItem PurchaseOrderItem { get; set; }
        public virtual ICollection<PurchaseOrderItemDeliveredTo> PurchaseOrderItemDeliveredTos { get; set; }
    }
}
