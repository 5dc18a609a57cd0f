/*
 * Holds one department: its name, optional cost center, employee and ValueAddedText, the account
 * numbers used for revenue and expense postings, and audit fields. The constructor seeds the
 * employee, object book, license and user-defined info collections empty. The CostCenter and
 * ValueAddedText navigations stay null until assigned.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Department : IEntity
    {
        public Department()
        {
            Employees = new HashSet<Employee>();
            ObjectBookTemps = new HashSet<ObjectBookTemp>();
            SWLicensess = new HashSet<SWLicenses>();
            UserDefInfosDepartments = new HashSet<UserDefInfosDepartment>();
        }

        [Key]
        public int DepartmentID { get; set; }
        public int? CostCenterID { get; set; }
        public string DepartmentName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// EmployeeID has no navigation in this class, unlike CostCenterID and ValueAddedTextID, so
        /// only the raw ID is available.
        /// </summary>
        public int? EmployeeID { get; set; }
        public string VATRegistrationNo { get; set; }
        public int? ValueAddedTextID { get; set; }
        public string CustomerNo { get; set; }
        /// <summary>
        /// The account, tax key and cost unit values are strings, so leading zeros and non-numeric
        /// codes are kept as entered.
        /// </summary>
        public string RevenueAccount { get; set; }
        public string RevenueTaxKey { get; set; }
        public string RevenueCostUnit { get; set; }
        public string VendorNo { get; set; }
        public string ExpenseAccount { get; set; }
        public string ExpenseTaxKey { get; set; }
        public string ExpenseCostUnit { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual CostCenter CostCenter { get; set; }
        public virtual ValueAddedText ValueAddedText { get; set; }
        public virtual ICollection<Employee> Employees { get; set; }
        public virtual ICollection<ObjectBookTemp> ObjectBookTemps { get; set; }
        public virtual ICollection<SWLicenses> SWLicensess { get; set; }
        public virtual ICollection<UserDefInfosDepartment> UserDefInfosDepartments { get; set; }
    }
}
