/*
 * Records one step in a purchase order's history. It points to its order and to an event text by
 * ID, and holds a sequence number, the acting user, the event date and an optional RefType/RefID
 * pair.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOrderEvent : IEntity
    {
        [Key]
        public int PurchaseOrderEventID { get; set; }
        public int PurchaseOrderID { get; set; }
        public int PurchaseOrderEventTextID { get; set; }
        /// <summary>
        /// SequenceNo has no uniqueness rule in this class, so ordering the events of one order
        /// depends on whatever values callers store.
        /// </summary>
        public int SequenceNo { get; set; }
        public string OrderEventUser { get; set; }
        public Nullable<int> RefType { get; set; }
        public Nullable<int> RefID { get; set; }
        public System.DateTime EventDate { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual PurchaseOrder PurchaseOrder { get; set; }
        public virtual PurchaseOrderEventText PurchaseOrderEventText { get; set; }
    }
}
