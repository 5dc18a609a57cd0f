/*
 * Represents a purchase process with an optional company code and cost center, plus process text,
 * date and description. It has two child collections, process items and user-defined infos, which
 * the constructor starts as empty sets.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseProcess : IEntity
    {
        public PurchaseProcess()
        {
            this.PurchaseProcessItems = new HashSet<PurchaseProcessItem>();
            this.UserDefInfosPurchaseProcesss = new HashSet<UserDefInfosPurchaseProcess>();
        }
    
        [Key]
        public int PurchaseProcessID { get; set; }
        public Nullable<int> CompanyCodeID { get; set; }
        /// <summary>
        /// CostCenterID is an optional int, while CostCenter and CostCenterLeader are strings held
        /// directly here. No cost center navigation is declared, so reading those texts needs no
        /// related row.
        /// </summary>
        public Nullable<int> CostCenterID { get; set; }
        public string CostCenter { get; set; }
        public string CostCenterLeader { get; set; }
        public string InventoryNo { get; set; }
        public string ProcessText { get; set; }
        public Nullable<System.DateTime> ProcessDate { get; set; }
        public string ProcessDescription { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual CompanyCode CompanyCode { get; set; }
        public virtual ICollection<PurchaseProcessItem> PurchaseProcessItems { get; set; }
        public virtual ICollection<UserDefInfosPurchaseProcess> UserDefInfosPurchaseProcesss { get; set; }
    }
}
