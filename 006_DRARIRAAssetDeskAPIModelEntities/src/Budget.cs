/*
 * Represents one budget, optionally tied to a company code, cost center and budget cost type, and
 * acts as the parent side of nine one-to-many relations. The constructor fills every collection
 * with an empty HashSet, so a new Budget can receive related items without null checks.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Budget : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Budget"/> class.
        /// </summary>
        public Budget()
        {
            // Each collection starts empty. Adding the same item twice keeps one copy under the
            // element type's equality, which for a type not overriding Equals means the same
            // reference.
            this.BudgetValues = new HashSet<BudgetValue>();
            this.ContractPaymentPlans = new HashSet<ContractPaymentPlan>();
            this.CostTemplateToCostCenters = new HashSet<CostTemplateToCostCenter>();
            this.DeviceMDLogGroups = new HashSet<DeviceMDLogGroup>();
            this.Employees = new HashSet<Employee>();
            this.ObjectBooks = new HashSet<ObjectBook>();
            this.ObjectBookDistributionKeyPercents = new HashSet<ObjectBookDistributionKeyPercent>();
            this.ObjectBookTemps = new HashSet<ObjectBookTemp>();
            this.PurchaseOrderItemBudgets = new HashSet<PurchaseOrderItemBudget>();
        }

        /// <summary>
        /// BudgetID is a long, matching the long BudgetID in BudgetValue, while the CompanyCodeID
        /// and CostCenterID it refers to are ints.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public long BudgetID { get; set; }

        public Nullable<int> CompanyCodeID { get; set; }

        public Nullable<int> CostCenterID { get; set; }

        /// <summary>
        /// BudgetCostTypeID is a nullable long, matching the long key of BudgetCostType.
        /// </summary>
        public Nullable<long> BudgetCostTypeID { get; set; }

        public string InvestmentNumber { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// IsWarningExceeding and IsActive are non-nullable and start false.
        /// </summary>
        public bool IsWarningExceeding { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// LastUpdate reads DateTime.MinValue until set.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual BudgetCostType BudgetCostType { get; set; }

        public virtual CompanyCode CompanyCode { get; set; }

        public virtual CostCenter CostCenter { get; set; }

        public virtual ICollection<BudgetValue> BudgetValues { get; set; }

        public virtual ICollection<ContractPaymentPlan> ContractPaymentPlans { get; set; }

        public virtual ICollection<CostTemplateToCostCenter> CostTemplateToCostCenters { get; set; }

        public virtual ICollection<DeviceMDLogGroup> DeviceMDLogGroups { get; set; }

        public virtual ICollection<Employee> Employees { get; set; }

        public virtual ICollection<ObjectBook> ObjectBooks { get; set; }

        public virtual ICollection<ObjectBookDistributionKeyPercent> ObjectBookDistributionKeyPercents { get; set; }

        public virtual ICollection<ObjectBookTemp> ObjectBookTemps { get; set; }

        public virtual ICollection<PurchaseOrderItemBudget> PurchaseOrderItemBudgets { get; set; }
    }
}
