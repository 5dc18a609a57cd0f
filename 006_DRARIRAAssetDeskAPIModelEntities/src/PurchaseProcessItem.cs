/*
 * Attaches one referenced record to a purchase process through a nullable RefType/RefID pair. The
 * parent is required through PurchaseProcessID and reachable through the PurchaseProcess
 * navigation.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseProcessItem : IEntity
    {
        [Key]
        public int PurchaseProcessItemID { get; set; }
        public int PurchaseProcessID { get; set; }
        public Nullable<int> RefType { get; set; }
        public Nullable<int> RefID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual PurchaseProcess PurchaseProcess { get; set; }
    }
}
