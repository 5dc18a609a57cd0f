/*
 * DeviceForerun holds a device record at the ordering stage. It has a required DeviceTypeID with
 * its DeviceType navigation, optional vendor, cost center, article, finance type and company code
 * links, and order, delivery, host name and numbering fields. DeviceID is an optional plain int
 * with no Device navigation in this class, so reaching the device takes a lookup by number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceForerun : IEntity
    {
        public DeviceForerun()
        {
        }

        [Key]
        public int DeviceForerunID { get; set; }
        /// <summary>
        /// DeviceTypeID is the only non-nullable reference ID here, so a new instance reads 0 until
        /// one is assigned. DeviceType starts as null because the constructor leaves it unset.
        /// </summary>
        public int DeviceTypeID { get; set; }
        public int? VendorID { get; set; }
        public int? CostCenterID { get; set; }
        public int? ArticleID { get; set; }
        public int? DeviceID { get; set; }
        public int? FinanceTypeID { get; set; }
        public int? CompanyCodeID { get; set; }
        public string? Model { get; set; }
        public string? Manufacturer { get; set; }
        public string? OS { get; set; }
        public string? Descr { get; set; }
        public int? PhysMem { get; set; }
        public string? RegisteredFor { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public decimal? OrderValue { get; set; }
        public double? TaxRate { get; set; }
        /// <summary>
        /// LockAutoTaxRate is a plain bool that defaults to false. Nothing in this class reads it
        /// or changes TaxRate.
        /// </summary>
        public bool LockAutoTaxRate { get; set; }
        public string? OrderNumber { get; set; }
        public string? DeliveryNote { get; set; }
        public string? ArticleNo { get; set; }
        public int? ForerunStatus { get; set; }
        public string? HostName { get; set; }
        public string? DevHostName { get; set; }
        public string? Notice { get; set; }
        public string? InventoryNo { get; set; }
        public string? AssetNo { get; set; }
        public DateTime? LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual Article? Article { get; set; }
        public virtual CompanyCode? CompanyCode { get; set; }
        public virtual CostCenter? CostCenter { get; set; }
        public virtual DeviceType DeviceType { get; set; }
        public virtual FinanceType? FinanceType { get; set; }
        public virtual Vendor? Vendor { get; set; }
    }
}
