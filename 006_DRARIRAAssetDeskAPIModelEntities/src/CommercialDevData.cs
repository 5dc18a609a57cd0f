/*
 * Holds the commercial side of one device record: purchase, warranty and maintenance dates, AFA
 * and leasing settings, stored values, order and invoice references, and contact details. It links
 * optionally to Article, ContactPerson, Device, FinanceType, PriceList, ServiceType and Vendor
 * through id and navigation pairs, while several other ids have no navigation here. Most
 * value-type fields are nullable, so a fresh instance holds nulls apart from the three plain
 * bools, which start false, and LastUpdate.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CommercialDevData : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommercialDevData"/> class.
        /// </summary>
        public CommercialDevData()
        {
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int CommercialDevDataID { get; set; }

        /// <summary>
        /// Get or set the DeviceID.
        /// </summary>
        public Nullable<int> DeviceID { get; set; }

        /// <summary>
        /// Get or set the VendorID.
        /// </summary>
        public Nullable<int> VendorID { get; set; }

        /// <summary>
        /// Get or set the ArticleID.
        /// </summary>
        public Nullable<int> ArticleID { get; set; }

        /// <summary>
        /// PriceListID, FinanceTypeID and ServiceTypeID each pair with a navigation property below.
        /// Each pair is two separate auto-properties that don't update each other.
        /// </summary>
        public Nullable<int> PriceListID { get; set; }

        public Nullable<int> FinanceTypeID { get; set; }

        public Nullable<int> ServiceTypeID { get; set; }
        
        /// <summary>
        /// Get or set the InventoryNo.
        /// </summary>
        public string InventoryNo { get; set; }
        
        /// <summary>
        /// Get or set the AssetNo.
        /// </summary>
        public string AssetNo { get; set; }

        public Nullable<System.DateTime> PurchaseDate { get; set; }

        public Nullable<System.DateTime> DeliveryDate { get; set; }

        /// <summary>
        /// PurchasePrice is decimal? and TaxRate is double?, so combining them needs a cast. Any
        /// lifted operation with a null operand yields null rather than 0.
        /// </summary>
        public Nullable<decimal> PurchasePrice { get; set; }

        public Nullable<double> TaxRate { get; set; }

        /// <summary>
        /// LockAutoTaxRate is a non-nullable bool, false on a new instance.
        /// </summary>
        public bool LockAutoTaxRate { get; set; }

        public string Description { get; set; }

        public Nullable<System.DateTime> OutDate { get; set; }
        
        /// <summary>
        /// Get or set the ArticleNo.
        /// </summary>
        public string ArticleNo { get; set; }

        public string ManuPartNumber { get; set; }

        public Nullable<System.DateTime> WarrantyEnd { get; set; }

        /// <summary>
        /// The reminding flags are Nullable&lt;bool&gt;, so null is a third state distinct from
        /// false; a test like == true treats null as not set.
        /// </summary>
        public Nullable<bool> IsWarrantyEndReminding { get; set; }

        public Nullable<System.DateTime> WarrantyEndRemindDate { get; set; }

        public Nullable<System.DateTime> MaintenanceEnd { get; set; }

        public Nullable<bool> IsMaintenanceEndReminding { get; set; }

        public Nullable<System.DateTime> MaintenanceEndRemindDate { get; set; }

        /// <summary>
        /// AFAActiv and LeasingActiv are plain bools beside groups of nullable AFA and Leasing
        /// values. This class neither clears nor requires those values based on the flags.
        /// </summary>
        public bool AFAActiv { get; set; }

        public Nullable<decimal> AFABasicprice { get; set; }

        public Nullable<int> AFAUsingPeriod { get; set; }

        public Nullable<System.DateTime> AFAStartDate { get; set; }

        public Nullable<System.DateTime> AFAEndDate { get; set; }

        public string AFAAccount { get; set; }

        public Nullable<bool> AFAIsBookDiffering { get; set; }

        /// <summary>
        /// AFADifferingCostCenterID, AFADifferingRefID and AFADifferingRefType have no navigation
        /// properties, so any reference they express is resolved outside this class.
        /// </summary>
        public Nullable<int> AFADifferingCostCenterID { get; set; }

        public Nullable<int> AFADifferingRefID { get; set; }

        public Nullable<int> AFADifferingRefType { get; set; }

        public bool LeasingActiv { get; set; }

        /// <summary>
        /// LeasingVendorID is separate from VendorID, and only one Vendor navigation property
        /// exists here.
        /// </summary>
        public Nullable<int> LeasingVendorID { get; set; }

        public Nullable<int> LeasingPeriod { get; set; }

        public Nullable<decimal> LeasingDownPayment { get; set; }

        public Nullable<decimal> LeasingRate { get; set; }

        public Nullable<System.DateTime> LeasingStartDate { get; set; }

        public Nullable<System.DateTime> LeasingEndDate { get; set; }

        public Nullable<double> Leasingfactor { get; set; }

        public Nullable<decimal> LeasingBasicprice { get; set; }

        public Nullable<decimal> LeasingRemainValue { get; set; }

        public string LeasingAccount { get; set; }

        public Nullable<System.DateTime> LeasingCalculatedTo { get; set; }

        /// <summary>
        /// DailyValue, MonthlyValue, ChargedValue and CreditValue are stored values; nothing in
        /// this class computes them from the leasing or AFA fields.
        /// </summary>
        public Nullable<decimal> DailyValue { get; set; }

        public Nullable<decimal> MonthlyValue { get; set; }

        public Nullable<decimal> ChargedValue { get; set; }

        public Nullable<decimal> CreditValue { get; set; }

        /// <summary>
        /// Get or set the ContactPersonID.
        /// </summary>
        public Nullable<int> ContactPersonID { get; set; }

        /// <summary>
        /// Get or set the ContactPersonName.
        /// </summary>
        public string ContactPersonName { get; set; }

        /// <summary>
        /// Get or set the ContactPersonTitle.
        /// </summary>
        public string ContactPersonTitle { get; set; }

        /// <summary>
        /// Get or set the ContactPersonPhone.
        /// </summary>
        public string ContactPersonPhone { get; set; }
        
        /// <summary>
        /// Get or set the OrderNumber.
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Externe Bestellnummer
        /// </summary>
        public string ExtOrderNumber { get; set; }

        /// <summary>
        /// PurchaseOrderID, PurchaseOrderItemID and SaleOrderID have no navigation properties here.
        /// SaleOrderNumber, like the contact name, title and phone above, is a separate string that
        /// setting an id doesn't fill in.
        /// </summary>
        public Nullable<int> PurchaseOrderID { get; set; }

        public Nullable<int> PurchaseOrderItemID { get; set; }

        public Nullable<int> SaleOrderID { get; set; }

        public string SaleOrderNumber { get; set; }

        public string DeliveryNote { get; set; }

        public string InvoiceNo { get; set; }

        public Nullable<System.DateTime> InvoiceDate { get; set; }

        /// <summary>
        /// MonthlyCosts is kept apart from MonthlyValue, and neither is derived from the other in
        /// this class.
        /// </summary>
        public Nullable<decimal> MonthlyCosts { get; set; }

        public string ExternalNo { get; set; }

        /// <summary>
        /// LastUpdate reads DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Article Article { get; set; }

        public virtual ContactPerson ContactPerson { get; set; }

        public virtual Device Device { get; set; }

        public virtual FinanceType FinanceType { get; set; }

        public virtual PriceList PriceList { get; set; }

        public virtual ServiceType ServiceType { get; set; }

        public virtual Vendor Vendor { get; set; }
    }
}
