/*
 * DeviceComp is one component line tied to a device, with optional links to an article, the device
 * and a vendor, each held as both a raw ID and a navigation object. It also carries pricing,
 * quantity, serial and audit fields. It has no logic, so each ID and its navigation are set
 * separately.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceComp : IEntity
    {
        public DeviceComp()
        {
        }

        [Key]
        public int DeviceCompID { get; set; }
        public int? ArticleID { get; set; }
        public int? DeviceID { get; set; }
        public int? VendorID { get; set; }
        public string? ManuVendor { get; set; }
        public int SequenceNo { get; set; }
        public string? Caption { get; set; }
        public string? Description { get; set; }
        public string? DeliveryNote { get; set; }
        /// <summary>
        /// UnitPrice and PurchasePrice are decimal? while TaxRate is double?, and C# needs an
        /// explicit cast to combine them. Nothing here derives PurchasePrice from UnitPrice and
        /// Quantity.
        /// </summary>
        public decimal? UnitPrice { get; set; }
        public double? TaxRate { get; set; }
        public int Quantity { get; set; }
        public decimal? PurchasePrice { get; set; }
        public string? ArticleNoExt { get; set; }
        public string? ForerunNo { get; set; }
        public string? SerialNo { get; set; }
        public string? CreateUser { get; set; }
        public DateTime? CreateDate { get; set; }
        public string? Employee { get; set; }
        public bool? IsCreateByBOM { get; set; }
        public int? ArticleIDOfBOM { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual Article? Article { get; set; }
        public virtual Device? Device { get; set; }
        public virtual Vendor? Vendor { get; set; }
    }
}
