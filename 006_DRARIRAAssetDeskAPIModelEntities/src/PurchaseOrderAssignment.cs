/*
 * Ties a purchase order to another record through an AssignRefType/AssignRefID pair. Both are
 * required ints, the type number decides how the ID is read, and no navigation property follows
 * that pair.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOrderAssignment : IEntity
    {
        [Key]
        public int PurchaseOrderAssignmentID { get; set; }
        public int PurchaseOrderID { get; set; }
        public int AssignRefType { get; set; }
        public int AssignRefID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual PurchaseOrder PurchaseOrder { get; set; }
    }
}
