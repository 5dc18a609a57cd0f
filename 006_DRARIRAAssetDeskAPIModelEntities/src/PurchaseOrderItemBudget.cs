/*
 * Records how one purchase order item draws on a budget: the required BudgetID, an optional
 * BudgetValueID, and reserved and used quantities. The cost center and company code are stored
 * both as an ID and as text.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOrderItemBudget : IEntity
    {
        [Key]
        public long PurchaseOrderItemBudgetID { get; set; }
        public int PurchaseOrderItemID { get; set; }
        public long BudgetID { get; set; }
        public Nullable<long> BudgetValueID { get; set; }
        public int CostCenterID { get; set; }
        public string CostCenter { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyCodeName { get; set; }
        /// <summary>
        /// Both quantities are nullable doubles, so the remainder of reserved minus used (for
        /// example 5 − 2 = 3) needs null handling first.
        /// </summary>
        public Nullable<double> QuantityReserved { get; set; }
        public Nullable<double> QuantityUsed { get; set; }
    
        public virtual Budget Budget { get; set; }
        public virtual BudgetValue BudgetValue { get; set; }
    }
}
