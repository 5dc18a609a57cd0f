/*
 * Names one destination of a delivered-item record through a DeliveryRefType, DeliveryRefID and
 * DeliveryRefItemID triple. Each of the three is nullable, so any of them can be left empty, and
 * the key and the parent reference are 64-bit longs.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOrderItemDeliveredTo : IEntity
    {
        [Key]
        public long PurchaseOrderItemDeliveredToID { get; set; }
        public long PurchaseOrderItemDeliveredID { get; set; }
        public Nullable<int> DeliveryRefType { get; set; }
        public Nullable<int> DeliveryRefID { get; set; }
        public Nullable<int> DeliveryRefItemID { get; set; }
    
        public virtual PurchaseOrderItemDelivered PurchaseOrderItemDelivered { get; set; }
    }
}
