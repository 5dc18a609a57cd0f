/*
 * Holds one cost center: its name, optional company code and employee IDs, a VAT exemption rate
 * and audit fields. The constructor seeds all ten inverse collections, including budgets,
 * contracts, departments, employees and licenses, with empty sets, so each can be added to on a
 * new instance without a null check. The CompanyCode navigation is not seeded and stays null until
 * assigned.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CostCenter : IEntity
    {
        public CostCenter()
        {
            Budgets = new HashSet<Budget>();
            BudgetValues = new HashSet<BudgetValue>();
            Contracts = new HashSet<Contract>();
            CostTemplateToCostCenters = new HashSet<CostTemplateToCostCenter>();
            Departments = new HashSet<Department>();
            DeviceForeruns = new HashSet<DeviceForerun>();
            Employees = new HashSet<Employee>();
            ObjectBookDistributionKeyPercents = new HashSet<ObjectBookDistributionKeyPercent>();
            PurchaseOrderItems = new HashSet<PurchaseOrderItem>();
            SWLicensess = new HashSet<SWLicenses>();
        }

        [Key]
        public int CostCenterID { get; set; }
        /// <summary>
        /// Both links are nullable ints, so a cost center can exist without a company code or an
        /// employee. The class has no Employee navigation, only the ID.
        /// </summary>
        public int? CompanyCodeID { get; set; }
        public int? EmployeeID { get; set; }
        public string CostCenterName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// A nullable double, so null means no rate is stored, which differs from a rate of 0.
        /// </summary>
        public double? VATExemptionRate { get; set; }
        public string UserDefDKHMNo { get; set; }
        public string UserDefDKHMBez { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual CompanyCode CompanyCode { get; set; }
        public virtual ICollection<Budget> Budgets { get; set; }
        public virtual ICollection<BudgetValue> BudgetValues { get; set; }
        public virtual ICollection<Contract> Contracts { get; set; }
        public virtual ICollection<CostTemplateToCostCenter> CostTemplateToCostCenters { get; set; }
        public virtual ICollection<Department> Departments { get; set; }
        public virtual ICollection<DeviceForerun> DeviceForeruns { get; set; }
        public virtual ICollection<Employee> Employees { get; set; }
        public virtual ICollection<ObjectBookDistributionKeyPercent> ObjectBookDistributionKeyPercents { get; set; }
        public virtual ICollection<PurchaseOrderItem> PurchaseOrderItems { get; set; }
        public virtual ICollection<SWLicenses> SWLicensess { get; set; }
    }
}
