/*
 * Represents one software license for a catalog entry under a required metric. It has optional
 * employee, cost center, department, license group and vendor links, quantity and usable counts,
 * purchase, invoice and expiry data, a block of AFA fields, an invoicing block, create and update
 * audit fields and three optional cloud ids. It is the parent of six child sets: object links,
 * base-license pairs, downgrade catalogs, license numbers, rule types and user-defined infos.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWLicenses : IEntity
    {
        public SWLicenses()
        {
            // Every child set is created empty here, so children of a new license can be added or
            // counted without a null check; each set compares entries by object reference.
            this.SWCatalogToObjects = new HashSet<SWCatalogToObject>();
            this.SWLicensesBaseLicensess = new HashSet<SWLicensesBaseLicenses>();
            this.SWLicensesDowngradeCatalogs = new HashSet<SWLicensesDowngradeCatalog>();
            this.SWLicensesLicenseNos = new HashSet<SWLicensesLicenseNo>();
            this.SWLicensesToRuless = new HashSet<SWLicensesToRules>();
            this.UserDefInfosSWLicensess = new HashSet<UserDefInfosSWLicenses>();
        }
        [Key]
        public int SWLicensesID { get; set; }
        public int SWCatalogID { get; set; }
        /// <summary>
        /// Nullable, so a license with no employee holds null; the same holds for the cost center,
        /// license group, department and vendor ids, each paired with its own navigation property.
        /// </summary>
        public Nullable<int> EmployeeID { get; set; }
        public Nullable<int> CostCenterID { get; set; }
        public Nullable<int> LicenseGroupID { get; set; }
        public int SWLicenseMetricID { get; set; }
        public Nullable<int> DepartmentID { get; set; }
        public Nullable<int> VendorID { get; set; }
        public string InventoryNo { get; set; }
        public bool InvNoByGenerator { get; set; }
        /// <summary>
        /// Null means no figure was entered, which is distinct from 0, so a sum over licenses has
        /// to skip or default the nulls.
        /// </summary>
        public Nullable<int> Quantity { get; set; }
        public Nullable<int> Usable { get; set; }
        public string Descr { get; set; }
        /// <summary>
        /// Plain bool, false when unset, unlike the nullable AFAIsBookDiffering below.
        /// </summary>
        public bool AFAActiv { get; set; }
        public Nullable<decimal> AFABasicprice { get; set; }
        public Nullable<int> AFAUsingPeriod { get; set; }
        public Nullable<System.DateTime> AFAStartDate { get; set; }
        public Nullable<System.DateTime> AFAEndDate { get; set; }
        public string AFAAccount { get; set; }
        public Nullable<bool> AFAIsBookDiffering { get; set; }
        /// <summary>
        /// AFADifferingCostCenterID, AFADifferingRefID and AFADifferingRefType are bare nullable
        /// ints with no navigation property, unlike CostCenterID above.
        /// </summary>
        public Nullable<int> AFADifferingCostCenterID { get; set; }
        public Nullable<int> AFADifferingRefID { get; set; }
        public Nullable<int> AFADifferingRefType { get; set; }
        public Nullable<decimal> SWValue { get; set; }
        /// <summary>
        /// TaxRate is a double while the money values are decimal, and C# has no implicit
        /// conversion between them, so an amount computed from both needs an explicit cast.
        /// </summary>
        public Nullable<double> TaxRate { get; set; }
        public bool LockAutoTaxRate { get; set; }
        public Nullable<System.DateTime> PurchaseDate { get; set; }
        public Nullable<System.DateTime> ExpDate { get; set; }
        public string Setupmedia { get; set; }
        public string ExtOrderNumber { get; set; }
        public string DeliveryNote { get; set; }
        public Nullable<int> AllocationPeriod { get; set; }
        public string AssetNo { get; set; }
        public string ExternalNo { get; set; }
        public string InvoiceNo { get; set; }
        public Nullable<System.DateTime> InvoiceDate { get; set; }
        public string Notice { get; set; }
        public Nullable<bool> IsInvoicingCosts { get; set; }
        public Nullable<decimal> InvoicingUnitPrice { get; set; }
        public Nullable<double> InvoicingTaxRate { get; set; }
        /// <summary>
        /// Non-nullable, so an unset calculation or due type reads 0, while InvoicingDueDay below
        /// is null when unset.
        /// </summary>
        public int InvoicingCalculationType { get; set; }
        public int InvoicingDueType { get; set; }
        public Nullable<int> InvoicingDueDay { get; set; }
        public Nullable<bool> InvoicingLastOfMonth { get; set; }
        /// <summary>
        /// Nullable bool with three states, so a check written as IsDeactivated == true treats null
        /// as not deactivated.
        /// </summary>
        public Nullable<bool> IsDeactivated { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public System.DateTime CreateDate { get; set; }
        public string CreateUser { get; set; }
        public string CreateLogOnUser { get; set; }
        /// <summary>
        /// The cloud ids are long, not int, and each is null when the license has no such link.
        /// </summary>
        public Nullable<long> CloudO365AccountSKUID { get; set; }
        public Nullable<long> CloudAdobeProductID { get; set; }
        public Nullable<long> CloudGSuiteSKUID { get; set; }
    
        public virtual CostCenter CostCenter { get; set; }
        public virtual Department Department { get; set; }
        public virtual Employee Employee { get; set; }
        public virtual LicenseGroup LicenseGroup { get; set; }
        public virtual SWCatalog SWCatalog { get; set; }
        public virtual SWLicenseMetric SWLicenseMetric { get; set; }
        public virtual Vendor Vendor { get; set; }
        public virtual ICollection<SWCatalogToObject> SWCatalogToObjects { get; set; }
        /// <summary>
        /// Holds the SWLicensesBaseLicenses rows whose SWLicensesID is this license; the other id
        /// in those rows, BaseLicenseSWLicensesID, has no navigation property.
        /// </summary>
        public virtual ICollection<SWLicensesBaseLicenses> SWLicensesBaseLicensess { get; set; }
        public virtual ICollection<SWLicensesDowngradeCatalog> SWLicensesDowngradeCatalogs { get; set; }
        public virtual ICollection<SWLicensesLicenseNo> SWLicensesLicenseNos { get; set; }
        public virtual ICollection<SWLicensesToRules> SWLicensesToRuless { get; set; }
        public virtual ICollection<UserDefInfosSWLicenses> UserDefInfosSWLicensess { get; set; }
    }
}
