/*
 * Stores one amount of a Budget, optionally limited to a cost center and a validity window. It
 * holds the object books and purchase order item budgets booked against it.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class BudgetValue : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BudgetValue"/> class.
        /// </summary>
        public BudgetValue()
        {
            this.ObjectBooks = new HashSet<ObjectBook>();
            this.PurchaseOrderItemBudgets = new HashSet<PurchaseOrderItemBudget>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public long BudgetValueID { get; set; }

        /// <summary>
        /// BudgetID is a required long that can't be null; an unset instance reads 0.
        /// </summary>
        public long BudgetID { get; set; }

        public Nullable<int> CostCenterID { get; set; }

        /// <summary>
        /// ValidFrom and ValidTo are each nullable, and nothing here keeps ValidFrom before
        /// ValidTo.
        /// </summary>
        public Nullable<System.DateTime> ValidFrom { get; set; }

        public Nullable<System.DateTime> ValidTo { get; set; }

        /// <summary>
        /// Value is decimal and TaxRate is double, so combining them needs an explicit conversion,
        /// for example Value * (decimal)TaxRate.
        /// </summary>
        public decimal Value { get; set; }

        public double TaxRate { get; set; }

        public string OrderNumber { get; set; }

        /// <summary>
        /// Get or set the LastUpdate.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Budget Budget { get; set; }

        public virtual CostCenter CostCenter { get; set; }

        public virtual ICollection<ObjectBook> ObjectBooks { get; set; }

        public virtual ICollection<PurchaseOrderItemBudget> PurchaseOrderItemBudgets { get; set; }
    }
}
