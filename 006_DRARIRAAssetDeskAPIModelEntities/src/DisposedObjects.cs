/*
 * Keeps a self-contained record of a disposed object. Its identity, last placement, purchase
 * figures and accounting codes are held as plain text and numbers. Only FinanceTypeID and
 * CompanyCodeID link to other entities, each through an optional navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DisposedObjects : IEntity
    {
        public DisposedObjects()
        {
        }

        [Key]
        public int DisposedObjectsID { get; set; }
        /// <summary>
        /// Nullable long with no navigation property in this class.
        /// </summary>
        public long? AssetID { get; set; }
        public string? ObjectType { get; set; }
        public string? InventoryNo { get; set; }
        public string? ObjectName { get; set; }
        public string? Model { get; set; }
        public string? Manufacturer { get; set; }
        public string? Descr { get; set; }
        public string? SerialNo { get; set; }
        public string? SerialNoChassis { get; set; }
        public string? Vendor { get; set; }
        /// <summary>
        /// From here through LastUsage, places and people are strings, not IDs, so they do not
        /// follow later changes to other rows.
        /// </summary>
        public string? LastLocation { get; set; }
        public string? LastBuilding { get; set; }
        public string? LastFloor { get; set; }
        public string? LastDepartment { get; set; }
        public string? LastRoom { get; set; }
        public string? LastEmployee { get; set; }
        public string? LastUsage { get; set; }
        public string? EmployeeDisposed { get; set; }
        /// <summary>
        /// Non-nullable bool, so a new record starts as false.
        /// </summary>
        public bool ReceiptPrinted { get; set; }
        public string? DisposalReason { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public int? FinanceTypeID { get; set; }
        public decimal? PurchasePrice { get; set; }
        /// <summary>
        /// This is a double, while the prices and sums here are decimal. Combining them needs an
        /// explicit cast, because C# has no implicit conversion between double and decimal.
        /// </summary>
        public double? TaxRate { get; set; }
        public DateTime DisposalDate { get; set; }
        public string? Consumer { get; set; }
        /// <summary>
        /// Both sums are stored as given; no member computes one from the other or from TaxRate.
        /// </summary>
        public decimal? SumObjectBookCosts { get; set; }
        public decimal? SumObjectBookCostsWithTax { get; set; }
        public decimal? AssetValue { get; set; }
        public string? CommercialDescription { get; set; }
        public string? CostCenter { get; set; }
        public int? CompanyCodeID { get; set; }
        public string? CostUnit { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string? InvoiceNo { get; set; }
        public string? ExternalNo { get; set; }
        public string? AssetNo { get; set; }
        public string? PurchaseProcessNumber { get; set; }
        public string? PurchaseOrderNumber { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }
        public DateTime LastUpdate { get; set; }

        public virtual CompanyCode? CompanyCode { get; set; }
        public virtual FinanceType? FinanceType { get; set; }
    }
}
