/*
 * Represents one company code with its identity, currency, billing and debit settings, bank data,
 * run dates and address pieces, optionally linked to a Country, Region and TermsOfPayment. It is
 * the parent side of twelve collections. The constructor fills each with an empty HashSet, so
 * related items can be added without null checks.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CompanyCode : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCode"/> class.
        /// </summary>
        public CompanyCode()
        {
            // AssetDisposedData carries a CompanyCode navigation. Adding to this collection
            // doesn't set that property, and setting it doesn't add here, since both are plain
            // properties.
            this.AssetDisposedDatas = new HashSet<AssetDisposedData>();
            this.Budgets = new HashSet<Budget>();
            this.CostCenters = new HashSet<CostCenter>();
            this.DeviceForeruns = new HashSet<DeviceForerun>();
            this.DisposedObjectss = new HashSet<DisposedObjects>();
            this.LogGroupHistorys = new HashSet<LogGroupHistory>();
            this.ObjectBooks = new HashSet<ObjectBook>();
            this.ObjectBookTemps = new HashSet<ObjectBookTemp>();
            this.PurchaseOffers = new HashSet<PurchaseOffer>();
            this.PurchaseOrders = new HashSet<PurchaseOrder>();
            this.PurchaseProcesss = new HashSet<PurchaseProcess>();
            this.UserRoleToCompanyCodes = new HashSet<UserRoleToCompanyCode>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int CompanyCodeID { get; set; }

        /// <summary>
        /// Get or set the RegionID.
        /// </summary>
        public Nullable<int> RegionID { get; set; }

        /// <summary>
        /// Get or set the TermsOfPaymentID.
        /// </summary>
        public Nullable<int> TermsOfPaymentID { get; set; }
        
        /// <summary>
        /// Get or set the CompanyCodeCode.
        /// </summary>
        public string CompanyCodeCode { get; set; }
        
        /// <summary>
        /// Get or set the CompanyCodeName.
        /// </summary>
        public string CompanyCodeName { get; set; }

        /// <summary>
        /// SystemEntry is a non-nullable bool, false on a new instance.
        /// </summary>
        public bool SystemEntry { get; set; }

        public string Description { get; set; }

        public string CurrencyCode { get; set; }

        public string ExternalNo { get; set; }

        /// <summary>
        /// The three last-run dates are nullable, so null stays distinct from any date.
        /// </summary>
        public Nullable<System.DateTime> LastAFARunDate { get; set; }

        public Nullable<System.DateTime> LastLeasingRunDate { get; set; }

        public Nullable<System.DateTime> LastCostCalculationRunDate { get; set; }

        /// <summary>
        /// CostCalculationPriceMarkup is a nullable double, so combining it with decimal amounts
        /// needs an explicit conversion.
        /// </summary>
        public Nullable<double> CostCalculationPriceMarkup { get; set; }

        public string DebitorNumber { get; set; }

        public string DebitorTaxID { get; set; }

        /// <summary>
        /// DebitorType, InvoicingType and BillingOfServiceType are plain ints defaulting to 0;
        /// their allowed values aren't defined in this class.
        /// </summary>
        public int DebitorType { get; set; }

        public int InvoicingType { get; set; }

        public int BillingOfServiceType { get; set; }

        /// <summary>
        /// IsAssetManagement, IsSeller, IsAgent and IsDirectDebit are Nullable&lt;bool&gt;, giving
        /// a null state beside true and false.
        /// </summary>
        public Nullable<bool> IsAssetManagement { get; set; }

        /// <summary>
        /// CostCenterID has no CostCenter navigation here; the CostCenters collection holds related
        /// cost centers separately.
        /// </summary>
        public Nullable<int> CostCenterID { get; set; }

        public Nullable<bool> IsSeller { get; set; }

        public Nullable<bool> IsAgent { get; set; }

        public Nullable<bool> IsDirectDebit { get; set; }

        public string Remittee { get; set; }

        /// <summary>
        /// IBAN and BIC are plain strings, and this class applies no format check to them.
        /// </summary>
        public string IBAN { get; set; }

        public string BIC { get; set; }

        public string Institute { get; set; }

        public string MandateReferenceNo { get; set; }

        public string CreditorNo { get; set; }
        
        /// <summary>
        /// Get or set the Notice.
        /// </summary>
        public string Notice { get; set; }

        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public string City { get; set; }

        /// <summary>
        /// CountryID pairs with the Country navigation below, and setting one doesn't update the
        /// other.
        /// </summary>
        public Nullable<int> CountryID { get; set; }

        public bool HasSaleTax { get; set; }

        public virtual Country Country { get; set; }

        public virtual Region Region { get; set; }

        public virtual TermsOfPayment TermsOfPayment { get; set; }

        public virtual ICollection<AssetDisposedData> AssetDisposedDatas { get; set; }

        public virtual ICollection<Budget> Budgets { get; set; }

        public virtual ICollection<CostCenter> CostCenters { get; set; }

        public virtual ICollection<DeviceForerun> DeviceForeruns { get; set; }

        public virtual ICollection<DisposedObjects> DisposedObjectss { get; set; }

        public virtual ICollection<LogGroupHistory> LogGroupHistorys { get; set; }

        public virtual ICollection<ObjectBook> ObjectBooks { get; set; }

        public virtual ICollection<ObjectBookTemp> ObjectBookTemps { get; set; }

        public virtual ICollection<PurchaseOffer> PurchaseOffers { get; set; }

        public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }

        public virtual ICollection<PurchaseProcess> PurchaseProcesss { get; set; }

        public virtual ICollection<UserRoleToCompanyCode> UserRoleToCompanyCodes { get; set; }
    }
}
